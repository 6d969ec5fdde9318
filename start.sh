#!/bin/bash
# Builds, creates the database from src/UID02133A.sql when it is missing, and serves
# http://127.0.0.1:$PORT/UID02133A.aspx through fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
ROOT=$PWD
dotnet build src/Ixlelin.csproj -nologo -v q
[ -f src/IXLELIN.db ] || sqlite3 src/IXLELIN.db < src/UID02133A.sql
mkdir -p run
cat > run/nginx.conf <<CONF
pid $ROOT/run/nginx.pid;
error_log $ROOT/run/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $ROOT/run;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
[ -f run/nginx.pid ] && nginx -c "$ROOT/run/nginx.conf" -s stop 2>/dev/null || true
nginx -c "$ROOT/run/nginx.conf"
cd src
exec fastcgi-mono-server4 --applications=/:"$ROOT/src" --socket=tcp:127.0.0.1:9000
