#!/usr/bin/env bash
# Starts uart-Debug (or any command) against the GEC board stand-in.
#
# Usage: stubs/start.sh <project folder> [command ...]
#
# It builds the modem-line shim (modemlines.c) into a temporary folder, starts
# gec_board.py on a pseudo-terminal linked as the first free /dev/ttyUSB<n>
# (loading <folder>/Debug/<name>.hex if there is one), then runs the command,
# by default `mono src/bin/Debug/net48/uart_debug.exe <absolute folder>`, with
# stubs/ first on PATH, MONO_IOMAP=all and the shim in LD_PRELOAD, inside a
# private mount namespace where /dev/null is bound over every /dev/ttyS*
# (here /dev/ttyS0 is the machine's own console: the program must never open
# it).
# The board is stopped when the command ends; the exit code is the command's.
set -u

if [ $# -lt 1 ] || [ ! -d "$1" ]; then
    echo "usage: $0 <project folder> [command ...]" >&2
    exit 2
fi
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
repo=$(dirname "$stubs")
folder=$(cd "$1" && pwd)
name=$(basename "$folder")
shift
if [ $# -eq 0 ]; then
    set -- mono "$repo/src/bin/Debug/net48/uart_debug.exe" "$folder"
fi

work=$(mktemp -d "${TMPDIR:-/tmp}/uart-debug-stubs.XXXXXX")
pid=
cleanup() {                       # stop the board (it removes its link)
    if [ -n "$pid" ]; then
        kill -TERM "$pid" 2>/dev/null
        wait "$pid" 2>/dev/null
    fi
    rm -rf "$work"
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

gcc -shared -fPIC -o "$work/modemlines.so" "$stubs/modemlines.c" -ldl || exit 1

hex=()
[ -f "$folder/Debug/$name.hex" ] && hex=("$folder/Debug/$name.hex")

# Start the board on the first free /dev/ttyUSB<n>; if another run takes that
# name first, the board exits (its symlink fails) and the next n is tried.
n=0
board=
while [ -z "$board" ]; do
    while [ -e "/dev/ttyUSB$n" ] || [ -L "/dev/ttyUSB$n" ]; do n=$((n + 1)); done
    link=/dev/ttyUSB$n
    python3 "$stubs/gec_board.py" "$link" "${hex[@]}" &
    pid=$!
    for _ in $(seq 100); do
        # ours once the link points at a pty the board holds open
        if [ -L "$link" ] && [ -e "/proc/$pid/fd" ] &&
           readlink /proc/$pid/fd/* 2>/dev/null | grep -qxF "$(readlink "$link")"; then
            board=$pid
            break
        fi
        kill -0 "$pid" 2>/dev/null || break
        sleep 0.05
    done
    if [ -z "$board" ]; then
        kill -TERM "$pid" 2>/dev/null
        wait "$pid" 2>/dev/null
        n=$((n + 1))
        [ "$n" -gt 32 ] && { echo "$0: the board did not start" >&2; exit 1; }
    fi
done

export PATH="$stubs:$PATH" MONO_IOMAP=all
# In the background (stdin kept) so that INT / TERM reach it through the trap.
unshare -m --propagation private bash -c '
    shopt -s nullglob
    for tty in /dev/ttyS*; do mount --bind /dev/null "$tty" || exit 1; done
    LD_PRELOAD="$0${LD_PRELOAD:+:$LD_PRELOAD}" exec "$@"
' "$work/modemlines.so" "$@" <&0 &
child=$!
trap 'kill -TERM "$child" 2>/dev/null' INT TERM
wait "$child"
rc=$?
while kill -0 "$child" 2>/dev/null; do   # wait was cut short by a signal
    wait "$child"
    rc=$?
done
exit "$rc"
