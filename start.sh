#!/usr/bin/env bash
# The start: the game server's stand-in on 127.0.0.1, then the example with the given view and frames.
set -e
cd "$(dirname "$0")"
dotnet build Program.sln -v q -nologo
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll & server=$!
trap 'kill $server' EXIT
sleep 1
dotnet example/bin/Debug/net10.0/example.dll "$@"
