#!/usr/bin/env bash
# Builds the site and the tests, starts the site on a new database that holds tests/data.sql,
# runs the tests and prints "N passed, N failed". Exits non-zero when a step or a test fails.
set -e
cd "$(dirname "$0")"
dotnet build src/EvmeTro.csproj -nologo -v q -clp:ErrorsOnly
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly
./start.sh stop
rm -rf .run/pg src/App_Data
./start.sh tests/data.sql
set +e
# The runner runs in the tests' own domain with the site's web.config as its config (Mono reads no
# per-domain config), so the tests reach the site's database and keys.
mkdir -p tests/bin/runner
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/*.dll tests/bin/runner/
cp src/web.config tests/bin/runner/xunit.console.exe.config
mono tests/bin/runner/xunit.console.exe tests/bin/Tests.dll -noshadow -appdomains denied | tee .run/tests.log
rc=${PIPESTATUS[0]}
set -e
total=$(grep -o 'Total: [0-9]*' .run/tests.log | awk '{s+=$2} END {print s+0}')
failed=$(grep -o 'Failed: [0-9]*' .run/tests.log | awk '{s+=$2} END {print s+0}')
errors=$(grep -o 'Errors: [0-9]*' .run/tests.log | awk '{s+=$2} END {print s+0}')
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$rc" = 0 ] && [ "$total" -gt 0 ]
