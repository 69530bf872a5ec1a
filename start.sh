#!/bin/bash
# Starts CrystalDelivery under Mono. It first does the installer's part: the data folder, the
# database made from src/CrystalDelivery.sql, and the Run key that Windows always has.
set -e
cd "$(dirname "$0")"
data="${XDG_CONFIG_HOME:-$HOME/.config}/CrystalDelivery"
mkdir -p "$data" "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
[ -f "$data/CrystalDelivery.sdf" ] || sqlite3 "$data/CrystalDelivery.sdf" < src/CrystalDelivery.sql
dotnet build src -c Release -nologo -v q > /dev/null
MONO_IOMAP=all exec mono src/bin/Release/net48/CrystalDelivery.exe
