#!/bin/bash
# Creates roles blg/mat and loads databases blg and mat into the local PostgreSQL (run as root); --fresh drops and recreates both.
set -euo pipefail
dir=$(cd "$(dirname "$0")" && pwd)
ver=15; [ -d /etc/postgresql/$ver ] || ver=$(ls /etc/postgresql | sort -V | tail -n 1)
pg_ctlcluster "$ver" main status >/dev/null 2>&1 || pg_ctlcluster "$ver" main start
psu() { (cd / && PGOPTIONS="-c client_min_messages=warning" runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@"); }
for _ in $(seq 30); do psu -Atc 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
for db in blg mat; do
  pw="$db<DB_PASSWORD_SUFFIX>"
  psu -c "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$db') THEN CREATE ROLE $db LOGIN; END IF; END\$\$" \
      -c "ALTER ROLE $db LOGIN PASSWORD '$pw'"
  [ "${1:-}" = --fresh ] && psu -c "DROP DATABASE IF EXISTS $db WITH (FORCE)"
  [ -n "$(psu -Atc "SELECT 1 FROM pg_database WHERE datname = '$db'")" ] && continue
  psu -c "CREATE DATABASE $db OWNER $db" -c "ALTER DATABASE $db SET search_path = dbo, public" -c "ALTER DATABASE $db SET datestyle = 'ISO, DMY'"
  PGPASSWORD="$pw" psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U "$db" -d "$db" -1 -f "$dir/$db.sql" -f "$dir/$db-data.sql" \
    || { psu -c "DROP DATABASE $db WITH (FORCE)"; exit 1; }
done
