#!/usr/bin/env bash
# Stand-in: loads the sample databases (sample data for this project's tests and tries, in place of the
# accounting system's SQL Server databases) into the running PostgreSQL 15 cluster. Run as root; start
# PostgreSQL first. Idempotent: creates the login role sa if missing, then drops and recreates
# SAMSYS (system.sql), SAMLTD (company-schema.sql, company-data.sql, then company-rows-*.sql in name
# order) and PLAINDB (one unrelated empty table).
set -euo pipefail
shopt -s nullglob
cd "$(dirname "$0")"

su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DO $$
BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'sa') THEN
    CREATE ROLE sa LOGIN SUPERUSER PASSWORD 'FastClear#1';
  END IF;
END
$$;
SQL

export PGPASSWORD='FastClear#1'
run() { psql -q -v ON_ERROR_STOP=1 -U sa -h 127.0.0.1 -d "$@"; }

for db in SAMSYS SAMLTD PLAINDB; do
  run postgres <<SQL
DROP DATABASE IF EXISTS "$db" WITH (FORCE);
CREATE DATABASE "$db" TEMPLATE template0 ENCODING 'UTF8' LC_COLLATE 'C' LC_CTYPE 'C';
SQL
done

run SAMSYS -f system.sql
for f in company-schema.sql company-data.sql company-rows-*.sql; do
  run SAMLTD -f "$f"
done
run PLAINDB -c 'CREATE TABLE memo (id int, note varchar(80))'
