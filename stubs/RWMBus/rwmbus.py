#!/usr/bin/env python3
"""Stand-in for the RS485 line of ConID1356: read/write modules (RWM) and the tags in their
fields, plus the bootloader's device side. A plain simulation for machines without the devices,
not the modules' firmware.

It opens a pseudo-terminal, links it under the given name (default /dev/ttyUSB0, which Mono
lists as a serial port) and answers on it:
- RWM frames: SOF 0x0F, SRC, DST, LENH, LENL (ID + CMD + data length), ID, CMD, data,
  CRC-8 (poly 0x07 over SRC..data), EOF 0xF0. Each module answers the frames sent to its
  address, to 255 (all modules) and, for the point-to-point USB types, to 254. When more than
  one module answers, the answers collide on the line and no valid frame arrives.
- bootloader text lines: "BL?", "ID?", "SW?", "WR <address> <hex>", "END <count> <sum>".

The state (modules, their tags, the bootloader) comes from a data file: see bus.txt.
Usage: python3 rwmbus.py [--state FILE] [--link PATH]
"""
import argparse
import errno
import os
import random
import signal
import sys
import termios
import time
import tty

SOF, EOF = 0x0F, 0xF0
OK, NOT_SUPPORTED, FORMAT_ERROR, OPTION_NOT_SUPPORTED = 0x00, 0x01, 0x02, 0x03
NO_TAG, PROTECT_MODE_DISABLED, FIELD_OFF, TAG_ERROR = 0x06, 0x07, 0x08, 0x0F
NO_MEMORY_BLOCK, BLOCK_ALREADY_LOCKED, BLOCK_LOCKED = 0x10, 0x11, 0x12
READ_PROTECT, WRONG_LOGIN = 0x81, 0x85
ADDRESSED, SELECTED, OPTION = 0x20, 0x10, 0x40
USB_TYPES = (5, 6, 7, 8, 16, 17)
BAUD_CODES = {0xFF: 115200, 0x00: 38400, 0x01: 19200}
SPEEDS = {termios.B115200: 115200, termios.B38400: 38400, termios.B19200: 19200}
# Status size byte: block count code in the high nibble, bits per block code in the low one.
BLOCK_CODES = {32: 0, 64: 1, 128: 2, 256: 3, 40: 4, 28: 5, 8: 6, 56: 7, 248: 8, 52: 9, 9: 0xB, 250: 0xC, 79: 0xD}
BIT_CODES = {1: 0, 2: 1, 4: 2, 8: 3}


def crc8(data):
    crc = 0
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = ((crc << 1) ^ 0x07) & 0xFF if crc & 0x80 else (crc << 1) & 0xFF
    return crc


def le(value, size):
    return [(value >> (8 * i)) & 0xFF for i in range(size)]


def from_le(data):
    return sum(b << (8 * i) for i, b in enumerate(data))


