#!/usr/bin/env bash
# Builds everything in SignIn.sln and runs all tests under Mono; the last line is "N passed, N failed".
# Each part's tests (one namespace) run in a runner process of their own, so that the static state of one part's
# tests (current user, event, containers, ports) cannot leak into another's.
cd "$(dirname "$0")/.." || exit 1
export MONO_IOMAP=all
if ! dotnet build SignIn.sln -nologo -v q -clp:ErrorsOnly; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
# Forms need a display: under xvfb-run where there is none.
xvfb=""; [ -z "$DISPLAY" ] && command -v xvfb-run >/dev/null && xvfb="xvfb-run -a -s \"-screen 0 1280x800x24\""
# Printing is a device: a private CUPS (socket, spool and logs in a temporary folder) whose one queue, the default
# printer of every runner, discards its jobs; Mono's System.Drawing.Printing prints through it (CUPS_SERVER).
if command -v cupsd >/dev/null; then
  cups=$(mktemp -d); chmod 755 "$cups"; mkdir -m 1777 "$cups/tmp"
  printf 'Listen %s/cups.sock\n<Policy default>\n<Limit All>\nOrder deny,allow\n</Limit>\n</Policy>\n' "$cups" > "$cups/cupsd.conf"
  printf '%s %s\n' ServerRoot "$cups" RequestRoot "$cups" CacheDir "$cups" StateDir "$cups" TempDir "$cups/tmp" \
    ErrorLog "$cups/log" AccessLog "$cups/log" PageLog "$cups/log" SystemGroup root FileDevice Yes > "$cups/cups-files.conf"
  cupsd -f -c "$cups/cupsd.conf" -s "$cups/cups-files.conf" & cupsd_pid=$!
  trap 'kill $cupsd_pid 2>/dev/null; wait $cupsd_pid 2>/dev/null; rm -rf "$cups"' EXIT
  export CUPS_SERVER=$cups/cups.sock
  for _ in $(seq 50); do [ -S "$CUPS_SERVER" ] && break; sleep 0.1; done
  lpadmin -p TestQueue -v file:///dev/null -E 2>/dev/null && lpadmin -d TestQueue
fi
killtree() { for c in $(pgrep -P "$1"); do killtree "$c"; done; kill "$1" 2>/dev/null; }
passed=0; failed=0
for ns in $(grep -rhoE '^namespace SignIn\.Tests\.[A-Za-z.]+' tests --include=*.cs | awk '{print $2}' | sort -u); do
  out=$(mktemp)
  # A runner that ends without a summary (seen once: the display did not start) is run once more.
  for attempt in 1 2; do
    # Mono may hang while unloading the test domain after the summary (a worker loop that never ends): the runner is
    # stopped 10 s after its summary, or after 5 minutes.
    eval timeout 300 $xvfb mono "$runner" tests/bin/SignIn.Tests.dll -noshadow -parallel none -namespace "$ns" > "$out" 2>&1 &
    pid=$!
    while kill -0 $pid 2>/dev/null; do
      if grep -qE 'Total: [0-9]+' "$out"; then
        for _ in $(seq 10); do kill -0 $pid 2>/dev/null && sleep 1; done
        kill -0 $pid 2>/dev/null && killtree $pid
        break
      fi
      sleep 1
  done
  wait $pid 2>/dev/null
  grep -qE 'Total: [0-9]+' "$out" && break
  tail -n 30 "$out"
  done
  grep -E '\[FAIL\]' -A12 "$out"
  line=$(grep -E 'Total: [0-9]+' "$out" | tail -n 1)
  num() { n=$(echo "$line" | sed -nE "s/.*$1: ([0-9]+).*/\1/p"); echo "${n:-0}"; }
  echo "$ns: ${line:-no summary (the runner did not finish)}"
  passed=$(( passed + $(num Total) - $(num Failed) - $(num Skipped) ))
  failed=$(( failed + $(num Failed) + $(num Errors) ))
  [ -n "$line" ] || failed=$((failed + 1))
  rm -f "$out"
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
