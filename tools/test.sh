#!/bin/bash
# Builds the solution and runs each test project under xunit's console runner on the Mono
# its part needs: 001_ATL on the 64-bit Mono, 002_ATL and 003_IxleRia on the 32-bit one.
# Prints a last line "N passed, N failed"; exits non-zero when the build or a test fails.
cd "$(dirname "$0")/.."
ROOT="$PWD"
[ -n "$UNDER_XVFB" ] || dotnet build ATL.slnx -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
# The print preview test prints its page, and Mono prints only with a printer installed.
[ -n "$UNDER_XVFB" ] || bash tools/printer.sh
# The Windows Forms tests need a display: start one under Xvfb when there is none.
if [ -z "$DISPLAY" ] && [ -z "$UNDER_XVFB" ]; then UNDER_XVFB=1 exec xvfb-run -a "$0" "$@"; fi
passed=0; failed=0; rc=0
for proj in tests/*.Tests; do
  name=$(basename "$proj")
  dll="$proj/bin/Debug/net48/$name.dll"
  case "$name" in
    001_ATL.*) mono=(mono) ;;
    *) mono=(env MONO_CONFIG="$ROOT/tools/mono32/config" "$ROOT/tools/mono32/usr/bin/mono-sgen") ;;
  esac
  out=$("${mono[@]}" "$RUNNER" "$dll" -noshadow 2>&1); r=$?
  echo "$out" | tail -n 40
  total=$(echo "$out" | sed -n 's/.*Total: \([0-9]*\).*/\1/p' | tail -1)
  fail=$(echo "$out" | sed -n 's/.*Failed: \([0-9]*\).*/\1/p' | tail -1)
  err=$(echo "$out" | sed -n 's/.*Errors: \([0-9]*\).*/\1/p' | tail -1)
  if [ -z "$total" ]; then failed=$((failed+1)); rc=1; continue; fi
  passed=$((passed + total - fail - ${err:-0})); failed=$((failed + fail + ${err:-0}))
  [ $r -ne 0 ] && rc=1
done
echo "$passed passed, $failed failed"
exit $rc
