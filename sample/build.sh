#!/bin/sh
# Builds the sample firmware project demo/ into demo/Debug/demo.elf and demo.hex with Debian's
# arm-none-eabi-gcc. The folder is mapped to C:/GEC/demo, so the listing's line headers carry a
# drive letter as those of the Windows builds that the debugger reads do; strict DWARF 3 keeps
# "(discriminator n)" out of them.
set -e
cd "$(dirname "$0")/demo"
mkdir -p Debug
arm-none-eabi-gcc -mcpu=cortex-m3 -mthumb -O0 -g -gdwarf-3 -gstrict-dwarf -nostdlib -T demo.ld \
    -fdebug-prefix-map="$(pwd)"=C:/GEC/demo main.c startup.c -o Debug/demo.elf
arm-none-eabi-objcopy -O ihex Debug/demo.elf Debug/demo.hex
