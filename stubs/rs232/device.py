#!/usr/bin/env python3
"""Stand-in for the serial devices of HOPS (PowerMax power meter, ModeMaster beam profiler, ...).
The serial I2C bridges (kinds freescale, iport for iPort/AI and iPort/AFM, nxp) keep a Bus as the FTDI stand-in does.

Usage: python3 stubs/rs232/device.py KIND LINK [SEED]
Opens a pseudo-terminal in raw mode, makes LINK (e.g. COM7 in the current directory) a symlink to it
and answers in KIND's protocol until stopped (SIGTERM/SIGINT); then removes LINK.
SEED is a file of KEY=VALUE lines: the values the device would measure (e.g. *IDN?=..., READ?=..., XMSQD=...).
No canned answers: a query returns the value last set under its key, or seeded; an unknown query gets no reply.
Keys are stored without '?', so `CONF:WAVE 514` then `CONF:WAVE?` returns 514.

To add a kind: write a class with feed(bytes) -> bytes (or a TextDevice with line(str) -> reply or None)
and add it to KINDS.
"""
import os
import pty
import signal
import sys
import tty


class TextDevice:
    """Text-line device: lines end in CR and/or LF; each reply is sent with `eol`; an empty line gets `empty`."""
    eol = "\r"
    empty = None

    def __init__(self, store):
        self.store = store
        self.buf = b""

    def feed(self, data):
        self.buf += data.replace(b"\n", b"\r")
        *lines, self.buf = self.buf.split(b"\r")
        out = b""
        for line in lines:
            line = line.decode("latin-1").strip()
            reply = self.line(line) if line else self.empty
            if reply is not None:
                out += (reply + self.eol).encode("latin-1")
        return out

    def line(self, line):
        raise NotImplementedError


class PowerMax(TextDevice):
    """Coherent PowerMax: replies only to queries (`KEY?`); `KEY VALUE` is stored without a reply."""

    def line(self, line):
        if line.endswith("?"):
            return self.store.get(line.strip("?"))
        key, _, value = line.partition(" ")
        self.store[key] = value.strip()
        return None


class ModeMaster(TextDevice):
    """Coherent ModeMaster: every line is a query without '?' (e.g. XMSQD), answered from the store."""

    def line(self, line):
        return self.store.get(line)


class Laser(TextDevice):
    """G18/MicroX/TinyTina ASCII laser: replies to every line, since G18 reads a reply after each command.
    `?key` and `key?` return the value last stored under key ("0" if never set); `key=value` and
    `key value` store it (hex registers as written) and reply an empty line, as do commands (`z!`, `*rst`).
    Keys are case-blind (G18 sends `?Adc` and `?adc`); a leading backslash addresses the head (`\\v?`)."""

    def __init__(self, store):
        super().__init__({self.key(k): v for k, v in store.items()})

    @staticmethod
    def key(text):
        head = text[:1] if text.startswith("\\") else ""
        return head + text[len(head):].strip("?").strip().lower()

    def line(self, line):
        head = line[:1] if line.startswith("\\") else ""
        body = line[len(head):]
        if body.startswith("?") or body.endswith("?"):
            return self.store.get(self.key(line), "0")
        key, sep, value = body.partition("=" if "=" in body else " ")
        if sep:
            self.store[self.key(head + key)] = value.strip()
        return ""


class Bus:
    """I2C bus behind the serial bridges, kept as the FTDI stand-in (stubs/ftdi/ftci2c.c) keeps it: a plain
    64 KiB memory per 8-bit slave address, offsets most significant byte first, and a PCA9555 (0x40-0x4E)
    reading back on its input port (registers 0/1) the output port (2/3) on pins set as outputs (6/7 bits 0),
    and an X9119 pot (0x50-0x56) reading with instruction 0x90/0xB0 (wiper/data register) what 0xA0/0xC0 wrote.
    Where the bridge says the command length, that is the offset; in a plain run of bytes (a transfer) the
    offset is 2 bytes for the EEPROM/controller addresses 0xA0-0xAE and 1 byte elsewhere, then the data."""

    def __init__(self):
        self.mem = {}
        self.pointer = {}

    def memory(self, address):
        return self.mem.setdefault(address & 0xFE, bytearray(65536))

    def store(self, address, offset, data):
        m = self.memory(address)
        for i, b in enumerate(data):
            m[(offset + i) & 0xFFFF] = b

    def load(self, address, offset, count):
        m, out = self.memory(address), bytearray()
        for i in range(count):
            o = (offset + i) & 0xFFFF
            if 0x50 <= address & 0xFE <= 0x56 and o >> 4 in (0x9, 0xB):
                o += 0x10
            pca = 0x40 <= address & 0xFE <= 0x4E and o < 2
            out.append(m[o] & m[o + 6] | m[o + 2] & ~m[o + 6] & 0xFF if pca else m[o])
        return bytes(out)

    def transmit(self, address, data):
        width = 2 if 0xA0 <= address & 0xFE <= 0xAE else 1
        offset = int.from_bytes(data[:width], "big")
        self.store(address, offset, data[width:])
        self.pointer[address & 0xFE] = offset + len(data[width:])

    def receive(self, address, count):
        offset = self.pointer.get(address & 0xFE, 0)
        self.pointer[address & 0xFE] = offset + count
        return self.load(address, offset, count)


