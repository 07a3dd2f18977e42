#!/usr/bin/env bash
# Builds the plug-in, its stand-ins, the example and the tests, then runs the tests under mono.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build example/RunInspection/RunInspection.csproj -p:Platform=AnyCPU -v q
dotnet build tests/AtvisionInspection.Tests/AtvisionInspection.Tests.csproj -p:Platform=AnyCPU -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
set +e
(cd tests/AtvisionInspection.Tests/bin/Debug/net48 && mono "$runner" AtvisionInspection.Tests.dll -noshadow) | tee "$out"
rc=${PIPESTATUS[0]}
set -e
# The runner's summary as the plain closing line: "N passed, N failed".
summary=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -n 1 || true)
rm -f "$out"
if [ -n "$summary" ]; then
  read -r total errors failed skipped <<<"$(echo "$summary" | grep -Eo '[0-9]+' | tr '\n' ' ')"
  echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
fi
exit "$rc"
