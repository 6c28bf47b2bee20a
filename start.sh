#!/usr/bin/env bash
# Starts the game: the stand-in server on 127.0.0.1 with a reply file (stubs/GameServer/replies.json
# unless one is given), then the host pointed at it, and its web posts through it as their proxy.
# Commands are read from standard input.
# Usage: ./start.sh [reply file] [data folder]
set -euo pipefail
cd "$(dirname "$0")"
replies="${1:-stubs/GameServer/replies.json}"
data="${2:-persistentData}"
port=40571

dotnet build host/Host.csproj -nologo -v q >/dev/null
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >/dev/null

dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$port" --replies "$replies" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1

CREATURES_LOGIN_SERVER="127.0.0.1:$port" http_proxy="http://127.0.0.1:$port" dotnet host/bin/Debug/net10.0/Host.dll "$data"
