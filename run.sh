#!/usr/bin/env bash
# Builds FixtureLine, starts the stand-ins it talks to, and runs it with Mono; under Xvfb when no
# display is set. CONFIGURATION=Release builds a release build.
set -euo pipefail
cd "$(dirname "$0")"
# Lets the program's Windows paths with backslashes (helpfile\\FixtureLine.chm) resolve under Mono.
export MONO_IOMAP=all
# Host stand-ins: explorer.exe, xdg-open and the help viewer log what they are asked to open.
export PATH="$PWD/stubs/bin:$PATH" MONO_HELP_VIEWER="$PWD/stubs/bin/help-viewer" FIXTURELINE_HOST_LOG="$PWD/stubs/run/host.log"
configuration="${CONFIGURATION:-Debug}"
dotnet build src/TaldaFen.csproj -c "$configuration" -nologo -v q -clp:"NoSummary;ErrorsOnly"
out=$(echo src/bin/"$configuration"/net48/*/)
[ -f "$out/appsettings.json" ] || cp stubs/appsettings.json "$out/appsettings.json"
stubs/start.sh
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$out/TaldaFen.exe"
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/TaldaFen.exe"
fi