class Freescale(TextDevice):
    """Freescale board I2C bridge: `?I2C=a,bits,command,n` (or `?I2CALT=`) replies the n bytes at offset
    command, in hex, space-separated; `I2C=a,bits,command,n,data` stores data (decimal, most significant byte
    first) and replies an empty line, as does a bare CR; a is the 7-bit address, bits = 8 x command bytes;
    else `Error`."""
    empty = ""

    def __init__(self, store):
        super().__init__(store)
        self.bus = Bus()

    def line(self, line):
        key, _, args = line.partition("=")
        try:
            a = [int(x) for x in args.split(",")]
            if key in ("?I2C", "?I2CALT") and len(a) == 4:
                return " ".join("%02X" % b for b in self.bus.load(2 * a[0], a[2], a[3]))
            if key == "I2C" and len(a) == 5:
                self.bus.store(2 * a[0], a[2], (a[4] & ((1 << 8 * a[3]) - 1)).to_bytes(a[3], "big"))
                return ""
        except ValueError:
            pass
        return "Error"


class IPort(TextDevice):
    """MCC iPort/AI and iPort/AFM I2C bridges, as IPortBridge and its two subclasses speak them:
    /E0 and /D<addr> reply `*`, /O `/OCC`, /C `/CCC`; /T~XX~XX.. sends the bytes to the destination
    (replies `/MTC`); /R<n> reads n bytes (replies `/MRC~XX~XX..`); AFM's /XS~aa~XX..R..P runs one transfer
    (aa the address, R reads a byte) and replies `/XCC`, an `A` for each byte sent and acknowledged, then
    `~XX` for each byte read. /K (clock), /B (baud) and the CR reset get no reply."""

    def __init__(self, store):
        super().__init__(store)
        self.bus = Bus()
        self.destination = 0

    def line(self, line):
        cmd, arg = line[:2], line[2:]
        if cmd == "/D":
            self.destination = int(arg, 16)
        if cmd == "/T":
            self.bus.transmit(self.destination, bytes(int(x, 16) for x in arg.split("~") if x))
            return "/MTC"
        if cmd == "/R":
            return "/MRC" + "".join("~%02X" % b for b in self.bus.receive(self.destination, int(arg)))
        if cmd == "/X":
            return self.transfer(arg)
        return {"/E": "*", "/D": "*", "/O": "/OCC", "/C": "/CCC"}.get(cmd)

    def transfer(self, text):
        acks, out, address, sent, i = "", "", None, [], 0
        while i < len(text):
            if text[i] == "~":
                b = int(text[i + 1:i + 3], 16)
                if address is None:
                    address = b
                else:
                    sent.append(b)
                acks += "A"
                i += 3
                continue
            if sent:
                self.bus.transmit(address, bytes(sent))
                sent = []
            if text[i] == "S":
                address = None
            elif text[i] == "R":
                out += "~%02X" % self.bus.receive(address, 1)[0]
            i += 1
        return "/XCC" + acks + out


class Nxp:
    """NXP SC18IM700 UART-to-I2C bridge: `S` address count bytes.. [`S` ...] `P`. A segment to an even
    address sends its count bytes; one to an odd address replies count bytes from the bus."""

    def __init__(self, store):
        self.bus = Bus()
        self.buf = b""

    def feed(self, data):
        self.buf += data
        out = b""
        while self.buf:
            if self.buf[0] != ord("S"):
                self.buf = self.buf[1:]  # P
                continue
            if len(self.buf) < 3:
                break
            address, n = self.buf[1], self.buf[2]
            if address & 1:
                out += self.bus.receive(address, n)
                self.buf = self.buf[3:]
            elif len(self.buf) >= 3 + n:
                self.bus.transmit(address, self.buf[3:3 + n])
                self.buf = self.buf[3 + n:]
            else:
                break
        return out


KINDS = {"powermax": PowerMax, "modemaster": ModeMaster, "laser": Laser,
         "freescale": Freescale, "iport": IPort, "nxp": Nxp}


def load_seed(path):
    store = {}
    with open(path) as f:
        for line in f:
            key, sep, value = line.strip().partition("=")
            if sep:
                store[key.strip().strip("?")] = value.strip()
    return store


def main():
    if len(sys.argv) < 3 or sys.argv[1] not in KINDS:
        sys.exit("usage: device.py {%s} LINK [SEED]" % "|".join(KINDS))
    link = sys.argv[2]
    device = KINDS[sys.argv[1]](load_seed(sys.argv[3]) if len(sys.argv) > 3 else {})
    master, slave = pty.openpty()  # the slave stays open so the master never reads EIO
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    for sig in (signal.SIGTERM, signal.SIGINT):
        signal.signal(sig, lambda *_: sys.exit(0))
    try:
        while True:
            out = device.feed(os.read(master, 4096))
            if out:
                os.write(master, out)
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
