#!/usr/bin/env bash
# Builds every part and runs all tests. Starts Xvfb (for the windows) when no DISPLAY is set and
# PostgreSQL (for the pgsql account tests) when it is not running yet, and makes the test role
# and database.
set -euo pipefail
cd "$(dirname "$0")"

if [ -z "${DISPLAY:-}" ]; then
  # Xvfb picks a free display itself and writes its number once it is ready; a socket left by a
  # server that was killed is no sign of one running.
  displayfile=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1280x1024x24 3>"$displayfile" >/dev/null 2>&1 &
  trap "kill $! 2>/dev/null" EXIT
  for _ in $(seq 100); do [ -s "$displayfile" ] && break; sleep 0.2; done
  export DISPLAY=":$(head -n1 "$displayfile")"
  rm -f "$displayfile"
  [ "$DISPLAY" != ":" ] || { echo "Xvfb did not start" >&2; exit 1; }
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
