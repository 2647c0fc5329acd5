#!/usr/bin/env bash
# Starts and stops what dbAlign's stand-ins need on this machine: the local PostgreSQL (with the
# role dbalign, password dbalign, that the stand-ins log in with) and the TDS listener that stands
# in for SQL Server (stubs/sqlserver). Only what this script started is stopped again.
#   stubs/services.sh install   Debian packages a fresh machine lacks
#   stubs/services.sh start     PostgreSQL and the listener
#   stubs/services.sh stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
state=${TMPDIR:-/tmp}/dbalign-services
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo

case "${1:-}" in
install)
  packages="mono-complete xvfb xauth unixodbc odbc-postgresql xdg-utils postgresql"
  missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
  if [ -n "$missing" ]; then
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq --no-install-recommends $missing >/dev/null
  fi
  ;;
start)
  mkdir -p "$state"
  cluster=$(pg_lsclusters -h | head -1 | awk '{print $1, $2}')
  if pg_lsclusters -h | head -1 | grep -q down; then
    $sudo pg_ctlcluster $cluster start
    echo "$cluster" > "$state/postgresql"
  fi
  as_postgres() { if [ "$(id -u)" = 0 ]; then su postgres -c "$1"; else sudo -u postgres sh -c "$1"; fi; }
  as_postgres "psql -qtAc \"select 1 from pg_roles where rolname = 'dbalign'\"" | grep -q 1 \
    || as_postgres "psql -qc \"create role dbalign login createdb password 'dbalign'\""
  if ! [ -f "$state/listener.pid" ] || ! kill -0 "$(cat "$state/listener.pid")" 2>/dev/null; then
    dotnet build -nologo -v q "$here/sqlserver/TdsListener.csproj" -o "$state/listener" >/dev/null
    nohup dotnet "$state/listener/TdsListener.dll" > "$state/listener.log" 2>&1 &
    echo $! > "$state/listener.pid"
    for _ in $(seq 50); do grep -q 'TDS listener on' "$state/listener.log" && break; sleep 0.2; done
  fi
  ;;
stop)
  if [ -f "$state/listener.pid" ]; then kill "$(cat "$state/listener.pid")" 2>/dev/null || true; rm -f "$state/listener.pid"; fi
  if [ -f "$state/postgresql" ]; then $sudo pg_ctlcluster $(cat "$state/postgresql") stop; rm -f "$state/postgresql"; fi
  ;;
*)
  echo "usage: $0 install|start|stop" >&2; exit 2
  ;;
esac
