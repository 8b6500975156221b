#!/usr/bin/env bash
# Stand-ins for the program's hosts on this machine: starts PostgreSQL and loads the sample databases
# (stubs/db), lays out the accounting system's installation (stubs/install), and starts the SQL Server
# stand-in (stubs/SqlServer) on 127.0.0.1:1433 unless it already listens.
set -euo pipefail
cd "$(dirname "$0")/.."
pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
bash stubs/db/load.sh
bash stubs/install/install.sh
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  dotnet build stubs/SqlServer -c Release -nologo -v q
  nohup dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll > stubs/SqlServer/bin/server.log 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi
