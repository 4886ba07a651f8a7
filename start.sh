#!/usr/bin/env bash
# Starts the site: Mono's FastCGI server behind nginx, both on 127.0.0.1, in the foreground.
# PORT (default 8080) is the address's port; SITE_DIR (default web/ beside this script) the site.
# The database web/App_Data/site.db is made from App_Data/schema.sql when it is missing.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${SITE_DIR:-$here/web}" && pwd)
port=${PORT:-8080}
fcgi_port=${FCGI_PORT:-$((port + 1))}
[ -f "$site/bin/Site.dll" ] || { echo "build first: dotnet build web/Site.csproj" >&2; exit 1; }
[ -f "$site/App_Data/site.db" ] || sqlite3 "$site/App_Data/site.db" < "$site/App_Data/schema.sql" > /dev/null
run=$(mktemp -d)
chmod 755 "$run"  # nginx workers (not root) keep large request bodies in $run/body
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi_port;
    }
  }
}
CONF
pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$run"; }
trap stop EXIT
trap 'exit 0' INT TERM
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi_port /printlog=False &
pids+=($!)
nginx -c "$run/nginx.conf" -g 'daemon off;' &
pids+=($!)
echo "site: http://127.0.0.1:$port/default.aspx"
wait -n
