#!/usr/bin/env bash
# Builds the program and its tests, starts the stand-ins, and runs every test with Mono under
# Xvfb. The last line says "N passed, N failed"; the exit code is not 0 when a test failed.
set -uo pipefail
cd "$(dirname "$0")"
# Lets the program's Windows paths with backslashes (helpfile\\FixtureLine.chm) resolve under Mono.
export MONO_IOMAP=all
# Host stand-ins: explorer.exe, xdg-open and the help viewer log what they are asked to open.
export PATH="$PWD/stubs/bin:$PATH" MONO_HELP_VIEWER="$PWD/stubs/bin/help-viewer" FIXTURELINE_HOST_LOG="$PWD/stubs/run/host.log"
dotnet build tests/TaldaFen.Tests/TaldaFen.Tests.csproj -nologo -v q -clp:"NoSummary;ErrorsOnly" || exit 1
stubs/start.sh || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
tests=$(echo tests/TaldaFen.Tests/bin/Debug/net48/*/TaldaFen.Tests.dll)
mkdir -p stubs/run
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$tests" -noshadow -parallel none -verbose "$@" 2>&1 | tee stubs/run/test.log
summary=$(grep -E "Total: [0-9]+" stubs/run/test.log | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ]
