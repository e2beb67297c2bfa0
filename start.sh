#!/usr/bin/env bash
# Builds and starts JianyingHelper with the server stand-in on 127.0.0.1:8765 serving stubs/data;
# the server stops when the window closes. Without a display: xvfb-run -a ./start.sh
set -e
cd "$(dirname "$0")"
dotnet build stubs/Server/Server.csproj -nologo -v q
dotnet build src/JianyingHelper.csproj -nologo -v q
mono stubs/Server/bin/Debug/net48/StubServer.exe 8765 stubs/data &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8765) 2>/dev/null; do sleep 0.2; done
PATH="$PWD/stubs:$PATH" MONO_IOMAP=all mono src/bin/Debug/net48/JianyingHelper.exe
