#!/bin/bash
# Starts the licence server stand-in (server.py) in the background on http://127.0.0.1:7070/request.
# It refuses every request (HTTP 403) and logs each request's size to $STATE/server.log.
# Needs python3 (standard library only). Safe to run twice; stop.sh stops it.
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT="${LICENCE_SERVER_PORT:-7070}"
if [ -w /run ]; then STATE=/run/licence-server-standin; else STATE="${TMPDIR:-/tmp}/licence-server-standin"; fi
PIDFILE="$STATE/server.pid"
mkdir -p "$STATE"

if [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null; then
    echo "licence server stand-in already running (pid $(cat "$PIDFILE")) on http://127.0.0.1:$PORT/request"
    exit 0
fi

nohup python3 -u "$HERE/server.py" "$PORT" >>"$STATE/server.log" 2>&1 </dev/null &
echo $! > "$PIDFILE"

for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    sleep 0.1
done
if ! (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
    echo "nothing answers on 127.0.0.1:$PORT; see $STATE/server.log" >&2
    exit 1
fi
echo "licence server stand-in: http://127.0.0.1:$PORT/request (always refuses), log $STATE/server.log"
