#!/usr/bin/env bash
# Starts and stops the stand-ins: the file server (stubs/ftpserver.py over Debian's pyftpdlib, serving the tree that
# stubs/maketree.py writes) and the web service (stubs/webservice.py), and writes the three ini
# files that point the launcher at them.
# usage: stubs/services.sh start RUNDIR LAUNCHERDIR [--publish-newer] [--older-only] | stop RUNDIR
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
cmd=$1 run=$2
ftp_port=${ZALVADOR_FTP_PORT:-2121}
web_port=${ZALVADOR_WEB_PORT:-8080}

wait_port() {
    for _ in $(seq 100); do
        python3 -c "import socket,sys; socket.create_connection(('127.0.0.1', $1), 1)" 2>/dev/null && return 0
        sleep 0.1
    done
    echo "stand-in on port $1 did not start" >&2; return 1
}

if [ "$cmd" = stop ]; then
    for f in "$run"/*.pid; do [ -e "$f" ] && { kill "$(cat "$f")" 2>/dev/null || true; rm -f "$f"; }; done
    exit 0
fi

launcher=$3; shift 3
for port in "$ftp_port" "$web_port"; do
    if python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null; then
        echo "port $port is in use: stop what runs there first" >&2; exit 1
    fi
done
mkdir -p "$run"
python3 "$here/maketree.py" "$run/ftp" --launcher-dir "$launcher" \
    --game-exe "$here/StandInGame/bin/Debug/net48/StandInGame.exe" "$@"
/usr/bin/python3 "$here/ftpserver.py" "$ftp_port" "$run/ftp" > "$run/ftp.log" 2>&1 &
echo $! > "$run/ftp.pid"
python3 "$here/webservice.py" --port "$web_port" --log "$run/web.log" --accounts "$run/accounts.json" > "$run/web.out" 2>&1 &
echo $! > "$run/web.pid"
echo "ftp://127.0.0.1:$ftp_port/launcher" > "$run/rl.ini"
echo "ftp://127.0.0.1:$ftp_port/game" > "$run/rg.ini"
echo "http://127.0.0.1:$web_port/" > "$run/rz.ini"
wait_port "$ftp_port"
wait_port "$web_port"
