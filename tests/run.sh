#!/usr/bin/env bash
# Builds everything in SignIn.sln and runs all tests under Mono; the last line is "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
export MONO_IOMAP=all
if ! dotnet build SignIn.sln -nologo -v q -clp:ErrorsOnly; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=$(mktemp)
# Forms need a display: under xvfb-run where there is none. A hanging test ends the run after 10 minutes.
xvfb=""; [ -z "$DISPLAY" ] && command -v xvfb-run >/dev/null && xvfb="xvfb-run -a -s \"-screen 0 1280x800x24\""
eval timeout 600 $xvfb mono "$runner" tests/bin/SignIn.Tests.dll -noshadow -parallel none 2>&1 | tee "$out"
line=$(grep -E 'Total: [0-9]+' "$out" | tail -n 1)
num() { n=$(echo "$line" | sed -nE "s/.*$1: ([0-9]+).*/\1/p"); echo "${n:-0}"; }
passed=$(( $(num Total) - $(num Failed) - $(num Skipped) ))
failed=$(( $(num Failed) + $(num Errors) ))
[ -n "$line" ] || failed=$((failed + 1))   # no summary: the runner did not finish
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
