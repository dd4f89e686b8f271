#!/usr/bin/env bash
# The start (README.md "Start"): the server stand-in (stubs/Server), then the app on the device stand-in
# (examples/AndroidHost, arguments passed on) with the stand-in's certificate authority trusted; the server stops with it.
set -euo pipefail
cd "$(dirname "$0")"
dir="${TMPDIR:-/tmp}"
dir="${dir%/}/stub-server"
mkdir -p "$dir"
rm -f "$dir/ca.pem" "$dir/server.log"

dotnet build stubs/Server/Server.csproj -nologo -v q -clp:ErrorsOnly >&2
server="$(dotnet msbuild stubs/Server/Server.csproj -nologo -getProperty:TargetPath)"
dotnet "$server" --trust-file "$dir/ca.pem" >"$dir/server.log" 2>&1 &
pid=$!
trap 'kill $pid 2>/dev/null || true' EXIT
for _ in $(seq 100); do
    grep -q " ready$" "$dir/server.log" 2>/dev/null && break
    kill -0 $pid 2>/dev/null || { cat "$dir/server.log" >&2; exit 1; }
    sleep 0.2
done
echo "[start] server stand-in ready (log: $dir/server.log)" >&2

SSL_CERT_FILE="$dir/ca.pem" dotnet run --project examples/AndroidHost -- "$@"
