#!/bin/bash
# The start: builds and starts the game server stand-in, waits until it listens, runs the game for the frames
# given (none: until stopped), then stops the server.  ./start.sh 300
cd "$(dirname "$0")"
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >/dev/null && dotnet build example/Example.csproj -nologo -v q >/dev/null || exit 1
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/7450) 2>/dev/null; do sleep 0.2; done
dotnet example/bin/Debug/net10.0/Example.dll "$@"
