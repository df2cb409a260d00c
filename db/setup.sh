#!/usr/bin/env bash
# Installs Mono and MariaDB where missing, starts MariaDB and creates the database afresh.
set -e
if ! command -v mono >/dev/null || ! command -v mariadb >/dev/null; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mariadb-server
fi
service mariadb start
mariadb <<SQL
DROP DATABASE IF EXISTS pcinvoice;
CREATE DATABASE pcinvoice;
CREATE USER IF NOT EXISTS 'pcinvoice'@'localhost' IDENTIFIED BY 'pcinvoice';
GRANT ALL ON pcinvoice.* TO 'pcinvoice'@'localhost';
SQL
mariadb pcinvoice < "$(dirname "$0")/schema.sql"
