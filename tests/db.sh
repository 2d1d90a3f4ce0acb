#!/bin/bash
# Creates the role and the test databases on the local PostgreSQL and loads each part's schema (sql/).
set -e
cd "$(dirname "$0")/.."
su_psql() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; else psql -q -v ON_ERROR_STOP=1 "$@"; fi; }
su_psql -c "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname='cysavex') THEN CREATE ROLE cysavex LOGIN SUPERUSER PASSWORD 'cysavex'; END IF; END\$\$"
crear() { # crear <base> [ficheros sql...]
  local db=$1; shift
  su_psql -c "DROP DATABASE IF EXISTS $db WITH (FORCE)" -c "CREATE DATABASE $db OWNER cysavex"
  for f in "$@"; do PGPASSWORD=cysavex psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U cysavex -d "$db" -f "$f" >/dev/null; done
}
crear cysavex_datos tests/datos.sql
crear cysavex_sharding 006_CysaVexSedeElectronicaSharding/sql/sharding.sql tests/sharding.sql
crear cysavex_sede 002_CysaVexSedeElectronica/sql/sede.sql 002_CysaVexSedeElectronica/sql/directorio.sql
crear cysavex_sede2 002_CysaVexSedeElectronica/sql/sede.sql 002_CysaVexSedeElectronica/sql/directorio.sql tests/sede2.sql
crear cysavex_log 002_CysaVexSedeElectronica/sql/logglobal.sql
crear cysavex_portafirmas 002_CysaVexSedeElectronica/sql/portafirmas.sql
crear cysavex_tsa 002_CysaVexSedeElectronica/sql/tsa.sql
