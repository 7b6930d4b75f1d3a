#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb (the README's test command).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build quameVik.sln -nologo -v q -clp:NoSummary
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
export MONO_IOMAP=all
out="${BuildRoot:-./}"
status=0
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$out"bin/tests/Tests.dll -xml "$out"bin/tests/results.xml -parallel none "$@" || status=$?
python3 - "$out"bin/tests/results.xml <<'PY'
import sys, xml.etree.ElementTree as E
a = E.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors'))} failed, {a.get('skipped')} skipped")
PY
exit $status
