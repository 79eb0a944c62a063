#!/usr/bin/env bash
# Builds everything in the solution and runs the tests under Mono inside xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
./deps.sh
dotnet build PAT.sln -c Debug -nologo -v:q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p stubs/metrel-meter/bin && gcc -shared -fPIC -O2 -o stubs/metrel-meter/bin/ptyshim.so stubs/metrel-meter/ptyshim.c -ldl
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/metrel-meter/bin/ptyshim.so"  # lets Mono open the meter stand-in's pty
rc=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow -xml tests/bin/results.xml "$@" || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $rc
