#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb, with the runner beside the program
# (Application.StartupPath is then the program's folder, as when it runs).
set -eu
cd "$(dirname "$0")"
dotnet build QuateviaHad.Tests.csproj -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48"
cd bin/Debug/net48
cp "$runner"/xunit.console.exe "$runner"/xunit.console.exe.config "$runner"/xunit.runner.*.dll .
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe QuateviaHad.Tests.dll -noshadow -parallel none "$@"