class Tag:
    def __init__(self, kind, fields):
        self.kind = kind                      # 'hf' or 'lf'
        self.uid = int(fields['uid'], 16)
        self.ram = fields.get('memory', 'RAM') == 'RAM'
        self.blocks = int(fields.get('blocks', 128 if kind == 'lf' else 28))
        self.size = int(fields.get('size', 2 if kind == 'lf' else 4))
        self.memory = [[0] * self.size for _ in range(self.blocks)]
        self.locks = [0] * self.blocks          # HF: 1 locked; LF: protection type
        self.dsfid = int(fields.get('dsfid', '0'), 16)
        self.afi = int(fields.get('afi', '0'), 16)
        self.icref = int(fields.get('icref', '0'), 16)
        self.rssi = int(fields.get('rssi', '200'))
        self.afi_locked = self.dsfid_locked = False
        # NXP passwords by id (01 read, 02 write, 08 destroy), LF pin and configuration word
        self.passwords = {pwid: int(fields.get('pw%02X' % pwid, '0'), 16) for pwid in (1, 2, 8)}
        self.password_locked = set()
        self.pin = int(fields.get('pin', '0'), 16)
        self.config = 0
        self.pages = [0] * max(1, self.blocks // 4)
        self.pages_locked = set()
        self.pw64 = False
        self.destroyed = False
        self.reset_state()

    def reset_state(self):
        self.quiet = self.selected = False
        self.logged = set()
        self.random = None

    def nxp(self, mfg):
        return self.kind == 'hf' and (self.uid >> 56) == 0xE0 and ((self.uid >> 48) & 0xFF) == mfg == 0x04


class Module:
    def __init__(self, fields):
        self.pot_address = int(fields['address'])
        self.logical_address = int(fields.get('logical', fields['address']))
        self.address_mode = int(fields.get('mode', '0'))
        self.type = int(fields.get('type', '0'))
        self.fw = [int(x) for x in fields.get('fw', '1.0.0').split('.')]
        self.uid = int(fields.get('uid', '0'), 16)
        self.baud = self.pending_baud = int(fields.get('baud', '115200'))
        self.eeprom = [0] * 256
        self.field = True
        self.asleep = False
        self.protection = 0
        self.crc_check = 1
        self.tags = []

    @property
    def address(self):
        return self.logical_address if self.address_mode else self.pot_address

    def hears(self, dst):
        return dst in (self.address, 255) or (dst == 254 and self.type in USB_TYPES)

    def reset(self):
        self.asleep = False
        self.field = True
        self.baud = self.pending_baud
        for tag in self.tags:
            tag.reset_state()

    def in_field(self, kind):
        if not self.field or self.asleep:
            return []
        return [t for t in self.tags if t.kind == kind and not t.destroyed]

    # ------------------------------------------------------------------ module commands
    def handle(self, cmd, data):
        one = {0x30: self.set_field, 0x37: self.set_address, 0x39: self.set_address_mode,
               0x3B: self.set_protection, 0x41: self.set_crc, 0x42: self.set_baud}
        get = {0x31: lambda: int(self.field), 0x38: lambda: self.address,
               0x3A: lambda: self.address_mode, 0x3C: lambda: self.protection,
               0x3D: lambda: self.logical_address}
        if cmd == 0x00:
            return self.status(data)
        if cmd in one:
            if len(data) != 1:
                return [FORMAT_ERROR]
            return [one[cmd](data[0])]
        if cmd in get:
            return [OK, get[cmd]()] if not data else [FORMAT_ERROR]
        if cmd == 0x32 and len(data) == 3:
            self.eeprom[data[0]] = data[1] << 8 | data[2]
            return [OK]
        if cmd == 0x33 and len(data) == 1:
            return [OK, self.eeprom[data[0]] >> 8, self.eeprom[data[0]] & 0xFF]
        if cmd == 0x34:
            return [OK] + self.fw + [self.type]
        if cmd == 0x35:
            self.asleep = True
            return [OK]
        if cmd == 0x36:
            return [OK]                       # the reset itself follows the answer
        if cmd == 0x3E and len(data) == 4:
            self.uid = from_le(data)
            return [OK]
        if cmd == 0x3F:
            return [OK] + le(self.uid, 4)
        if 0x10 <= cmd <= 0x28:
            return self.hf_command(cmd, data)
        if 0x70 <= cmd <= 0x79:
            return self.lf_command(cmd, data)
        return [NOT_SUPPORTED]

    def set_field(self, value):
        self.field, self.asleep = value != 0, False
        return OK

    def set_address(self, value):
        self.logical_address = value
        return OK

    def set_address_mode(self, value):
        self.address_mode = 1 if value else 0
        return OK

    def set_protection(self, value):
        self.protection = 1 if value else 0
        return OK

    def set_crc(self, value):
        self.crc_check = 1 if value else 0
        return OK

    def set_baud(self, code):
        if code not in BAUD_CODES:
            return FORMAT_ERROR
        self.pending_baud = BAUD_CODES[code]      # used from the next reset on
        return OK

    def status(self, data):
        if not self.field or self.asleep:
            return [FIELD_OFF]
        hf = [t for t in self.in_field('hf') if not t.quiet]
        if hf or not self.in_field('lf'):
            answer = [OK, len(hf)]
            for t in hf:
                size = BLOCK_CODES.get(t.blocks, 3) << 4 | BIT_CODES.get(t.size, 2)
                answer += le(t.uid, 8) + [t.dsfid, size, 4 if t.ram else 8, self.rssi(t)]
            return answer
        lf = self.in_field('lf')
        answer = [OK, len(lf)]
        for t in lf:
            answer += le(t.uid, 4) + [0, 0, self.rssi(t), 0]
        return answer

    @staticmethod
    def rssi(tag):
        return max(0, min(255, tag.rssi + random.randint(-3, 3)))

    # ------------------------------------------------------------------ ISO 15693 (HF) tags
    def target(self, option, uid):
        if not self.field or self.asleep:
            return None, FIELD_OFF
        tags = self.in_field('hf')
        if option & ADDRESSED:
            found = [t for t in tags if t.uid == uid]
        elif option & SELECTED:
            found = [t for t in tags if t.selected]
        else:
            found = [t for t in tags if not t.quiet]
        if not found:
            return None, NO_TAG
        if len(found) > 1:
            return None, TAG_ERROR                # several tags answer at once: collision
        return found[0], OK

    def hf_command(self, cmd, data):
        # fixed argument count after the option byte (Write: 2 + data)
        fixed = {0x10: 2, 0x11: None, 0x12: 2, 0x13: 0, 0x14: 0, 0x15: 0, 0x16: 1, 0x17: 0,
                 0x18: 1, 0x19: 0, 0x1A: 0, 0x20: 1, 0x21: 6, 0x22: 6, 0x23: 2, 0x24: 1,
                 0x25: 3, 0x26: 2, 0x27: 3, 0x28: 1}
        if cmd not in fixed or not data:
            return [NOT_SUPPORTED] if data else [FORMAT_ERROR]
        option, uid = data[0], None
        args = data[1:]
        if option & ADDRESSED:
            if len(args) < 8:
                return [FORMAT_ERROR]
            args, uid = args[:-8], from_le(args[-8:])
        if fixed[cmd] is not None and len(args) != fixed[cmd]:
            return [FORMAT_ERROR]
        if cmd in (0x13, 0x14) and not option & ADDRESSED:
            return [OPTION_NOT_SUPPORTED]
        tag, code = self.target(option, uid)
        if tag is None:
            return [code]
        if cmd >= 0x20:
            return self.nxp_command(tag, cmd, args)
        return {0x10: self.read, 0x11: self.write, 0x12: self.lock, 0x13: self.stay_quiet,
                0x14: self.select, 0x15: self.reset_to_ready,
                0x16: lambda t, o, a: self.write_identifier(t, 'afi', a[0]),
                0x17: lambda t, o, a: self.lock_identifier(t, 'afi'),
                0x18: lambda t, o, a: self.write_identifier(t, 'dsfid', a[0]),
                0x19: lambda t, o, a: self.lock_identifier(t, 'dsfid'),
                0x1A: self.get_info}[cmd](tag, option, args)

    @staticmethod
    def block_range(tag, start, count):
        return count > 0 and start + count <= tag.blocks

    def read(self, tag, option, args):
        start, count = args
        if not self.block_range(tag, start, count):
            return [NO_MEMORY_BLOCK]
        if any(tag.pages[b // 4] & 0x01 and 1 not in tag.logged for b in range(start, start + count)):
            return [READ_PROTECT]
        answer = [OK]
        for b in range(start, start + count):
            answer += ([tag.locks[b]] if option & OPTION else []) + tag.memory[b]
        return answer if len(answer) <= 253 else [FORMAT_ERROR]

    def write(self, tag, option, args):
        if len(args) < 2:
            return [FORMAT_ERROR]
        start, count, payload = args[0], args[1], args[2:]
        if len(payload) != count * tag.size:
            return [FORMAT_ERROR]
        if not self.block_range(tag, start, count):
            return [NO_MEMORY_BLOCK]
        for b in range(start, start + count):
            if tag.locks[b] or (tag.pages[b // 4] & 0x10 and 2 not in tag.logged):
                return [BLOCK_LOCKED]
        for i, b in enumerate(range(start, start + count)):
            tag.memory[b] = list(payload[i * tag.size:(i + 1) * tag.size])
        return [OK]

    def lock(self, tag, option, args):
        start, count = args
        if not self.block_range(tag, start, count):
            return [NO_MEMORY_BLOCK]
        if any(tag.locks[start:start + count]):
            return [BLOCK_ALREADY_LOCKED]
        for b in range(start, start + count):
            tag.locks[b] = 1
        return [OK]

    def stay_quiet(self, tag, option, args):
        tag.quiet, tag.selected = True, False
        return [OK]

    def select(self, tag, option, args):
        for other in self.tags:
            other.selected = False
        tag.selected, tag.quiet = True, False
        return [OK]

    def reset_to_ready(self, tag, option, args):
        tag.quiet = tag.selected = False
        return [OK]

    @staticmethod
    def write_identifier(tag, name, value):
        """Write AFI or DSFID (name 'afi' or 'dsfid') unless it is locked."""
        if getattr(tag, name + '_locked'):
            return [BLOCK_LOCKED]
        setattr(tag, name, value)
        return [OK]

    @staticmethod
    def lock_identifier(tag, name):
        if getattr(tag, name + '_locked'):
            return [BLOCK_ALREADY_LOCKED]
        setattr(tag, name + '_locked', True)
        return [OK]

    def get_info(self, tag, option, args):
        return [OK, 0x0F] + le(tag.uid, 8) + [tag.dsfid, tag.afi, tag.blocks - 1, tag.size - 1, tag.icref]

    # NXP custom commands: args[0] is the manufacturer code
    def nxp_command(self, tag, cmd, args):
        if not tag.nxp(args[0]):
            return [NOT_SUPPORTED]
        args = args[1:]
        if cmd == 0x20:
            tag.random = random.randint(0, 0xFFFF)
            return [OK] + le(tag.random, 2)
        if cmd == 0x21:
            pwid, xpw = args[0], from_le(args[1:5])
            if pwid not in tag.passwords or tag.random is None:
                return [WRONG_LOGIN]
            if xpw ^ (tag.random | tag.random << 16) != tag.passwords[pwid]:
                tag.logged.discard(pwid)
                return [WRONG_LOGIN]
            tag.logged.add(pwid)
            return [OK]
        if cmd in (0x22, 0x23):
            pwid = args[0]
            if pwid not in tag.logged:
                return [WRONG_LOGIN]
            if pwid in tag.password_locked:
                return [BLOCK_LOCKED]
            if cmd == 0x22:
                tag.passwords[pwid] = from_le(args[1:5])
            else:
                tag.password_locked.add(pwid)
            return [OK]
        if cmd == 0x27:
            start, count = args
            if not self.block_range(tag, start, count):
                return [NO_MEMORY_BLOCK]
            return [OK] + [tag.pages[b // 4] for b in range(start, start + count)]
        if cmd == 0x28:
            if 8 not in tag.logged:
                return [WRONG_LOGIN]
            tag.destroyed = True
            return [OK]
        # 0x24 64-bit password, 0x25 protect page, 0x26 lock page protection
        if not self.protection:
            return [PROTECT_MODE_DISABLED]
        needed = {1, 2} if cmd == 0x24 else {2}
        if not needed <= tag.logged:
            return [WRONG_LOGIN]
        if cmd == 0x24:
            tag.pw64 = True
            return [OK]
        page = args[0]
        if page >= len(tag.pages):
            return [NO_MEMORY_BLOCK]
        if page in tag.pages_locked:
            return [BLOCK_LOCKED]
        if cmd == 0x25:
            tag.pages[page] = args[1] & 0x11
        else:
            tag.pages_locked.add(page)
        return [OK]

    # ------------------------------------------------------------------ LF tags
    def lf_command(self, cmd, data):
        lengths = {0x70: 2, 0x74: 4, 0x75: 4, 0x76: 2, 0x77: 3, 0x78: 2, 0x79: 2}
        if cmd in lengths and len(data) != lengths[cmd] or len(data) < 2:
            return [FORMAT_ERROR]
        if not self.field or self.asleep:
            return [FIELD_OFF]
        tags = self.in_field('lf')
        if not tags:
            return [NO_TAG]
        tag = next((t for t in tags if t.selected), tags[0])
        if cmd in (0x74, 0x75):
            found = [t for t in tags if t.uid == int.from_bytes(bytes(data), 'big')]
            if not found:
                return [NO_TAG]
            found[0].selected = cmd == 0x74
            return [OK]
        if cmd in (0x76, 0x78, 0x79):
            value = data[0] << 8 | data[1]
            if cmd == 0x76:
                if value != tag.pin:
                    tag.logged.discard(0)
                    return [WRONG_LOGIN]
                tag.logged.add(0)
                return [OK]
            if 0 not in tag.logged:
                return [WRONG_LOGIN]
            if cmd == 0x78:
                tag.pin = value
            else:
                tag.config = value
            return [OK]
        start, count = data[0], data[1]
        if not self.block_range(tag, start, count):
            return [NO_MEMORY_BLOCK]
        blocks = range(start, start + count)
        if cmd == 0x70:
            answer = [OK]
            for b in blocks:
                hidden = tag.locks[b] & 0x01 and 0 not in tag.logged
                answer += [0x80 | tag.locks[b] if tag.locks[b] else 0] + ([0] * tag.size if hidden else tag.memory[b])
            return answer if len(answer) <= 253 else [FORMAT_ERROR]
        if cmd == 0x77:
            if any(tag.locks[b] for b in blocks):
                return [BLOCK_ALREADY_LOCKED]
            for b in blocks:
                tag.locks[b] = data[2] & 0x03
            return [OK]
        payload = data[2:]
        if len(payload) != count * tag.size:
            return [FORMAT_ERROR]
        values = [payload[i * tag.size:(i + 1) * tag.size] for i in range(count)]
        if cmd == 0x73:
            return [OK] + [1 if tag.memory[b] == list(v) else 0 for b, v in zip(blocks, values)]
        if cmd not in (0x71, 0x72):
            return [NOT_SUPPORTED]
        if any(tag.locks[b] & 0x02 and 0 not in tag.logged for b in blocks):
            return [BLOCK_LOCKED]
        for b, v in zip(blocks, values):
            if cmd == 0x72:
                v = le((from_le(tag.memory[b]) + from_le(v)) & ((1 << 8 * tag.size) - 1), tag.size)
            tag.memory[b] = list(v)
        return [OK]


class Bootloader:
    """Device side of the bootloader's text protocol."""

    def __init__(self, fields):
        self.id = fields.get('id', '0x1356')
        self.revision = fields.get('rev', '1')
        self.version = fields.get('version', '1.0')
        self.software = fields.get('sw')
        self.image = {}
        self.count = self.sum = 0

    def handle(self, line):
        words = line.split()
        if not words:
            return None
        if words[0] == 'BL?':
            return 'BL ' + self.version
        if words[0] == 'ID?':
            self.count = self.sum = 0
            return 'ID %s %s' % (self.id, self.revision)
        if words[0] == 'SW?':
            return 'SW ' + (' '.join(self.software.split('.')) if self.software else 'NONE')
        try:
            if words[0] == 'WR':
                address, data = int(words[1], 16), bytes.fromhex(words[2])
                for i, b in enumerate(data):
                    self.image[address + i] = b
                self.count += len(data)
                self.sum += sum(data)
                return 'OK'
            if words[0] == 'END':
                if int(words[1]) != self.count or int(words[2], 16) != self.sum:
                    return 'ERR %d %08X' % (self.count, self.sum)
                log('programmed %d bytes, sum %08X' % (self.count, self.sum))
                return 'OK %d %08X' % (self.count, self.sum)
        except (IndexError, ValueError):
            return 'ERR format'
        return 'ERR unknown'


def load_state(path):
    modules, boot = [], Bootloader({})
    with open(path) as f:
        for raw in f:
            words = raw.split('#')[0].split()
            if not words:
                continue
            fields = dict(w.split('=', 1) for w in words[1:])
            if words[0] == 'module':
                modules.append(Module(fields))
            elif words[0] in ('hf', 'lf'):
                modules[-1].tags.append(Tag(words[0], fields))
            elif words[0] == 'boot':
                boot = Bootloader(fields)
    return modules, boot


def log(text):
    sys.stderr.write('rwmbus: %s\n' % text)
    sys.stderr.flush()


class Line:
    def __init__(self, modules, boot, master):
        self.modules, self.boot, self.master = modules, boot, master
        self.buffer = bytearray()

    def speed(self):
        try:
            return SPEEDS.get(termios.tcgetattr(self.master)[4])
        except termios.error:
            return None

    def feed(self, data):
        self.buffer += data
        while self.buffer:
            if self.buffer[0] == SOF:
                if len(self.buffer) < 7:
                    return
                total = (self.buffer[3] << 8 | self.buffer[4]) + 7
                if len(self.buffer) < total:
                    return
                frame, self.buffer = bytes(self.buffer[:total]), self.buffer[total:]
                if frame[-1] == EOF and total >= 9:
                    self.frame(frame)
            elif 0x41 <= self.buffer[0] <= 0x5A:        # a bootloader text line
                end = self.buffer.find(b'\n')
                if end < 0:
                    return
                line, self.buffer = self.buffer[:end].decode('ascii', 'replace'), self.buffer[end + 1:]
                answer = self.boot.handle(line)
                if answer:
                    self.send((answer + '\n').encode())
            else:
                del self.buffer[0]

    def frame(self, frame):
        src, dst, ident, cmd = frame[1], frame[2], frame[5], frame[6]
        data, crc_ok = list(frame[7:-2]), crc8(frame[1:-2]) == frame[-2]
        speed = self.speed()
        answers = []
        for module in [m for m in self.modules if m.hears(dst)]:
            if (speed and speed != module.baud) or (not crc_ok and module.crc_check):
                continue
            reply_src = 254 if dst == 254 else module.address
            payload = module.handle(cmd, data)
            body = [reply_src, src, 0, len(payload) + 2, ident, cmd] + payload
            answers.append(bytes([SOF] + body + [crc8(body), EOF]))
            if cmd == 0x36:
                module.reset()
        if not answers:
            return
        # RS485: answers sent together overlay each other on the line
        size = max(len(a) for a in answers)
        line = bytearray(size)
        for a in answers:
            for i, b in enumerate(a):
                line[i] |= b
        self.send(bytes(line))

    def send(self, data):
        try:
            os.write(self.master, data)
        except OSError:
            pass


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    parser = argparse.ArgumentParser(description='RWM bus stand-in on a pseudo-terminal')
    parser.add_argument('--state', default=os.path.join(here, 'bus.txt'))
    parser.add_argument('--link', default='/dev/ttyUSB0')
    args = parser.parse_args()
    modules, boot = load_state(args.state)
    master, slave = os.openpty()
    tty.setraw(slave)
    attributes = termios.tcgetattr(slave)
    attributes[4] = attributes[5] = termios.B115200
    termios.tcsetattr(slave, termios.TCSANOW, attributes)
    slave_name = os.ttyname(slave)
    os.close(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(slave_name, args.link)

    def stop(*_):
        if os.path.islink(args.link):
            os.remove(args.link)
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    log('%d modules on %s (%s)' % (len(modules), args.link, slave_name))
    print('ready', args.link, flush=True)
    line = Line(modules, boot, master)
    while True:
        try:
            data = os.read(master, 4096)
        except OSError as e:
            if e.errno != errno.EIO:                 # EIO: no program has the port open
                raise
            time.sleep(0.02)
            continue
        line.feed(data)


if __name__ == '__main__':
    main()
