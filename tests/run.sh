#!/usr/bin/env bash
# Builds both programs and the tests, starts the stand-ins, and runs every test under Xvfb with Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/services.sh
dotnet build FastClearHistory.csproj -nologo -v q
dotnet build FastClearQueue.csproj -nologo -v q
dotnet build tests/FastClearHistory.Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/tests/FastClearHistory.Tests.dll -parallel none | tee bin/tests/result.txt
rc=${PIPESTATUS[0]}
set -e
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' bin/tests/result.txt | tail -1 |
  awk -F'[:,] *' '{print $2-$6 " passed, " $6 " failed"}'
exit $rc
