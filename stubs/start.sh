#!/usr/bin/env bash
# Starts the stand-ins (stubs/services.sh), builds and starts the history-clearing program, or the queue
# program with the argument "queue", under Mono; under Xvfb where there is no display.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/services.sh
if [ "${1:-}" = queue ]; then project=FastClearQueue; exe=bin/queue/FastClearQueue.exe
else project=FastClearHistory; exe=bin/FastClearHistory.exe; fi
dotnet build $project.csproj -nologo -v q
# The update address points at the update feed's stand-in.
sed -i "s#<value>[^<]*updates.json</value>#<value>file://$PWD/stubs/updates.json</value>#" bin/FastClearHistory.exe.config 2>/dev/null || true
if [ -n "${DISPLAY:-}" ]; then MONO_IOMAP=all exec mono $exe; else MONO_IOMAP=all exec xvfb-run -a mono $exe; fi
