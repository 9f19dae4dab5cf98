#!/usr/bin/env bash
# Starts the stand-in servers from stubs/ and the app on this machine; open http://127.0.0.1:5000
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RenmeRel.slnx
dotnet run --no-build --project stubs/Servidor -- http://127.0.0.1:5080 &
dotnet run --no-build --project stubs/Correo -- 2525 stubs/Correo/correo &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
sleep 3
cd 002_RenmeRel/src
dotnet run --no-build -- --urls http://127.0.0.1:5000 \
  --Servidores:Ventas=http://127.0.0.1:5080 --Servidores:Boletos=http://127.0.0.1:5080 \
  --Email:Host=127.0.0.1 --Email:Port=2525
