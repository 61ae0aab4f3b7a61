#!/usr/bin/env bash
# Starts the stand-ins this project runs against, and waits until each answers:
#  - PostgreSQL (Debian's package) holding the ERP database "erp" (SqlServer/compat.sql, SqlServer/erp.sql);
#  - the SQL Server stand-in (SqlServer/, a TDS server) on 127.0.0.1:1433, which hands statements on to it.
# RESET=1 drops and reloads the ERP database first. The stand-in's log is /tmp/sqlserver-standin.log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
pg_ctlcluster $cluster start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
pg() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*" >/dev/null; }
pg "-c \"ALTER USER postgres PASSWORD 'postgres'\""
if [ "${RESET:-0}" = 1 ]; then
  pkill -f 'SqlServer.dll' 2>/dev/null && sleep 1 || true
  pg "-c 'DROP DATABASE IF EXISTS erp'"
fi
if ! su postgres -c "psql -lqt" | cut -d'|' -f1 | grep -qw erp; then
  pg "-c 'CREATE DATABASE erp'"
  pg "-d erp" < "$here/SqlServer/compat.sql"
  pg "-d erp" < "$here/SqlServer/erp.sql"
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  dotnet build "$here/SqlServer" -c Release -o "$here/SqlServer/bin/out" -v q -nologo >/dev/null
  nohup dotnet "$here/SqlServer/bin/out/SqlServer.dll" >/tmp/sqlserver-standin.log 2>&1 &
  for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.5; done
fi
(exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null || { echo "SQL Server stand-in did not start" >&2; exit 1; }
echo "stand-ins up: PostgreSQL (erp), SQL Server stand-in on 127.0.0.1:1433"
