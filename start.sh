#!/usr/bin/env bash
# Builds PAT.exe and starts it under Mono (inside xvfb-run when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
./deps.sh
stubs/printer/start-printer.sh
if ! dotnet build 004_PAT/PAT.csproj -c Release -nologo -v:q; then
  echo "PAT.exe does not compile yet." >&2
  exit 1
fi
mkdir -p stubs/metrel-meter/bin && gcc -shared -fPIC -O2 -o stubs/metrel-meter/bin/ptyshim.so stubs/metrel-meter/ptyshim.c -ldl
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/metrel-meter/bin/ptyshim.so"  # lets Mono open the meter stand-in's pty
cd 004_PAT/bin/Release/net48
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono PAT.exe "$@"
fi
exec mono PAT.exe "$@"
