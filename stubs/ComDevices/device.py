#!/usr/bin/env python3
"""Stand-in for the COM-port devices LIR-530 and LIR-915/916: speaks the device's protocol on its
standard input and output (comdevices.sh puts it behind a pseudo-terminal). Readings move back and
forth across zero with the time.

    device.py lir530            three indicator units, a frame every 15 ms
    device.py lir915 ascii|bcd  a LIR-915/916 network answering every address
"""
import math
import os
import select
import sys
import time

AMPLITUDE = 30000   # counts
PERIOD = 20.0       # seconds of one back-and-forth


def position(unit):
    """Units a third of a period apart: at any moment one of three neighbours reads below zero."""
    return int(round(AMPLITUDE * math.sin(2 * math.pi * (time.time() / PERIOD + unit / 3))))


def bcd(value):
    """Four packed-BCD bytes, least significant first; a negative value is the ten's complement of 10^8."""
    digits = value % 100000000
    return bytes(((digits // 10 ** (2 * i + 1)) % 10) << 4 | (digits // 10 ** (2 * i)) % 10 for i in range(4))


class Unit:
    """One encoder: absolute and relative zeros, and the last reference mark (position zero)."""

    def __init__(self, number):
        self.number = number
        self.absolute_zero = self.relative_zero = 0
        self.reference = None
        self.last = position(number)
        self.absolute_mode = False
        self.searching = False

    def step(self):
        pos = position(self.number)
        if (pos < 0) != (self.last < 0):
            self.reference = -self.absolute_zero
            if self.searching:
                self.searching = False
                self.absolute_mode = True
        self.last = pos
        return pos

    def absolute(self):
        return self.step() - self.absolute_zero

    def relative(self):
        return self.step() - self.relative_zero


def write(data):
    os.write(1, data)


def read(count, timeout=None):
    data = b""
    while len(data) < count:
        if not select.select([0], [], [], timeout)[0]:
            return None
        chunk = os.read(0, count - len(data))
        if not chunk:
            sys.exit(0)
        data += chunk
    return data


def lir530():
    units = [Unit(n) for n in range(3)]
    while True:
        frame = b"\x0a"
        for unit in units:
            frame += b"\xaa\xaa\xaa\xaa" if unit.searching else bcd(unit.absolute() if unit.absolute_mode else unit.relative())
        write(frame + b"\x00")
        command = read(1, 0.015)
        if command is None:
            continue
        code = command[0]
        if code == 0x39:
            for unit in units:
                unit.relative_zero = unit.step()
        elif 0x30 <= code <= 0x32:
            units[code - 0x30].relative_zero = units[code - 0x30].step()
        elif 0x33 <= code <= 0x35:
            units[code - 0x33].absolute_mode = not units[code - 0x33].absolute_mode
        elif 0x36 <= code <= 0x38:
            units[code - 0x36].searching = True


def lir915(protocol):
    units = {}

    def unit(number):
        return units.setdefault(number, Unit(number))

    while True:
        first = read(1)[0]
        if first == 0x23:  # '#': an ASCII request or programming
            rest = read(2)
            if rest == b"p#":
                setting = read(4)  # address, protocol, baud code, data bits; every address is answered
                if setting[1] < 2:
                    protocol = ("ascii", "bcd")[setting[1]]
                write(b">" + setting + b"\r")
                continue
            number, command = rest[0], chr(rest[1])
            if protocol != "ascii":
                continue
            if command == "Z":
                unit(number).absolute_zero = unit(number).step()
            elif command == "z":
                unit(number).relative_zero = unit(number).step()
            elif command in "aor":
                u = unit(number)
                value = {"a": u.absolute, "o": u.relative, "r": lambda: u.reference}[command]()
                text = b">" + (b"" if value is None else str(value).encode()) + b"\r"
                write(text.ljust(13, b" "))
        elif protocol == "bcd" and 0x30 <= first <= 0x34:
            u = unit(read(1)[0])
            if first == 0x31:
                u.absolute_zero = u.step()
            elif first == 0x30:
                u.relative_zero = u.step()
            else:
                value = {0x34: u.absolute, 0x33: u.relative, 0x32: lambda: u.reference}[first]()
                write(b"\x0a" + (b"\xaa\xaa\xaa\xaa" if value is None else bcd(value)) + b"\x0b")


if __name__ == "__main__":
    if sys.argv[1] == "lir530":
        lir530()
    else:
        lir915(sys.argv[2])
