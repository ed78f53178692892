#!/usr/bin/env bash
# Builds the site and serves it: fastcgi-mono-server4 behind nginx, on 127.0.0.1:8089.
set -e
cd "$(dirname "$0")"
dotnet build src/Program.csproj
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9089 &
trap 'kill $(jobs -p)' EXIT
echo "Serving http://127.0.0.1:8089/Default.aspx"
nginx -p "$PWD" -c nginx.conf
