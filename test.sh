#!/usr/bin/env bash
# On a clean checkout: installs what is missing, builds, starts the program on a fresh database
# (start.sh), runs the tests in tests/ against it and stops all that it started.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
fi
dotnet build src/BRARETRO.csproj -nologo -v q
WEB_PORT=$((8080 + ${PORT_OFFSET:-0}))
log=$(mktemp)
FRESH=1 NO_BUILD=1 setsid ./start.sh > "$log" 2>&1 &
pid=$!
trap 'kill -- -$pid 2>/dev/null || true; wait $pid 2>/dev/null || true' EXIT
for _ in $(seq 1 600); do
  grep -q "is serving" "$log" && break
  kill -0 $pid 2>/dev/null || { cat "$log"; exit 1; }
  sleep 0.5
done
grep -q "is serving" "$log" || { cat "$log"; echo "start timed out"; exit 1; }
BRARETRO_URL=http://127.0.0.1:$WEB_PORT dotnet test tests/BRARETRO.Tests.csproj -nologo --logger "console;verbosity=normal"
