#!/usr/bin/env bash
# Reads a database's tables and views with SchemaReader.ReadAll, called from Node.js through Edge.js
# under Mono. The first run installs edge-js from npm and builds its Mono part (node-gyp against the
# machine's Node.js headers, and mcs). Arguments: [connectionString] [providerName]; by default the
# test schema on the private MariaDB (bash db.sh start).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -v q -nologo Happy.Edge.DatabaseSchemaReader.csproj >/dev/null
cd edge
edge=node_modules/edge-js
if [ ! -f $edge/build/Release/MonoEmbedding.exe ]; then
  npm install --ignore-scripts --no-audit --no-fund >/dev/null
  gyp=$(dirname "$(readlink -f "$(command -v npm)")")/../node_modules/node-gyp/bin/node-gyp.js
  (cd $edge && node "$gyp" configure --release --nodedir=/usr >/dev/null && make -s -C build BUILDTYPE=Release edge_nativeclr >build/make.log 2>&1 \
    && mcs -sdk:4.5 -target:exe -out:build/Release/MonoEmbedding.exe src/mono/*.cs src/common/*.cs)
fi
LD_PRELOAD="libmono-2.0.so libmonosgen-2.0.so libstdc++.so.6" node read-schema.js "$@"
