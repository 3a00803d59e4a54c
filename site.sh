#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:8080: Debian's mono-fastcgi-server4 (127.0.0.1:9000) behind Debian's nginx.
#   bash site.sh start   install what is missing, build, start the site and keep it running (Ctrl+C stops it)
#   bash site.sh test    install what is missing, build, start the site, run the tests, stop the site
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
src=$root/src
run=$root/.run

if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
  apt-get update
  env DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
fi

start() {
  dotnet build "$src/MeldeVel.csproj" -nologo -v q
  mkdir -p "$run"
  cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:8080;
    location / {
      root $src;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$src" /socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 &
  echo $! > "$run/mono.pid"
  nginx -c "$run/nginx.conf"
  for _ in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && { echo "site: http://127.0.0.1:8080/Login.aspx"; return; }
    sleep 1
  done
  echo "site did not start; see .run/mono.log" >&2
  return 1
}

stop() {
  nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
  kill "$(cat "$run/mono.pid")" 2>/dev/null || true
}

trap stop EXIT
case "${1:-start}" in
  start) start; wait ;;
  test) start; dotnet test "$root/tests" -nologo ;;
  *) echo "usage: bash site.sh start|test" >&2; exit 2 ;;
esac
