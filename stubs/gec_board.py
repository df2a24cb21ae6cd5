#!/usr/bin/env python3
"""Stands in for the GEC board, an ARM Cortex-M device behind a serial port.

It is plain: it runs no code. It only answers the debugger's frames and moves
a PC as the protocol says (instruction lengths read from its program image).

Usage: gec_board.py <link path> [<hex file>]

It opens a pseudo-terminal, makes <link path> a symlink to its slave
(/dev/pts/N, removed again on exit) and serves on the master forever.
Frames both ways: 0xA5, payload length (2 bytes, high first), payload, 0x5A.
"""
import os
import select
import signal
import struct
import sys
import time
import tty

STOP_DELAY = 0.15          # seconds from a command to its stop frame
MAX_BREAKPOINTS = 6
MAX_PAYLOAD = 1024         # a longer "frame" is taken for stray bytes
RUNNING_LINE = b"GEC: user program running\r\n"


def log(text):
    print("gec_board: " + text, file=sys.stderr, flush=True)


def load_hex(path, image):
    """Put the data records of an Intel HEX file into image (address -> byte)."""
    base = 0
    with open(path) as f:
        for line in f:
            line = line.strip()
            if not line.startswith(":"):
                continue
            rec = bytes.fromhex(line[1:])
            count, offset, kind, data = rec[0], rec[1] << 8 | rec[2], rec[3], rec[4:4 + rec[0]]
            if kind == 0:
                for i in range(count):
                    image[base + offset + i] = data[i]
            elif kind == 2:
                base = int.from_bytes(data, "big") << 4
            elif kind == 4:
                base = int.from_bytes(data, "big") << 16


def frame(payload):
    return bytes([0xA5, len(payload) >> 8, len(payload) & 0xFF]) + payload + b"\x5a"


class Board:
    def __init__(self, fd, image):
        self.fd = fd
        self.image = image
        self.pc = 0
        self.start = 0
        self.breakpoints = set()
        self.state = "nodebug"
        self.pending = []          # (due time, kind, value): kind "stop" or "state"
        self.stops = 0

    def send(self, data):
        while data:
            data = data[os.write(self.fd, data):]

    def reply(self, code, text):
        self.send(frame(bytes([code]) + text))

    def later(self, kind, value):
        self.pending.append((time.monotonic() + STOP_DELAY, kind, value))
        if kind == "stop":
            self.state = "run"

    def after(self, addr):
        """Address of the instruction after the one at addr."""
        half = self.image.get(addr, 0xFF) | self.image.get(addr + 1, 0xFF) << 8
        return addr + (4 if half >> 11 in (0b11101, 0b11110, 0b11111) else 2)

    def stop(self, pc):
        self.pc, self.state, self.stops = pc, "stop", self.stops + 1
        n = self.stops
        regs = [0, pc,                                   # framNum, instruction
                0xB, 0xA, 9, 8, 7, 6, 5, 4,              # r11 .. r4
                0, 0, 0,                                 # basepri, faultmask, primask
                0x20001000, 0x08000189,                  # r13 (sp), lr
                n, 1, 2, 3, 12, 0x08000189, pc,          # r0 r1 r2 r3 r12 r14 r15
                0x01000000]                              # xpsr
        self.send(frame(struct.pack("<23I", *regs)))

    def tick(self):
        now = time.monotonic()
        due = [p for p in self.pending if p[0] <= now]
        self.pending = [p for p in self.pending if p[0] > now]
        for _, kind, value in due:
            if kind == "stop":
                self.stop(value)
            else:
                self.reply(9, value.encode())

    def handle(self, payload):
        if payload[:2] == b"\x15h":
            self.send(frame(b"GEC stand-in"))
        elif payload[:2] == b"\x15u":
            rec = payload[2:25]
            count, addr, kind = rec[0], int.from_bytes(rec[1:5], "little"), rec[5]
            if kind == 0:
                for i in range(count):
                    self.image[addr + i] = rec[6 + i]
            self.send(frame(payload))
        elif payload[:2] == b"\x15c":
            try:
                self.command(payload[2:])
            except (ValueError, IndexError):
                self.reply(100, payload[2:])
        else:
            log("ignored payload %r" % payload[:8])

    def command(self, text):
        cmd = text.decode("ascii", "replace")
        name, _, arg = cmd.partition("=")
        if name == "S2":
            self.start = int(arg, 16)
            self.reply(5, text)
            self.later("stop", self.start)
        elif name == "G":
            self.reply(26, text)
            self.send(RUNNING_LINE)
            if arg:
                self.later("stop", int(arg, 16))
            elif self.breakpoints:
                above = [b for b in self.breakpoints if b > self.pc]
                self.later("stop", min(above or self.breakpoints))
            else:
                self.state = "run"
        elif cmd == "K":
            self.reply(81, text)
            self.later("stop", self.pc)
        elif name in ("T", "P"):
            self.reply(34 if name == "T" else 61, text)
            self.later("stop", self.after(int(arg.split("-")[1], 16) if arg else self.pc))
        elif name == "B":
            addr = int(arg, 16)
            if len(self.breakpoints) >= MAX_BREAKPOINTS:
                self.reply(10, text)
            else:
                self.breakpoints.add(addr)
                self.reply(11, text + b":")
        elif name == "C":
            self.breakpoints.discard(int(arg, 16))
            self.reply(17, text)
        elif cmd == "R":
            self.reply(5, text)
            self.later("stop", self.start)
        elif cmd in ("X1", "X2"):
            self.breakpoints.clear()
            self.pending = [p for p in self.pending if p[1] != "stop"]
            self.state = "nodebug"
            self.reply(29 if cmd == "X1" else 30, text)
        elif cmd == "Z":
            self.reply(15, text)
            self.later("state", self.state)
        else:
            self.reply(100, text)

    def serve(self):
        buf = b""
        while True:
            wait = min((p[0] for p in self.pending), default=None)
            timeout = None if wait is None else max(0.0, wait - time.monotonic())
            if select.select([self.fd], [], [], timeout)[0]:
                buf += os.read(self.fd, 4096)
            self.tick()
            while True:                      # take out every whole frame in buf
                start = buf.find(b"\xa5")
                if start < 0:
                    buf = b""
                    break
                buf = buf[start:]
                if len(buf) < 3:
                    break
                n = buf[1] << 8 | buf[2]
                if n > MAX_PAYLOAD or (len(buf) >= n + 4 and buf[n + 3] != 0x5A):
                    buf = buf[1:]            # not a frame: skip this 0xA5
                    continue
                if len(buf) < n + 4:
                    break
                payload, buf = buf[3:n + 3], buf[n + 4:]
                self.handle(payload)


def main():
    if len(sys.argv) not in (2, 3):
        sys.exit("usage: gec_board.py <link path> [<hex file>]")
    link = sys.argv[1]
    image = {}
    if len(sys.argv) == 3:
        load_hex(sys.argv[2], image)
    master, slave = os.openpty()           # slave stays open: no EIO on master
    tty.setraw(slave)
    name = os.ttyname(slave)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    signal.signal(signal.SIGHUP, lambda *_: sys.exit(0))
    try:
        try:
            os.symlink(name, link)
        except FileExistsError:
            sys.exit("gec_board: %s already exists" % link)
        log("%s -> %s, %d program bytes" % (link, name, len(image)))
        Board(master, image).serve()
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(link) and os.readlink(link) == name:
            os.remove(link)


if __name__ == "__main__":
    main()
