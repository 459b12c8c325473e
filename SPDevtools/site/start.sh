#!/usr/bin/env bash
# Serves the example site: builds the web parts into bin/, sets up HealthcareDB, then runs fastcgi-mono-server4
# behind nginx on 127.0.0.1 and prints the page's address. Needs mono-fastcgi-server4 and nginx-light.
set -euo pipefail
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
site=$(cd "$(dirname "$0")" && pwd)
run=/tmp/healthcare-site
mkdir -p "$run"
dotnet publish "$site/../SPDevtools.csproj" -o "$site/bin" --nologo -v q
"$site/../setup-db.sh"
[ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe .*/socket=tcp:127.0.0.1:$FASTCGI_PORT" || true
sleep 1
setsid fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$FASTCGI_PORT > "$run/fastcgi.log" 2>&1 &
sed -e "s|@PORT@|$PORT|; s|@FASTCGI_PORT@|$FASTCGI_PORT|; s|@SITE@|$site|; s|@RUN@|$run|" "$site/nginx.conf" > "$run/nginx.conf"
nginx -c "$run/nginx.conf"
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/$FASTCGI_PORT) 2>/dev/null && break; sleep 1; done
echo "http://127.0.0.1:$PORT/Default.aspx"
