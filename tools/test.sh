#!/bin/bash
# Installs what is missing, builds everything, and runs the tests on fresh databases.
cd "$(dirname "$0")/.."
tools/setup.sh --fresh || exit 1
. work/display.env
cd work && LANG=hr_HR.UTF-8 mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    ../tests/bin/Release/net48/Wellebex.Tests.dll -verbose "$@" | tee xunit.log
rc=${PIPESTATUS[0]}
sum=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' xunit.log)
[ -n "$sum" ] || { echo "tests: the run ended without a summary"; exit 1; }
read t e f s <<< "$sum"
echo "tests: $((t-e-f-s)) passed, $((e+f)) failed, $s skipped"
exit $rc
