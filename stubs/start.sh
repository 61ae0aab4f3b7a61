#!/usr/bin/env bash
# Starts the stand-ins this project runs against, and waits until each answers:
#  - PostgreSQL (Debian's package) holding the ERP database "erp" (SqlServer/compat.sql, SqlServer/erp.sql);
#  - the SQL Server stand-in (SqlServer/, a TDS server) on 127.0.0.1:1433, which hands statements on to it;
#  - the web-shop stand-in (ShopServer/) on 127.0.0.1:8080, keeping its records in /tmp/shop-standin.json;
#  - MariaDB (Debian's package) on 127.0.0.1:3306 with the shop's intermediate database "vaset"
#    (MySql/vaset.sql), user shop, password shop.
# RESET=1 starts the stand-ins anew on an empty shop and freshly loaded ERP and intermediate databases.
# Their logs are /tmp/sqlserver-standin.log and /tmp/shop-standin.log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
pg_ctlcluster $cluster start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
pg() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*" >/dev/null; }
pg "-c \"ALTER USER postgres PASSWORD 'postgres'\""
if [ "${RESET:-0}" = 1 ]; then
  pkill -f 'SqlServer.dll|ShopServer.dll' 2>/dev/null && sleep 1 || true
  rm -f /tmp/shop-standin.json
  pg "-c 'DROP DATABASE IF EXISTS erp'"
fi
if ! su postgres -c "psql -lqt" | cut -d'|' -f1 | grep -qw erp; then
  pg "-c 'CREATE DATABASE erp'"
  pg "-d erp" < "$here/SqlServer/compat.sql"
  pg "-d erp" < "$here/SqlServer/erp.sql"
fi
service mariadb start >/dev/null 2>&1 || true
until mysqladmin ping -s >/dev/null 2>&1; do sleep 0.5; done
# MySql.Data 6.9 reads every collation's id when it connects; MariaDB lists its UCA 14 collations without one
# unless told not to.
mysql -e "SET GLOBAL old_mode = 'UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS'"
[ "${RESET:-0}" = 1 ] && mysql -e "DROP DATABASE IF EXISTS vaset"
if ! mysql -e "USE vaset" 2>/dev/null; then
  mysql -e "CREATE DATABASE vaset CHARACTER SET utf8mb4; CREATE USER IF NOT EXISTS 'shop'@'127.0.0.1' IDENTIFIED BY 'shop';
            CREATE USER IF NOT EXISTS 'shop'@'localhost' IDENTIFIED BY 'shop'; GRANT ALL ON vaset.* TO 'shop'@'127.0.0.1'; GRANT ALL ON vaset.* TO 'shop'@'localhost'"
  [ -f "$here/MySql/vaset.sql" ] && mysql vaset < "$here/MySql/vaset.sql"
fi
# start NAME PORT LOG [ENV=VALUE...]: builds and starts the stand-in in NAME/ unless its port answers.
start() {
  local name=$1 port=$2 log=$3; shift 3
  if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    dotnet build "$here/$name" -c Release -o "$here/$name/bin/out" -v q -nologo >/dev/null
    env "$@" nohup dotnet "$here/$name/bin/out/$name.dll" >"$log" 2>&1 &
    for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.5; done
  fi
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || { echo "$name stand-in did not start" >&2; exit 1; }
}
start SqlServer 1433 /tmp/sqlserver-standin.log
start ShopServer 8080 /tmp/shop-standin.log SHOP_DATA=/tmp/shop-standin.json
echo "stand-ins up: PostgreSQL (erp), SQL Server stand-in on 127.0.0.1:1433, web shop on 127.0.0.1:8080, MariaDB (vaset) on 127.0.0.1:3306"
