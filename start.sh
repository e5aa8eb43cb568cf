#!/usr/bin/env bash
# Starts BRARETRO on 127.0.0.1: the SQL Server stand-in, the SSB and claim API stand-ins,
# fastcgi-mono-server4 and nginx serving web/. Stays in the foreground until interrupted.
# Ports: 8080 web, 14330 SQL Server stand-in, 9000 fastcgi, 15330 SSB API stand-in, 8092 claim API stand-in; PORT_OFFSET=N moves every port by N
# (web/ is then served from a copy whose 127.0.0.1 addresses are moved too). DB: the stand-in's
# SQLite file (made from database/*.sql when it does not exist). FRESH=1 starts on a new database.
set -euo pipefail
export LC_ALL=C
cd "$(dirname "$0")"
ROOT=$PWD
export PORT_OFFSET=${PORT_OFFSET:-0}
WEB_PORT=$((8080 + PORT_OFFSET)); SQL_PORT=$((14330 + PORT_OFFSET)); FCGI_PORT=$((9000 + PORT_OFFSET)); SSB_PORT=$((15330 + PORT_OFFSET))
CLAIM_PORT=$((8092 + PORT_OFFSET))
RUN=/tmp/braretro-$WEB_PORT; DB=${DB:-$RUN/braretro.db}
mkdir -p "$RUN/nginx"
WEB=$ROOT/web
[ "${FRESH:-0}" = 1 ] && rm -f "$DB" "$DB-wal" "$DB-shm"

[ -f web/bin/BRARETRO.dll ] && [ "${NO_BUILD:-0}" = 1 ] || dotnet build src/BRARETRO.csproj -nologo -v q
dotnet build stubs/SqlServer -c Release -nologo -v q -o "$RUN/sqlserver"
dotnet build stubs/ClaimAPI -c Release -nologo -v q -o "$RUN/claimapi"

pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; }
trap stop EXIT
trap 'exit 130' INT TERM

wait_port() { for _ in $(seq 1 300); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; exit 1; }

for port in $WEB_PORT $SQL_PORT $FCGI_PORT $SSB_PORT $CLAIM_PORT; do
  for _ in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null || continue 2; sleep 0.2; done
  echo "port $port is in use" >&2; exit 1
done
dotnet "$RUN/sqlserver/SqlServer.dll" "$SQL_PORT" "$DB" database/*.sql & pids+=($!)
wait_port "$SQL_PORT"
python3 stubs/SSBApi/server.py "$SSB_PORT" & pids+=($!)
wait_port "$SSB_PORT"
dotnet "$RUN/claimapi/ClaimAPI.dll" "$CLAIM_PORT" & pids+=($!)
wait_port "$CLAIM_PORT"

if [ "$PORT_OFFSET" != 0 ]; then
  rm -rf "$RUN/web"; cp -r web "$RUN/web"; WEB=$RUN/web
  perl -pi -e 's/127\.0\.0\.1([,:])(\d+)/"127.0.0.1$1".($2+$ENV{PORT_OFFSET})/ge' "$WEB/web.config"
fi
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$WEB/" /socket=tcp:127.0.0.1:$FCGI_PORT /loglevels=Standard > "$RUN/fastcgi.log" 2>&1 & pids+=($!)
wait_port "$FCGI_PORT"

cat > "$RUN/nginx/nginx.conf" <<CONF
worker_processes 2;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_body_temp_path $RUN/nginx/body; fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy; uwsgi_temp_path $RUN/nginx/uwsgi; scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $WEB;
    location / {
      fastcgi_split_path_info ^(.+\.asmx)(/.*)\$;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO \$fastcgi_path_info;
      fastcgi_read_timeout 300;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$RUN/nginx/nginx.conf" -g 'daemon off;' & pids+=($!)
wait_port "$WEB_PORT"
echo "BRARETRO is serving http://127.0.0.1:$WEB_PORT/ (Ctrl-C stops it)"
wait -n
