#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono (in a virtual display, as some tests make
# controls); closes with its own line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build QuanoZa.slnx -nologo -clp:ErrorsOnly || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" tests/bin/Debug/QuanoZa.Tests.dll -noappdomain -parallel none "$@" 2>&1 | tee "$log"
rc=$?
read -r total errors failed skipped < <(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" | tail -1)
rm -f "$log"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"
[ -n "$total" ] && [ "$total" -gt 0 ] && [ $rc -eq 0 ]
