#!/bin/sh
# Installs what is missing, starts the site on a fresh database, runs the tests against it and stops it.
cd "$(dirname "$0")"
set -- mono-fastcgi-server4 mono-devel nginx python3-pytest python3-requests
dpkg -s "$@" >/dev/null 2>&1 || { apt-get update && apt-get install -y "$@"; } || exit 1
rm -f src/App_Data/AllAccountInfo.db
setsid ./start.sh &
site=$!
for i in $(seq 120); do curl -sf -o /dev/null http://localhost:8080/Login_Form_EOD.aspx && break; sleep 1; done
/usr/bin/python3 -m pytest -q tests
result=$?
kill -- -$site
exit $result
