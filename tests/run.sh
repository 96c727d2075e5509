#!/usr/bin/env bash
# Builds everything in SignIn.sln and runs all tests under Mono; the last line is "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
export MONO_IOMAP=all
if ! dotnet build SignIn.sln -nologo -v q -clp:ErrorsOnly; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=$(mktemp)
mono "$runner" tests/bin/SignIn.Tests.dll -noshadow -parallel none 2>&1 | tee "$out"
line=$(grep -E 'Total: [0-9]+' "$out" | tail -n 1)
num() { echo "$line" | sed -nE "s/.*$1: ([0-9]+).*/\1/p"; }
total=$(num Total); failed=$(num Failed); errors=$(num Errors); skipped=$(num Skipped)
total=${total:-0}; failed=$(( ${failed:-0} + ${errors:-0} )); skipped=${skipped:-0}
[ -n "$line" ] || failed=$((failed + 1))
echo "$(( total - failed - skipped + ${errors:-0} )) passed, $failed failed"
[ "$failed" -eq 0 ]
