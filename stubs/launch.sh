#!/usr/bin/env bash
# Plays the ERP launcher's part: starts the stand-ins, then the built WebShopSync.exe under Mono with
# the 24 arguments that Program.Main reads (connection strings point at the SQL Server stand-in).
# Uses the current DISPLAY, or Xvfb when there is none. Build first: dotnet build WebShopSync.sln
set -e
here=$(cd "$(dirname "$0")" && pwd)
"$here/start.sh" >/dev/null
con="Data Source=127.0.0.1,1433;Initial Catalog=erp;User ID=sa;Password=sa"
args=(
  "$con" erp "127.0.0.1,1433" sa sa argess_config   # [0] connection string, [1]-[4] its parts, [5] config database
  "" "" 1 "شرکت نمونه" "" ""                          # [6] tel, [7] fax, [8] company id, [9] name, [10] manager, [11] address
  1405 1405/01/01 1405/12/29                          # [12] fiscal year, [13] from date, [14] to date
  00000000-0000-0000-0000-000000000001                # [15] company Guid
  erp admin 2 "$con" "" "" 1 false                    # [16] database, [17] user, [18] password, [19] config connection, [20]-[22], [23] version
)
cd "$here/../src/bin/Debug/net48"
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then exec mono WebShopSync.exe "${args[@]}"; fi
exec xvfb-run -a mono WebShopSync.exe "${args[@]}"
