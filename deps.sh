#!/usr/bin/env bash
# Installs the Debian packages the build, the tests and the program need, when they are missing.
set -euo pipefail
need=()
for p in mono-devel libgdiplus xvfb xauth fonts-dejavu-core libsqlite3-0 python3 python3-aiosmtpd gcc libc6-dev cups cups-client printer-driver-cups-pdf fonts-liberation2 poppler-utils; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || need+=("$p")
done
if [ "${#need[@]}" -gt 0 ]; then
  echo "Installing: ${need[*]}"
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends "${need[@]}" >/dev/null
fi
