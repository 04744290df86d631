#!/usr/bin/env bash
# Starts both stand-ins, writes rl.ini / rg.ini / rz.ini and starts the launcher from run/launcher.
# ./start.sh --publish-newer publishes a newer launcher on the stand-in file server first.
# ./start.sh --older-only publishes only the first version of each game.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build zalvador.sln -nologo -v q
run=$PWD/run
mkdir -p "$run/launcher"
cp -ru src/bin/Debug/net48/. "$run/launcher/"
trap 'bash stubs/services.sh stop "$run"' EXIT
trap 'exit 1' INT TERM
bash stubs/services.sh start "$run" "$run/launcher" "$@"
cp "$run"/r?.ini "$run/launcher/"
(cd "$run/launcher" && MONO_IOMAP=all mono zalvador.exe) || true
# a self-update restarts the launcher in another process: keep the stand-ins until it ends
while pgrep -f "^[^ ]*mono[^ ]* .*zalvador\.exe" > /dev/null; do sleep 1; done
