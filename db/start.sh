#!/bin/bash
# Starts this machine's MariaDB for the program (without systemd), creates its database and user,
# and loads db/schema.sql then db/seed.sql into a database that is new or empty.
# Safe to run again: an existing data folder, a running server and a filled database are kept.
# The connection it makes is the default of Brinolor.Common.UsefulCfg.DbConfig:
#   Server=127.0.0.1;Port=3306;Database=garvevik;User ID=garvevik;Password=garvevik
set -euo pipefail

here=$(cd "$(dirname "$0")" && pwd)
DATADIR=${GARVEVIK_DB_DIR:-/var/lib/garvevik-db}
DB=garvevik
DBUSER=garvevik
DBPASS=garvevik
SOCK=$DATADIR/mysqld.sock

client() { mariadb --no-defaults --protocol=socket --socket="$SOCK" -uroot "$@"; }
alive() { mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; }

# The SQL of the program names its tables in varying case (Biz_LicenseMain, biz_licensemain),
# as SQL Server allows; so table names are kept case-insensitive.
SERVER_OPTS=(--lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci)

if [ ! -d "$DATADIR/mysql" ]; then
	mkdir -p "$DATADIR"
	mariadb-install-db --no-defaults --user=root --datadir="$DATADIR" \
		--auth-root-authentication-method=socket --skip-test-db "${SERVER_OPTS[@]}" >"$DATADIR/install.log" 2>&1 \
		|| { cat "$DATADIR/install.log"; exit 1; }
fi

if ! alive; then
	setsid nohup mariadbd --no-defaults --user=root --datadir="$DATADIR" --bind-address=127.0.0.1 --port=3306 \
		--socket="$SOCK" --pid-file="$DATADIR/mysqld.pid" "${SERVER_OPTS[@]}" \
		>>"$DATADIR/mysqld.log" 2>&1 </dev/null &
	for _ in $(seq 1 60); do
		alive && break
		sleep 1
	done
	alive || { tail -n 30 "$DATADIR/mysqld.log"; echo "MariaDB did not start" >&2; exit 1; }
fi

client <<SQL
CREATE DATABASE IF NOT EXISTS $DB CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS '$DBUSER'@'%' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'%';
GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'localhost';
FLUSH PRIVILEGES;
SQL

tables=$(client -N -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = '$DB'")
if [ "$tables" = "0" ]; then
	client --default-character-set=utf8mb4 "$DB" <"$here/schema.sql"
	client --default-character-set=utf8mb4 "$DB" <"$here/seed.sql"
	# The Word (.doc, in RTF) and Excel (.xls, Excel 2003 XML) templates, stored under their file name without the extension.
	id=0
	for f in "$here"/templates/*; do
		id=$((id + 1))
		name=$(basename "${f%.*}")
		printf "INSERT INTO Sys_Template (nTemplateId, bVoid, binaryFile, sTemplateName, sType) VALUES (%d, 1, 0x%s, '%s', '%s');\n" \
			"$id" "$(od -An -v -tx1 "$f" | tr -d ' \n')" "$name" "${f##*.}"
	done | client --default-character-set=utf8mb4 "$DB"
	echo "database $DB created and loaded"
else
	echo "database $DB is ready"
fi
