#!/usr/bin/env bash
# Builds everything and runs the tests against the stand-ins; starts Xvfb when DISPLAY is unset.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build zalvador.sln -nologo -v q
run=$PWD/run/test
rm -rf "$run"
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :91 -noreset -screen 0 1280x1024x24 > /dev/null 2>&1 & xvfb=$!
    export DISPLAY=:91
fi
trap 'bash stubs/services.sh stop "$run"; [ -z "${xvfb:-}" ] || kill $xvfb' EXIT
trap 'exit 1' INT TERM
bash stubs/services.sh start "$run" src/bin/Debug/net48
export ZALVADOR_RUN=$run
dotnet test tests/zalvador.Tests --no-build -nologo "$@" | tee "$run/test.out"
# the plain closing line: N passed, N failed
grep -oE "Failed: +[0-9]+, Passed: +[0-9]+" "$run/test.out" | awk '{f += $2; p += $4} END {print p " passed, " f " failed"}'
