#!/usr/bin/env bash
# Starts the stand-ins that the program talks to on this machine, each only when it is not already
# running; their output goes to stubs/run/*.log. See README.md, section Stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p run

is_listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

wait_for() { # port, log file, text that says it is ready
  for _ in $(seq 1 120); do
    if is_listening "$1" && { [ -z "$3" ] || grep -q "$3" "$2"; }; then return 0; fi
    sleep 0.5
  done
  echo "stand-in on port $1 did not start, see $2" >&2
  cat "$2" >&2
  return 1
}

# Cloud store (Azure Cosmos DB) on 8081.
if ! is_listening 8081; then
  [ -d cosmos/node_modules ] || (cd cosmos && npm ci --no-audit --no-fund --loglevel=error)
  nohup node cosmos/launcher.js > run/cosmos.log 2>&1 &
  wait_for 8081 run/cosmos.log "Seeded"
fi

# Dallevik web and the country service on 8090; the setup file is the stand-in in setup/.
[ web/content/FixtureLineSetup.exe -nt setup/FixtureLineSetup.cs ] || mcs -nologo -out:web/content/FixtureLineSetup.exe setup/FixtureLineSetup.cs
if ! is_listening 8090; then
  nohup /usr/bin/python3 -m http.server 8090 --bind 127.0.0.1 --directory web > run/web.log 2>&1 &
  wait_for 8090 run/web.log ""
fi

# SMTP sink on 2525: prints every message it receives into run/mail.log.
if ! is_listening 2525; then
  PYTHONPATH=mail nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c sink.Sink > run/mail.log 2>&1 &
  wait_for 2525 run/mail.log ""
fi
