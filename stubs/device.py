#!/usr/bin/env python3
# Stand-in for the PIC board of the MultiChAnemo1 base unit and the units behind it (hub units with
# probes, one analog-output unit) on this machine; not part of the product.
# It is the far end of a pty that the program opens as COM5 (115200 8N1; frames AA LEN CMD data CRC16 AB as
# src/Ocn_Class.cs builds and checks them, contents as src/BaseUnit_Class.cs
# reads them). It answers 0x40 unit scan, 0x5F output power, 0x41 probe information, 0x48 measured values
# (computed from time, hub and channel), 0x50 analog-output setting, the SRAM read-back (reply 0xB3 with the
# values sent for that sample) and the date-time frame; 0x30 analog-output values, LED, buzzer and anything
# else are only logged. Units: hub 1 with probes on ch1-5 (ch5 V only), hub 2 on ch1-3, analog unit 3;
# hub 2 ch3 reports V over range (--fault). The log (--log or $DEVICE_LOG) has every frame received
# (decoded: unescaped, without AB) and the values sent.
# A lost reply: a file LINK.drop (e.g. COM5.drop beside the link) with lines "HUB kept" or "HUB lost" makes the
# next 0x48 request go unanswered by those hubs; "kept" keeps the sample in the hub's memory (SRAM read-back
# answers it), "lost" loses it for good. The file is read and removed at that request.
# Usage: device.py --link RUNDIR/COM5 [--log FILE] [--hubs 5,3] [--analog 1] [--fault HUB:CH:K|none]
import argparse, math, os, random, select, signal, sys, time, tty

T0 = time.time()
LOG = sys.stderr


def log(msg):
    LOG.write("%s %s\n" % (time.strftime("%H:%M:%S") + ".%03d" % (int(time.time() * 1000) % 1000), msg))
    LOG.flush()


def hexs(b):
    return " ".join("%02X" % x for x in b)


def crc16(buf):
    # CRC16_CCITT(0x1021, 0xFFFF) of Ocn_Class (no reflection, no final xor)
    crc = 0xFFFF
    for d in buf:
        crc ^= d << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


def frame(cmd_and_data):
    # AA LEN CMD data CRC(hi,lo), extended header AA 00 LH LL when LEN would not fit; escape after the first byte
    n = len(cmd_and_data) + 2
    head = [0xAA, n] if n <= 255 else [0xAA, 0x00, n >> 8, n & 0xFF]
    raw = head + list(cmd_and_data)
    c = crc16(raw)
    raw += [c >> 8, c & 0xFF]
    out = [0xAA]
    for x in raw[1:]:
        out += [0xA9, x - 0xA9] if x in (0xA9, 0xAA, 0xAB) else [x]
    return bytes(out + [0xAB])


def unescape(b):
    out, i = [b[0]], 1
    while i < len(b):
        if b[i] == 0xA9 and i + 1 < len(b) and b[i + 1] in (0, 1, 2):
            out.append(0xA9 + b[i + 1])
            i += 2
        else:
            out.append(b[i])
            i += 1
    return out


def check(f):
    # f = AA .. CRCL (unescaped, without AB); the length and CRC checks of DataReceiveChkFormat
    if len(f) < 4:
        return False
    n = ((f[2] << 8 | f[3]) + 4) if f[1] == 0 else f[1] + 2
    return n == len(f) and crc16(f[:-2]) == (f[-2] << 8 | f[-1])


