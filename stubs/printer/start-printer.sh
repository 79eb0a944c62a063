#!/usr/bin/env bash
# Stand-in for the Brother label printer: a cups-pdf queue named "Brother QL-570" (its PDFs land in
# ~/PDF). lpadmin refuses spaces in queue names, so the queue is written into printers.conf while
# cupsd is stopped; then cupsd is started when it is not running.
set -euo pipefail
q="Brother QL-570"
if ! grep -q "<Printer $q>" /etc/cups/printers.conf 2>/dev/null; then
  if pid=$(pgrep -x cupsd); then kill $pid; while pgrep -x cupsd >/dev/null; do sleep 0.2; done; fi
  cp /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd "/etc/cups/ppd/$q.ppd"
  printf '<Printer %s>\nInfo %s\nDeviceURI cups-pdf:/\nState Idle\nAccepting Yes\n</Printer>\n' "$q" "$q" >> /etc/cups/printers.conf
fi
mkdir -p "$HOME/PDF"  # the folder cups-pdf writes to, read by the tests before the first print
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 50); do lpstat -p "$q" >/dev/null 2>&1 && break; sleep 0.2; done
