#!/usr/bin/env bash
# Builds the program and its tests, writes the sample data folder, starts the stand-in server
# (stubs/) and runs the tests against it under Mono, on the display in DISPLAY or on an Xvfb
# display of its own. The tests get a profile folder of their own under a new HOME.
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
# Restore and build before the proxy variables are set: a restore through the stand-in fails.
dotnet build tests/ZalleDor.Tests -nologo -v q
work=$(mktemp -d)
export SAMPLE_DATA=$work/data STUB_STATE=$work/stand-in
python3 stubs/make_data.py "$SAMPLE_DATA"
mkdir -p "$work/home"
HOME=$work/home bash stubs/start.sh "$SAMPLE_DATA" "$STUB_STATE" 8898
trap 'kill $(cat "$STUB_STATE/server.pid") $(cat "$work/xvfb.pid" 2>/dev/null) 2>/dev/null || true' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :98 -screen 0 1920x1080x24 >/dev/null 2>&1 &
  echo $! >"$work/xvfb.pid"
  export DISPLAY=:98
  sleep 2
fi
export http_proxy=http://127.0.0.1:8898 https_proxy=http://127.0.0.1:8898 no_proxy=localhost
export MONO_IOMAP=all LANG=en_US.UTF-8
# A message box would wait for a click that never comes: the time limit ends such a run.
HOME=$work/home timeout 1200 dotnet test tests/ZalleDor.Tests --no-build -nologo
