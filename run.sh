#!/usr/bin/env bash
# Builds the site, serves it with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default
# 8080) and stops both when it ends (Ctrl+C). RUN_DIR holds the nginx configuration, pids and logs.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-$((PORT + 1000))}"
RUN_DIR="${RUN_DIR:-$PWD/.run/$PORT}"
export MONO_IOMAP=all

[ "${SKIP_BUILD:-}" = 1 ] || dotnet build src/Welririx.Billing.csproj -nologo -v q
mkdir -p "$RUN_DIR/tmp"
cat > "$RUN_DIR/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN_DIR/nginx-access.log;
  client_body_temp_path $RUN_DIR/tmp/body;
  fastcgi_temp_path $RUN_DIR/tmp/fastcgi;
  proxy_temp_path $RUN_DIR/tmp/proxy;
  uwsgi_temp_path $RUN_DIR/tmp/uwsgi;
  scgi_temp_path $RUN_DIR/tmp/scgi;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location ~* \.(css|gif|png|js)\$ { }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_index Default.aspx;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF

fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN_DIR/fastcgi.log" 2>&1 &
FCGI_PID=$!
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" &
NGINX_PID=$!
trap 'kill $NGINX_PID $FCGI_PID 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
echo "Billing transactions: http://127.0.0.1:$PORT/"
wait -n $FCGI_PID $NGINX_PID
