#!/usr/bin/env bash
# Stand-in for the accounting program's company database: starts a MariaDB server of its own on
# this machine (data in $PASTEL_DB_DIR, default /tmp/pastel-companydb; port $PASTEL_DB_PORT, default
# 3316), creates the database `pastel` (user pastel, password pastel) from schema.sql (again when the
# file has changed), and starts the
# dialect shim (bin/PastelCompanyDb/PastelCompanyDb.exe) on $PASTEL_SHIM_PORT (default 3317), where
# ODBC connections are pointed:
#   Driver={MariaDB Unicode};Server=127.0.0.1;Port=3317;Database=pastel;Uid=pastel;Pwd=pastel
# When the shim already answers, only the schema is checked. Needs mariadb-server, unixodbc, odbc-mariadb, mono.
set -u
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
dir="${PASTEL_DB_DIR:-/tmp/pastel-companydb}"
port="${PASTEL_DB_PORT:-3316}"
shim="${PASTEL_SHIM_PORT:-3317}"
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
# The database is made again from schema.sql whenever that file has changed since it was loaded.
schema() {
  sum="$(cksum < "$here/schema.sql")"
  [ "$(cat "$dir/schema.sum" 2>/dev/null)" = "$sum" ] && return 0
  mariadb --no-defaults -S "$dir/mysqld.sock" -u root -e "DROP DATABASE IF EXISTS pastel; CREATE DATABASE pastel" &&
    mariadb --no-defaults -S "$dir/mysqld.sock" -u root pastel < "$here/schema.sql" && echo "$sum" > "$dir/schema.sum"
}
answers "$shim" && { schema; exit $?; }
mkdir -p "$dir"
if ! answers "$port"; then
  fresh=0
  if [ ! -d "$dir/data/mysql" ]; then
    mariadb-install-db --no-defaults --lower-case-table-names=1 --datadir="$dir/data" --user="$(id -un)" --auth-root-authentication-method=socket >"$dir/install.log" 2>&1 || { cat "$dir/install.log"; exit 1; }
    fresh=1
  fi
  nohup mariadbd --no-defaults --lower-case-table-names=1 --datadir="$dir/data" --port="$port" --bind-address=127.0.0.1 \
    --socket="$dir/mysqld.sock" --pid-file="$dir/mysqld.pid" --user="$(id -un)" \
    --log-error="$dir/mysqld.err" >/dev/null 2>&1 &
  for i in $(seq 1 60); do answers "$port" && break; sleep 0.5; done
  answers "$port" || { echo "MariaDB did not start; see $dir/mysqld.err"; exit 1; }
  if [ "$fresh" = 1 ]; then
    mariadb --no-defaults -S "$dir/mysqld.sock" -u root <<SQL || exit 1
CREATE DATABASE pastel;
CREATE USER 'pastel'@'%' IDENTIFIED BY 'pastel';
CREATE USER 'pastel'@'localhost' IDENTIFIED BY 'pastel';
GRANT ALL ON pastel.* TO 'pastel'@'%';
GRANT ALL ON pastel.* TO 'pastel'@'localhost';
SQL
  fi
fi
schema || exit 1
exe="$root/bin/PastelCompanyDb/PastelCompanyDb.exe"
[ -f "$exe" ] || dotnet build "$here/PastelCompanyDb.csproj" -v q -nologo >/dev/null || exit 1
nohup mono "$exe" "$shim" 127.0.0.1 "$port" >"$dir/shim.log" 2>&1 &
for i in $(seq 1 40); do answers "$shim" && exit 0; sleep 0.25; done
echo "The dialect shim did not start; see $dir/shim.log"; exit 1
