#!/usr/bin/env bash
# Starts or stops the stand-in services: Azurite's table service (127.0.0.1:10002) and
# stubs/Backend (HTTP 127.0.0.1:5080, tracker TCP 127.0.0.1:5081). Logs and pids in $LORDARIA_RUN.
set -e
cd "$(dirname "$0")/.."
. scripts/env.sh

stop() {
	for p in "$LORDARIA_RUN"/*.pid; do
		[ -f "$p" ] || continue
		pid=$(cat "$p")
		rm -f "$p"
		kill "$pid" 2>/dev/null || continue
		for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
	done
}

# wait_for NAME PID TEST: waits up to 120 s for TEST to pass while PID lives.
wait_for() {
	for _ in $(seq 240); do
		if eval "$3"; then return 0; fi
		kill -0 "$2" 2>/dev/null || break
		sleep 0.5
	done
	echo "$1 did not start; its log:" >&2
	cat "$LORDARIA_RUN/$1.log" >&2
	stop
	exit 1
}

start() {
	stop
	mkdir -p "$LORDARIA_RUN"
	[ -x stubs/node_modules/.bin/azurite-table ] || npm ci --prefix stubs --no-audit --no-fund
	dotnet build stubs/Backend/Backend.csproj -c Release -v q -nologo

	stubs/node_modules/.bin/azurite-table --tableHost 127.0.0.1 --tablePort 10002 --inMemoryPersistence \
		--skipApiVersionCheck --loose --disableTelemetry >"$LORDARIA_RUN/azurite.log" 2>&1 &
	echo $! >"$LORDARIA_RUN/azurite.pid"
	wait_for azurite $! "(: </dev/tcp/127.0.0.1/10002) 2>/dev/null"

	dotnet stubs/Backend/bin/Release/net10.0/Backend.dll 5080 5081 >"$LORDARIA_RUN/backend.log" 2>&1 &
	echo $! >"$LORDARIA_RUN/backend.pid"
	wait_for backend $! "grep -q '^backend ready' '$LORDARIA_RUN/backend.log'"
	echo "services up; back end log (tracker reports): $LORDARIA_RUN/backend.log"
}

case "$1" in
	start) start ;;
	stop) stop ;;
	*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
