#!/usr/bin/env bash
# Starts the stand-in services and the host that plays Android's part (stubs/AndroidHost);
# stops the services when the host exits. Arguments go to the host (e.g. its data folder).
set -e
cd "$(dirname "$0")/.."
trap 'bash scripts/services.sh stop' EXIT
bash scripts/services.sh start
. scripts/env.sh
dotnet run --project stubs/AndroidHost/AndroidHost.csproj -c Release -- "$@"
