#!/usr/bin/env bash
# Builds the program, writes the sample data folder, starts the stand-in server (stubs/) and runs
# the program against it under Mono. DISPLAY must name an X display.
set -eu
cd "$(dirname "$0")"
dotnet build src -c Release -nologo -v q
state=${STUB_STATE:-$HOME/.cache/stand-in}
data=${SAMPLE_DATA:-$HOME/Sample Prices}
python3 stubs/make_data.py "$data"
if [ -f "$state/server.pid" ]; then kill "$(cat "$state/server.pid")" 2>/dev/null || true; fi
bash stubs/start.sh "$data" "$state" 8899
echo "Sample data folder: $data"
export http_proxy=http://127.0.0.1:8899 https_proxy=http://127.0.0.1:8899
MONO_IOMAP=all LANG=en_US.UTF-8 mono src/bin/Release/net48/ZalleDor.exe
