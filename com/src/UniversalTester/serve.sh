#!/usr/bin/env bash
# Serves the UniversalTester page under Mono: fastcgi-mono-server4 behind nginx on 127.0.0.1.
# (Debian 12's xsp4 4.2 stops at start on Mono 6.8 with a TypeLoadException for
# Mono.Security.Protocol.Tls.PrivateKeySelectionCallback, so its FastCGI sibling serves the page.)
# Needs: apt-get install -y mono-fastcgi-server4 nginx-light; dotnet build UniversalTester.csproj
# Usage: serve.sh [port]   (default 8089), then http://127.0.0.1:PORT/Default.aspx
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${1:-8089}"
run="$(mktemp -d)"
mkdir -p "$run/logs"
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/logs/error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$port;
    root $here;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
EOF
fastcgi-mono-server4 /socket=tcp:127.0.0.1:$((port + 1)) /applications=/:"$here" &
fcgi=$!
nginx -p "$run" -c "$run/nginx.conf" &
web=$!
trap 'kill $fcgi $web 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' TERM INT
wait
