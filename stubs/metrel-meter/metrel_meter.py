#!/usr/bin/env python3
"""Stands in for a Metrel PAT meter (Omega/Beta PAT, or GT-Plus) on a serial line.

Opens a pseudo-terminal, links its device as /dev/ttyUSB<n> (first free from 90, or the path given)
so that Mono lists it as a serial port, prints that path, and answers the readers' commands
(MWH identity, MSS first record, MRE one record and the next, MEX end) with the records of the
JSON file it is given. Stops on SIGTERM or Ctrl-C and removes the link.
Usage: metrel_meter.py RECORDS.json [/dev/ttyUSBn]
"""
import json, os, re, signal, sys, tty

TEXTS = ["NameBuilding", "Location", "ApplianceNo", "NameAppliance", "NameUser",
         "DateTime", "TestCode", "RetestDate", "RepairingCode", "TextComment"]
GT_TEXTS = ["TextSite", "UniqueCode", "Appliance2No", "NameAppliace2", "TextMake", "TextModel",
            "TextSerNoAppliance"]


def frame(rec, gt):
    """One stored record: SRE, length, status, NUL-ended texts, then F/R result tokens."""
    body = chr(rec["Status"]) + ("\0" if gt and rec["Status"] else "")  # GT: status, then NUL
    body += "".join(str(rec.get(k, "")) + "\0" for k in TEXTS + (GT_TEXTS if gt else []))
    for test in rec.get("Tests", []):
        body += "F" + chr(test["F"]) + chr(test.get("S", 0))
        for i, (unit, value) in enumerate(test.get("R", []), 1):
            body += "R" + chr(i) + chr(unit) + value + "\0"
    return ("SRE\0" + chr(len(body) & 0x7F) + body).encode("ascii", "replace")


def main():
    with open(sys.argv[1], encoding="utf-8") as f:
        meter = json.load(f)
    model = meter.get("Model", "Omega")
    identity = "\0".join(["SWH", str(meter.get("Serial", "1")), "0", model, "#"]).encode("ascii")
    frames = [frame(r, "GT-Plus" in model) for r in meter["Records"]]

    master, slave = os.openpty()
    tty.setraw(slave)  # kept open, so the reader's open/close cycles never hang the line up
    link = sys.argv[2] if len(sys.argv) > 2 else next(
        p for p in ("/dev/ttyUSB%d" % n for n in range(90, 256)) if not os.path.lexists(p))
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print(link, flush=True)
    try:
        buf, nxt = b"", 0
        while True:
            buf += os.read(master, 256)
            end = 0
            for m in re.finditer(rb"M(WH|SS|RE|EX)", buf):
                cmd, end = m.group(1), m.end()
                if cmd == b"WH":
                    reply = identity
                elif cmd == b"SS":
                    reply, nxt = b"SSS\0\0", 0
                elif cmd == b"RE":
                    reply = frames[nxt] if nxt < len(frames) else b"SRE\0\0\0\0"
                    nxt += 1
                else:
                    reply = b"SEX\0\0"
                os.write(master, reply)  # one write, so the reader gets the whole reply at once
            buf = buf[end:][-2:]
    finally:
        os.unlink(link)


if __name__ == "__main__":
    main()
