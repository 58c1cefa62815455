#!/usr/bin/env bash
# Serves the OSGI demo web pages at http://127.0.0.1:8087/BundleManager/List:
# fastcgi-mono-server4 behind nginx, both in the background. "bash web.sh stop" stops them.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .web
for pid in .web/fastcgi.pid .web/nginx.pid; do
  if [ -f $pid ]; then kill "$(cat $pid)" 2>/dev/null || true; rm -f $pid; fi
done
[ "${1:-}" = stop ] && exit 0
dotnet build -v q -nologo Happy.OSGI.Demo.Web.csproj >/dev/null
(cd site && TMPDIR="$PWD/../.web" exec fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9087 > ../.web/fastcgi.log 2>&1) &
echo $! > .web/fastcgi.pid
nginx -p "$PWD" -c nginx.conf &
for i in $(seq 50); do [ -f .web/nginx.pid ] && break; sleep 0.2; done
echo "Open http://127.0.0.1:8087/BundleManager/List"
