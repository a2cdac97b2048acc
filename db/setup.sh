#!/bin/bash
# Installs what the program and its tests need, starts MariaDB and loads the schema (run as root; safe to repeat).
set -e
cd "$(dirname "$0")"
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth mariadb-server"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
for db in oeupdtsls oeupdtsls_test; do
  mysql -e "create database if not exists $db; create user if not exists 'oeupdtsls'@'localhost' identified by 'oeupdtsls'; grant all on $db.* to 'oeupdtsls'@'localhost';"
  mysql "$db" < schema.sql
done