class Device:
    def __init__(self, hubs, analog, fault, drop):
        # units in ascending ID order: hubs 1..n, then analog units
        self.units = []
        for i, fitted in enumerate(hubs):
            self.units.append(dict(id=i + 1, gj=0x10 * (i + 1), kind=1, sn=0x012345 + i, fitted=fitted))
        for k in range(analog):
            self.units.append(dict(id=len(hubs) + k + 1, gj=0x01 + k, kind=2, sn=0x012345 + len(hubs) + k, mode=0))
        self.hubs = [u for u in self.units if u["kind"] == 1]
        self.fault = fault
        self.drop = drop  # control file of lost replies
        self.sram = {}  # (hub id, NUM) -> (84 bytes of records, text) sent for that sample

    def unit(self, uid):
        return next((u for u in self.units if u["id"] == uid), None)

    def probe(self, hub, ch):
        # fitted probes: V+T+H, the 5th of a hub V only; None = not fitted
        if ch > hub["fitted"]:
            return None
        vonly = ch == 5
        return dict(sn=1000000 + 100 * hub["id"] + ch, v=(0, 5000, 2), vt=(0, 0, 0),
                    t=(0, 0, 0) if vonly else (0, 700, 1), h=(0, 0, 0) if vonly else (0, 1000, 1),
                    date="2024%02d%02d" % (hub["id"], 10 + ch), fw=0x01020304,
                    model="AP-201" if vonly else "AP-501")

    def values(self, hub, ch):
        p = self.probe(hub, ch)
        if p is None:
            return 0, 0, 0, "--"
        h, t = hub["id"], time.time() - T0
        v = 2.0 + 0.5 * h + 0.3 * ch + 1.5 * math.sin(2 * math.pi * t / 30 + 0.7 * ch) \
            + 0.2 * math.sin(2 * math.pi * t / 3.7 + h) + random.gauss(0, 0.05)
        tc = 22.0 + 0.4 * h + 0.1 * ch + 1.0 * math.sin(2 * math.pi * t / 120 + 0.3 * ch)
        rh = 45.0 + 3.0 * math.sin(2 * math.pi * t / 90 + 0.5 * h) - 0.2 * ch
        rv = int(round(min(max(v, 0), 50) * 100))
        rt = 0 if p["t"][1] == 0 else int(round(min(max(tc, 0), 70) * 10))
        rh_ = 0 if p["h"][1] == 0 else int(round(min(max(rh, 0), 100) * 10))
        if self.fault and self.fault[:2] == (h, ch):
            rv = p["v"][1] + 500 + self.fault[2]  # over range (1), cut off (2), hardware (3), power drop (4)
            return rv, rt, rh_, "V=ERR%d T=%.1f H=%.1f" % (self.fault[2], rt / 10, rh_ / 10)
        if p["t"][1] == 0:
            return rv, rt, rh_, "V=%.2f" % (rv / 100)
        return rv, rt, rh_, "V=%.2f T=%.1f H=%.1f" % (rv / 100, rt / 10, rh_ / 10)

    def records(self, hub):
        data, text = [], []
        for ch in range(1, 13):
            rv, rt, rh, s = self.values(hub, ch)
            data += [ch, rv >> 8, rv & 0xFF, rt >> 8, rt & 0xFF, rh >> 8, rh & 0xFF]
            if s != "--":
                text.append("ch%d %s" % (ch, s))
        return data, ", ".join(text)

    def handle(self, f):
        cmd = f[4] if f[1] == 0 else f[2]
        d = f[3:-2]  # bytes after CMD, without CRC
        ln = f[1]
        if cmd == 0x40:
            log("RX 0x40 unit scan  [%s]" % hexs(f))
            out = []
            for i, u in enumerate(self.units):
                last = i == len(self.units) - 1
                out.append(frame([0x40, u["id"] | (0x80 if last else 0), u["gj"], u["sn"] >> 16 & 0xFF,
                                  u["sn"] >> 8 & 0xFF, u["sn"] & 0xFF, u["kind"], 0x01, 0x00, 0x02, 0x03]))
                log("TX 0x40 unit id=%d kind=%s gj=0x%02X sn=0x%06X%s" % (
                    u["id"], "HUB" if u["kind"] == 1 else "ANALOG", u["gj"], u["sn"], " (last)" if last else ""))
            return out
        if cmd == 0x5F:
            log("RX 0x5F output power id=%d on=%d  [%s]" % (d[0], d[1], hexs(f)))
            us = self.units if d[0] == 0 else [u for u in self.units if u["id"] == d[0]]
            out = [frame([0x5F, u["id"] | (0x80 if i == len(us) - 1 else 0), 0x00]) for i, u in enumerate(us)]
            log("TX 0x5F for ids %s" % [u["id"] for u in us])
            return out
        if cmd == 0x41:
            log("RX 0x41 probe info id=%d ch=%d  [%s]" % (d[0], d[1], hexs(f)))
            hub = self.unit(d[0])
            if hub is None or hub["kind"] != 1:
                log("   no such hub: no answer")
                return []
            data = [0x41, hub["id"]]
            for ch in range(1, 13):
                p = self.probe(hub, ch)
                if p is None:
                    data += [ch] + [0] * 45
                    continue
                data += [ch, p["sn"] >> 16, p["sn"] >> 8 & 0xFF, p["sn"] & 0xFF]
                for lo, hi, dg in (p["v"], p["vt"], p["t"], p["h"]):
                    data += [lo >> 8, lo & 0xFF, hi >> 8, hi & 0xFF, dg]
                data += list(p["date"].encode()) + [p["fw"] >> 24, p["fw"] >> 16 & 0xFF, p["fw"] >> 8 & 0xFF,
                                                    p["fw"] & 0xFF] + list(p["model"].encode().ljust(10, b"\0"))
                log("TX 0x41 hub%d ch%d sn=%d model=%s date=%s" % (hub["id"], ch, p["sn"], p["model"], p["date"]))
            return [frame(data)]
        if cmd == 0x48:
            num = d[2] << 8 | d[3]
            log("RX 0x48 data request id=%d ch=%d num=%d  [%s]" % (d[0], d[1], num, hexs(f)))
            out, drop = [], {}
            if os.path.exists(self.drop):
                with open(self.drop) as c:
                    drop = dict((int(w[0]), w[1]) for w in (l.split() for l in c) if len(w) == 2)
                os.remove(self.drop)
            for hub in self.hubs if d[0] == 0 else [u for u in self.hubs if u["id"] == d[0]]:
                rec, text = self.records(hub)
                if drop.get(hub["id"]) != "lost":
                    self.sram[(hub["id"], num)] = (rec, text)
                if hub["id"] in drop:
                    log("TX 0x48 hub%d num=%d not sent (%s) %s" % (hub["id"], num, drop[hub["id"]], text))
                    continue
                out.append(frame([0x48, hub["id"]] + rec + [num >> 8, num & 0xFF]))
                log("TX 0x48 hub%d num=%d %s" % (hub["id"], num, text))
            return out
        if cmd == 0x50:
            mode = d[1] << 8 | d[2]
            u = self.unit(d[0])
            log("RX 0x50 analog setting id=%d mode=0x%03X (%s)  [%s]" % (d[0], mode, " ".join(
                "ch%d:%s" % (k + 1, "V" if mode >> (11 - k) & 1 else "I") for k in range(12)), hexs(f)))
            if u is None or u["kind"] != 2:
                return []
            u["mode"] = mode
            log("TX 0x50 analog id=%d code=0" % d[0])
            return [frame([0x50, d[0], 0x00])]
        if cmd == 0x30:
            u = self.unit(d[0])
            mode = u.get("mode", 0) if u else 0
            words = [d[1 + 2 * k] << 8 | d[2 + 2 * k] for k in range(12)] if len(d) >= 25 else []
            log("RX 0x30 analog values id=%d %s  [%s]" % (d[0], " ".join(
                "ch%d=%d(%s %.1f%%)" % (k + 1, w, "V" if mode >> (11 - k) & 1 else "I",
                                        100.0 * w / 65535 if mode >> (11 - k) & 1 else 100.0 * (w - 13107) / 52428)
                for k, w in enumerate(words)), hexs(f)))
            return []
        if ln == 0x11 and all(0x30 <= x <= 0x39 for x in d):
            s = bytes(d).decode()
            log("RX date-time cmd=0x%02X %s-%s-%s %s:%s:%s  [%s]" % (cmd, s[0:4], s[4:6], s[6:8], s[8:10],
                                                                   s[10:12], s[12:14], hexs(f)))
            log("TX 0x5E date-time set code=0")
            return [frame([0x5E, 0x00])]
        if ln == 6:
            # SRAM read-back: CMD ID NUMh NUMl (0x50 has the same length and is handled above)
            num = d[1] << 8 | d[2]
            rec, text = self.sram.get((d[0], num), (None, ""))
            log("RX SRAM request cmd=0x%02X id=%d num=%d  [%s]" % (cmd, d[0], num, hexs(f)))
            if self.unit(d[0]) is None:
                return []
            if rec is None:
                log("TX 0xB3 hub%d num=%d not stored" % (d[0], num))
                return [frame([0xB3, d[0], num >> 8, num & 0xFF])]
            log("TX 0xB3 hub%d num=%d %s" % (d[0], num, text))
            return [frame([0xB3, d[0]] + rec + [num >> 8, num & 0xFF])]
        log("RX cmd=0x%02X len=%d (LED/buzzer/other: no answer)  [%s]" % (cmd, ln, hexs(f)))
        return []


