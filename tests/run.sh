#!/usr/bin/env bash
# Builds the solution and runs the tests under Xvfb and Mono, with the consultation server
# stand-in listening on 127.0.0.1:8090, where NortaLix/App.config points.
set -eu
cd "$(dirname "$0")/.."
python3 stubs/consultation_server.py 8090 &
server=$!
trap 'kill $server' EXIT
dotnet build NortaLix.slnx -nologo -v q
kill -0 $server
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
timeout 600 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/NortaLix.Tests/bin/Debug/net48/NortaLix.Tests.dll
