#!/usr/bin/env bash
# Builds and starts the site at http://127.0.0.1:8080/ControlPanel.htm with all that it needs:
# MariaDB (a new data folder in .run/ gets db/Admin.sql), the SQL Server stand-in of
# stubs/SqlServer, Mono's FastCGI server and nginx. Ctrl-C stops them. With a command after it
# (bash start.sh dotnet test --no-build) it runs that command instead of waiting, then stops all.
set -e
cd "$(dirname "$0")"
run=$PWD/.run
mkdir -p "$run" src/temp
dotnet build -nologo -v q
if [ ! -d "$run/db" ]; then
  mariadb-install-db --no-defaults --datadir="$run/db" --auth-root-authentication-method=normal --skip-test-db >/dev/null
  schema=1
fi
pids=
trap 'kill $pids 2>/dev/null; wait' EXIT
mariadbd --no-defaults --datadir="$run/db" --socket="$run/db.sock" --port=3307 --bind-address=127.0.0.1 --user=root \
  --lower-case-table-names=1 --sql-mode=MSSQL --log-error="$run/db.log" &
pids="$pids $!"
timeout 60 sh -c "until mariadb-admin --no-defaults -S $run/db.sock -uroot ping >/dev/null 2>&1; do sleep 0.5; done"
[ -z "$schema" ] || mariadb --no-defaults -S "$run/db.sock" -uroot < db/Admin.sql
dotnet stubs/SqlServer/bin/SqlServer.dll "Server=127.0.0.1;Port=3307;User ID=root;AllowUserVariables=true" &
pids="$pids $!"
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
pids="$pids $!"
nginx -p "$PWD/" -c nginx.conf &
pids="$pids $!"
timeout 120 sh -c "until curl -sf -o /dev/null http://127.0.0.1:8080/ControlPanel.htm; do sleep 0.5; done"
echo "The site is at http://127.0.0.1:8080/ControlPanel.htm"
if [ $# -gt 0 ]; then "$@"; else wait; fi
