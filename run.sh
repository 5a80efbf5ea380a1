#!/usr/bin/env bash
# Sets up what the report manager needs on this Debian machine, as root, then runs the tests or
# starts the program:
#   bash run.sh test                  build, and run the tests under xvfb-run
#   bash run.sh start [application]   build, and start the program (under Xvfb without $DISPLAY)
# It installs what is missing (mono-devel, xvfb, postgresql), starts PostgreSQL on localhost, and
# creates the role and the database of the connection string "ReportMenu" and the schema. It can
# run again on the same machine.
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

missing=()
command -v mono >/dev/null || missing+=(mono-devel)
command -v xvfb-run >/dev/null || missing+=(xvfb)
command -v xauth >/dev/null || missing+=(xauth)
command -v xdpyinfo >/dev/null || missing+=(x11-utils)
ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || missing+=(postgresql)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

service postgresql start >/dev/null
until pg_isready -q -h localhost; do sleep 1; done
admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
[ -n "$(admin -c "SELECT 1 FROM pg_roles WHERE rolname = 'reportmenu'")" ] ||
  admin -c "CREATE ROLE reportmenu LOGIN PASSWORD 'reportmenu'"
[ -n "$(admin -c "SELECT 1 FROM pg_database WHERE datname = 'reportmenu'")" ] ||
  admin -c "CREATE DATABASE reportmenu OWNER reportmenu"
PGPASSWORD=reportmenu PGOPTIONS='-c client_min_messages=warning' \
  psql -v ON_ERROR_STOP=1 -q -h localhost -U reportmenu -d reportmenu -f src/Business/Reporting/ReportMenu.sql

# Runs a command under xvfb-run once its display answers; -ac lets a client in whatever cookie or
# host name it brings, and Xvfb's own errors go to stderr.
xvfb() {
  xvfb-run -a -e /dev/stderr -s '-screen 0 1280x1024x24 -ac' bash -c \
    'for i in {1..30}; do xdpyinfo >/dev/null 2>&1 && break; sleep 1; done; exec "$@"' xvfb "$@"
}

case "${1:-}" in
  test)
    xvfb dotnet test tests ;;
  start)
    dotnet build -v q example
    exe=example/bin/Debug/net48/ReportManagerExample.exe
    if [ -n "${DISPLAY:-}" ]; then mono "$exe" "${@:2}"; else xvfb mono "$exe" "${@:2}"; fi ;;
  *)
    echo "usage: bash run.sh test | bash run.sh start [application]" >&2; exit 2 ;;
esac
