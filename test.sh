#!/usr/bin/env bash
# Builds the monitor, the task launcher and the tests, then runs every test under Xvfb with a
# fresh profile (HOME) so that no test sees the user's settings, registry or status log. The
# runner is started from the tests' folder, so the program's start-up folder holds the task
# launcher as it does beside the monitor; stubs/bin stands in for the Windows tools.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
profile=$(mktemp -d)
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
set +e
HOME="$profile" PATH="$PWD/stubs/bin:$PATH" xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe \
    tests/bin/Debug/net48/Tests.dll -noshadow -noappdomain -parallel none | tee "$profile/results.txt"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$profile/results.txt" | tail -1)
total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
failed=$(($(echo "$summary" | sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+)/\1 + \2/')))
rm -rf "$profile"
echo "$((total - failed)) passed, $failed failed"
exit "$status"
