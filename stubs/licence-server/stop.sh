#!/bin/bash
# Stops the licence server stand-in started by start.sh. Safe to run twice.
set -uo pipefail
if [ -w /run ]; then STATE=/run/licence-server-standin; else STATE="${TMPDIR:-/tmp}/licence-server-standin"; fi
PIDFILE="$STATE/server.pid"
if [ -f "$PIDFILE" ]; then
    PID="$(cat "$PIDFILE")"
    if kill -0 "$PID" 2>/dev/null && grep -q server.py "/proc/$PID/cmdline" 2>/dev/null; then
        kill "$PID"
        for _ in $(seq 50); do kill -0 "$PID" 2>/dev/null || break; sleep 0.1; done
    fi
    rm -f "$PIDFILE"
fi
echo "licence server stand-in stopped"
