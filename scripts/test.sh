#!/usr/bin/env bash
# The one test command: builds the solution in Release, starts the stand-in services, runs every
# test, stops the services, and exits with the tests' code.
set -e
cd "$(dirname "$0")/.."
dotnet build Lordaria.sln -c Release -nologo
trap 'bash scripts/services.sh stop' EXIT
bash scripts/services.sh start
. scripts/env.sh
set +e
# -m:1: the test projects run one after another against the one set of services
dotnet test Lordaria.sln -c Release --no-build -nologo -m:1
rc=$?
exit $rc
