#!/bin/sh
# Starts the SQL Server stand-in, the site under fastcgi-mono-server4 and nginx at http://localhost:8080/; Ctrl-C stops all three.
cd "$(dirname "$0")"
trap 'trap - TERM; kill 0' INT TERM
python3 stubs/sqlserver.py &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait
