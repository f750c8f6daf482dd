#!/usr/bin/env bash
# Builds the solution, starts the SQL Server stand-in on a free loopback port with a fresh data
# folder, points the tests' connection strings at it and runs the tests under Xvfb and Mono.
set -eu
cd "$(dirname "$0")/.."
dotnet build DB_Sync.sln -v q -nologo
out=tests/bin/Debug/net48
data=$(mktemp -d)
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/mssql/mssql_server.py "$port" "$data" > "$data/server.log" 2>&1 &
server=$!
trap 'kill $server; rm -rf "$data"' EXIT
sed -i "s/127\.0\.0\.1,[0-9A-Z_]*;/127.0.0.1,$port;/" "$out/DB_Sync.Tests.exe.config"
for i in $(seq 50); do grep -q listening "$data/server.log" && break; sleep 0.1; done
cd "$out"
MONO_IOMAP=all xvfb-run -a mono DB_Sync.Tests.exe
