#!/usr/bin/env bash
# Installs what the tests need (Debian's packages), builds the solution, starts the stand-ins with a
# fresh ERP database, and runs the tests under Mono with xunit's console runner inside Xvfb.
set -e
cd "$(dirname "$0")/.."
need=""
for p in mono-complete xvfb xauth postgresql postgresql-contrib mariadb-server; do dpkg -s $p >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build WebShopSync.sln -nologo -v q
RESET=1 stubs/start.sh
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/WebShopSync.Tests/bin/Debug/net48/WebShopSync.Tests.dll "$@"
