#!/usr/bin/env bash
# Starts the stand-in server (server.py) in the background for the program and the tests.
# Usage: stubs/start.sh DATA_FOLDER STATE_FOLDER [PORT]
# Makes the stand-in's CA in STATE_FOLDER once, adds it to Mono's trust store of this user
# (cert-sync --user), and waits until the server answers. Then point the program at it:
#   export http_proxy=http://127.0.0.1:PORT https_proxy=http://127.0.0.1:PORT
set -eu
here=$(cd "$(dirname "$0")" && pwd)
data=$1 state=$2 port=${3:-8899}
mkdir -p "$state"
if [ ! -f "$state/ca.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$state/ca.key" -out "$state/ca.pem" -days 3650 \
    -subj "/CN=Stand-in CA" -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
  openssl genrsa -out "$state/host.key" 2048 2>/dev/null
fi
cert-sync --user "$state/ca.pem" >/dev/null
python3 "$here/server.py" "$port" "$data" "$state" 2>"$state/server.log" &
echo $! >"$state/server.pid"
for _ in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
  sleep 0.2
done
echo "stand-in server did not start; see $state/server.log" >&2
exit 1
