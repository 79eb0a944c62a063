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
rc=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/xunit.console.exe" "$out/Tests.dll" -parallel none -noshadow -appdomains denied -xml tests/bin/results.xml "$@" || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $rc
