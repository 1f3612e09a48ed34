#!/usr/bin/env bash
# Builds every part and runs all tests. Starts Xvfb (for the windows) and PostgreSQL (for the
# pgsql account tests) when they are not running yet, and makes the test role and database.
set -euo pipefail
cd "$(dirname "$0")"

if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
fi
if [ ! -e "/tmp/.X11-unix/X${DISPLAY#:}" ]; then
  Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
  for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X${DISPLAY#:}" ] && break; sleep 0.2; done
fi

if ! pg_isready -h 127.0.0.1 -q; then
  pg_ctlcluster $(pg_lsclusters -h | awk '{print $1, $2; exit}') start
  for _ in $(seq 50); do pg_isready -h 127.0.0.1 -q && break; sleep 0.2; done
fi
# The role's password is the text GetDbUtility puts in place of {password}.
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE talletor LOGIN PASSWORD ''PGSQL_PASSWORD_PLACEHOLDER'''
  WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'talletor') \gexec
SELECT 'CREATE DATABASE talletor_test OWNER talletor'
  WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'talletor_test') \gexec
SQL
export TALLETOR_PGSQL="pgsql=Host=127.0.0.1;Port=5432;Username=talletor;Password={password};Database=talletor_test"

export MONO_IOMAP=all
dotnet build all.sln -v q -nologo
dotnet test tests/Tests.csproj --no-build -nologo "$@"
