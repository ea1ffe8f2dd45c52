#!/usr/bin/env bash
# (Re)creates the lorlarex database and its login, and loads db/*.sql in name order.
set -euo pipefail
cd "$(dirname "$0")"
DB=${LORLAREX_DB:-lorlarex}
mysql -uroot <<SQL
DROP DATABASE IF EXISTS $DB;
CREATE DATABASE $DB CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'lorlarex'@'localhost' IDENTIFIED BY 'lorlarex';
CREATE USER IF NOT EXISTS 'lorlarex'@'127.0.0.1' IDENTIFIED BY 'lorlarex';
GRANT ALL PRIVILEGES ON $DB.* TO 'lorlarex'@'localhost';
GRANT ALL PRIVILEGES ON $DB.* TO 'lorlarex'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
for f in $(ls *.sql 2>/dev/null | sort); do
  mysql -uroot --default-character-set=utf8mb4 "$DB" < "$f"
done
