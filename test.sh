#!/usr/bin/env bash
# Builds the monitor, the task launcher and the tests, then runs every test under Xvfb with a
# fresh profile (HOME) so that no test sees the user's settings, registry or status log.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
profile=$(mktemp -d)
set +e
HOME="$profile" xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee "$profile/results.txt"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$profile/results.txt" | tail -1)
total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
failed=$(($(echo "$summary" | sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+)/\1 + \2/')))
rm -rf "$profile"
echo "$((total - failed)) passed, $failed failed"
exit "$status"
