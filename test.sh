#!/usr/bin/env bash
# Builds the solution and runs every test; installs the Debian packages it needs first and runs the
# private MariaDB (db.sh) for the tests' length.
set -euo pipefail
cd "$(dirname "$0")"
packages=()
command -v mono >/dev/null || packages+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || packages+=(mono-fastcgi-server4)
command -v nginx >/dev/null || packages+=(nginx-light)
command -v mariadbd >/dev/null || packages+=(mariadb-server)
if [ ${#packages[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${packages[@]}" >/dev/null
fi
dotnet build Happy.slnx
trap 'bash db.sh stop' EXIT
bash db.sh start
dotnet test Happy.slnx --no-build
