#!/usr/bin/env bash
# Starts the game: the web stand-in (stubs/WebServer) on a local port, http_proxy pointed at it so
# the game's fixed hosts reach it, then the Player reading typed commands from standard input. The
# stand-in stops when the Player ends. PINBALL_PORT sets the port (default 8089).
set -euo pipefail
cd "$(dirname "$0")"
port="${PINBALL_PORT:-8089}"
built=$(dotnet build stubs/WebServer -nologo 2>&1) || { echo "$built" >&2; exit 1; }
dotnet stubs/WebServer/bin/Debug/net10.0/WebServer.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for try in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    kill -0 $server 2>/dev/null || { echo "the web stand-in did not start" >&2; exit 1; }
    sleep 0.2
done
http_proxy="http://127.0.0.1:$port" dotnet run --project examples/Player
