#!/usr/bin/env bash
# Builds the stand-in for the control (stubs/), both assemblies, the tests and the example, then
# runs the tests under Mono with the stand-in on LD_LIBRARY_PATH.
set -eu
cd "$(dirname "$0")"
gcc -shared -fPIC -Wall -o stubs/libole32.so stubs/ole32.c
dotnet build tests/Tests.csproj
dotnet build example/Example.csproj
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
LD_LIBRARY_PATH=$PWD/stubs xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll
