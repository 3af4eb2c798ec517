#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb.
set -eu
cd "$(dirname "$0")"
dotnet build QuateviaHad.Tests.csproj -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd bin/Debug/net48
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" QuateviaHad.Tests.dll -noshadow -parallel none "$@"
