#!/bin/sh
# Builds the sample project and the tests, then runs them under Xvfb in the board stand-in's
# environment (stubs/start.sh), as the program runs.
set -e
cd "$(dirname "$0")/.."
sample/build.sh
dotnet build tests/uart_debug.Tests -v q -nologo
timeout 600 xvfb-run -a stubs/start.sh sample/demo mono \
    "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/uart_debug.Tests/bin/Debug/net48/uart_debug.Tests.dll -noappdomain -parallel none
