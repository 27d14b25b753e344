#!/usr/bin/env bash
# Builds every part of the program and runs all NUnit tests under Mono.
# Prints "N passed, N failed" as its last line; exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")"
dotnet build PactNet.slnx -nologo -v q -clp:ErrorsOnly || { echo "build failed"; exit 1; }
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.runners/2.6.4/tools/nunit-console.exe"
xvfb_pid=
if [ -z "${DISPLAY:-}" ] && command -v Xvfb >/dev/null; then
  n=97; while [ -e /tmp/.X$n-lock ]; do n=$((n+1)); done
  Xvfb :$n -nolisten tcp >/dev/null 2>&1 & xvfb_pid=$!
  export DISPLAY=:$n
  sleep 1
fi
cd build/bin
# The test projects, and the program's own libraries that hold [Test] methods of the first commit.
tests=$(ls Tests_*.dll *.Tests.dll 2>/dev/null)
mono "$runner" $tests DalvoVel.dll PactNetShared.dll -nologo -xml=TestResult.xml
rc=$?
[ -n "$xvfb_pid" ] && kill "$xvfb_pid"
python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse('TestResult.xml').getroot()
bad = int(r.get('errors')) + int(r.get('failures'))
print(f"{int(r.get('total')) - bad - int(r.get('inconclusive', 0))} passed, {bad} failed, {int(r.get('not-run'))} skipped")
PY
exit $rc
