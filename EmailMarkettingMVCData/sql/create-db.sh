#!/bin/bash
# Creates the role and database "emailmarketting" if missing and, only when the database is new,
# loads schema.sql then seed.sql into it (objects owned by the role). Run as root with the
# PostgreSQL cluster running. Idempotent.
set -e
cd "$(dirname "$0")"
# psql as the postgres superuser, SQL on stdin; $1: extra psql options
sql() { (cd / && su postgres -c "psql -X -q -tA -v ON_ERROR_STOP=1 $1"); }

if [ -z "$(echo "SELECT 1 FROM pg_roles WHERE rolname = 'emailmarketting'" | sql)" ]; then
    echo "CREATE ROLE emailmarketting LOGIN PASSWORD 'emailmarketting'" | sql
fi
if [ -z "$(echo "SELECT 1 FROM pg_database WHERE datname = 'emailmarketting'" | sql)" ]; then
    echo "CREATE DATABASE emailmarketting OWNER emailmarketting ENCODING 'UTF8' TEMPLATE template0" | sql
    { echo "SET ROLE emailmarketting;"; cat schema.sql seed.sql; } | sql "-1 -d emailmarketting"
    echo "create-db: database emailmarketting created and seeded"
fi
