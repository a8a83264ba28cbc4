#!/usr/bin/env bash
# Builds every project of Suite.sln, then runs every test assembly under Mono (windows under Xvfb)
# and prints the totals as one line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Suite.sln -c Debug -nologo -v q || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rm -rf bin/TestResults && mkdir -p bin/TestResults
# A fresh home for each run: Mono keeps its registry and the file dialog's history there.
export HOME="$PWD/bin/TestHome"
rm -rf "$HOME" && mkdir -p "$HOME"
# One X server for every test assembly, on a display number no other server holds.
d=90; while [ -e /tmp/.X$d-lock ] || [ -e /tmp/.X11-unix/X$d ]; do d=$((d+1)); done
Xvfb :$d -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
for i in $(seq 100); do [ -e /tmp/.X11-unix/X$d ] && break; sleep 0.1; done
export DISPLAY=:$d
status=0
for dll in bin/*.Tests/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  mono "$runner" "$dll" -noshadow -xml "bin/TestResults/$name.xml" || status=1
done
kill $xvfb
python3 - bin/*.Tests/*.Tests.dll <<'PY'
import glob, os, sys, xml.etree.ElementTree as ET
passed = failed = skipped = 0
# A test assembly whose run ended without results (the process died) counts as one failure.
failed += sum(1 for d in sys.argv[1:] if not os.path.exists("bin/TestResults/%s.xml" % os.path.basename(d)[:-4]))
for f in glob.glob("bin/TestResults/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0) or 0)
        skipped += int(a.get("skipped", 0))
print(f"{passed} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
PY
exit $status