def main():
    global LOG
    ap = argparse.ArgumentParser(description="PIC board / hub units stand-in on a pty")
    ap.add_argument("--link", required=True, help="symlink to create to the pty (e.g. RUNDIR/COM5)")
    ap.add_argument("--log", default=os.environ.get("DEVICE_LOG", "device.log"))
    ap.add_argument("--hubs", default="5,3", help="fitted probes per hub, e.g. 5,3")
    ap.add_argument("--analog", type=int, default=1, help="number of analog-output units")
    ap.add_argument("--fault", default="2:3:1", help="HUB:CH:K: that probe's V is marked error K (1 over range, "
                                                     "2 cut off, 3 hardware, 4 power drop), or none")
    a = ap.parse_args()
    LOG = open(a.log, "a")
    fault = None if a.fault == "none" else tuple(int(x) for x in a.fault.split(":"))
    dev = Device([int(x) for x in a.hubs.split(",")], a.analog, fault, a.link + ".drop")

    master, slave = os.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    if os.path.lexists(a.link):
        os.remove(a.link)
    os.symlink(os.ttyname(slave), a.link)
    log("device stand-in on %s (%s): hubs %s, analog units %d, fault %s" % (
        os.ttyname(slave), a.link, a.hubs, a.analog, a.fault))

    def stop(*_):
        if os.path.islink(a.link):
            os.remove(a.link)
        log("device stand-in stopped")
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    buf = []
    while True:
        select.select([master], [], [])
        try:
            buf += os.read(master, 4096)
        except (BlockingIOError, OSError):
            time.sleep(0.05)
            continue
        while True:
            if 0xAA not in buf:
                buf = []
                break
            buf = buf[buf.index(0xAA):]
            if 0xAB not in buf:
                break
            e = buf.index(0xAB)
            st = max(i for i in range(e) if buf[i] == 0xAA)  # a later AA restarts the frame
            raw, buf = buf[st:e], buf[e + 1:]
            f = unescape(raw)
            if not check(f):
                log("RX bad frame dropped  [%s AB]" % hexs(raw))
                continue
            for r in dev.handle(f):
                w = 0
                while w < len(r):
                    if not select.select([], [master], [], 1.0)[1]:
                        log("TX dropped: nobody reads the pty")
                        break
                    w += os.write(master, r[w:])


if __name__ == "__main__":
    main()
