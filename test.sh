#!/usr/bin/env bash
# Builds everything in the solution and runs the tests under Mono inside xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
./deps.sh
stubs/printer/start-printer.sh  # cups-pdf queue standing in for the Brother label printer
dotnet build PAT.sln -c Release -nologo -v:q
out=tests/bin/Release/net48
# The runner sits beside PAT.exe and its Data folder, as the program finds its files beside the entry exe.
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* "$out"/
mkdir -p stubs/metrel-meter/bin && gcc -shared -fPIC -O2 -o stubs/metrel-meter/bin/ptyshim.so stubs/metrel-meter/ptyshim.c -ldl
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/metrel-meter/bin/ptyshim.so"  # lets Mono open the meter stand-in's pty
# A second try only when Mono itself died before writing any result (its X11 layer rarely crashes).
for try in 1 2; do
  rm -f tests/bin/results.xml
  timeout -s KILL 2400 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/xunit.console.exe" "$out/Tests.dll" -parallel none -noshadow -appdomains denied -xml tests/bin/results.xml "$@" &
  run=$!
  # The program's UI thread can keep Mono from exiting once the results are written: then end it
  # (timeout leads its own process group: only this run's mono is matched, xvfb-run then ends its Xvfb).
  while kill -0 $run 2>/dev/null; do
    if [ -s tests/bin/results.xml ]; then sleep 15; pkill -KILL -g $run -f "^mono .*xunit.console.exe" || true; break; fi
    sleep 1
  done
  wait $run || true
  [ -s tests/bin/results.xml ] && break
done
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
failed = int(a.get('failed')) + int(a.get('errors', 0))
print(f"{int(a.get('passed'))} passed, {failed} failed, {int(a.get('skipped'))} skipped")
sys.exit(1 if failed or int(a.get('total')) == 0 else 0)
PY
