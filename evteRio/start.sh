#!/usr/bin/env bash
# Starts the SQL Server stand-in, Mono's ASP.NET host and nginx, all on 127.0.0.1; the site is
# http://127.0.0.1:8088/Default.aspx. Build first (see README). Ctrl-C or a TERM stops all three.
set -eu
site=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
chmod 755 "$run"  # nginx workers run as nobody under root
mkdir "$run/tmp"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
python3 "$site/../stubs/tds_server.py" 14330 "$site/../stubs/seed.sql" &
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9088 &
nginx -p "$run/" -c "$site/nginx.conf" -g "daemon off;" &
wait
