#!/bin/bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono in a virtual
# X display. HOME is a fresh folder, so Mono's registry and settings are test copies.
set -e
cd "$(dirname "$0")"
dotnet build -c Release
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
HOME="$(mktemp -d)" MONO_IOMAP=all timeout 1200 xvfb-run -a mono "$runner" bin/Release/net48/CrystalDelivery.Tests.dll -parallel none -noshadow
