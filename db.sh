#!/usr/bin/env bash
# The private MariaDB that stands in for SQL Server: 127.0.0.1:3307, data in .db/.
# "bash db.sh start" starts it (and creates the test databases from the test parts' *.sql files);
# "bash db.sh stop" stops it.
set -euo pipefail
cd "$(dirname "$0")"
D=$PWD/.db
alive() { [ -f "$D/mysqld.pid" ] && kill -0 "$(cat "$D/mysqld.pid")" 2>/dev/null; }
if [ "${1:-start}" = stop ]; then
  if alive; then kill "$(cat "$D/mysqld.pid")"; while alive; do sleep 0.2; done; fi
  exit 0
fi
if ! alive; then
  mkdir -p "$D"
  [ -d "$D/data/mysql" ] || mariadb-install-db --no-defaults --user=root --datadir="$D/data" --auth-root-authentication-method=normal >"$D/install.log" 2>&1
  mariadbd --no-defaults --user=root --datadir="$D/data" --socket="$D/mysqld.sock" --pid-file="$D/mysqld.pid" \
    --port=3307 --bind-address=127.0.0.1 --log-error="$D/error.log" \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_unicode_ci >/dev/null 2>&1 &
  for i in $(seq 100); do mariadb-admin --no-defaults -uroot -S "$D/mysqld.sock" ping >/dev/null 2>&1 && break; sleep 0.2; done
fi
for f in */*.sql; do mariadb --no-defaults -uroot -S "$D/mysqld.sock" < "$f"; done
