#!/usr/bin/env bash
# Starts MariaDB if it is not running, then creates HealthcareDB, its login and its schema (idempotent).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mysqladmin ping --silent >/dev/null 2>&1 || { service mariadb start >/dev/null; sleep 1; }
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS HealthcareDB;
CREATE USER IF NOT EXISTS 'healthcare'@'%' IDENTIFIED BY 'healthcare';
GRANT ALL PRIVILEGES ON HealthcareDB.* TO 'healthcare'@'%';
SQL
mysql HealthcareDB < "$here/HealthcareDB.sql"
