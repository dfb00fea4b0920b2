#!/bin/bash
# Builds the CDBUtil stand-in into src/bin, starts MariaDB, loads the schema, then serves src/
# with fastcgi-mono-server4 behind nginx on 127.0.0.1:8080. Run as root.
set -e
cd "$(dirname "$0")"
root=$PWD
mkdir -p .run

dotnet build stubs -c Release -nologo -v q -p:OutDir="$root/src/bin/"

if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    setsid mysqld_safe --old-mode=NO_NULL_COLLATION_IDS >.run/mysqld.log 2>&1 </dev/null &
    until mysqladmin ping >/dev/null 2>&1; do sleep 1; done
fi
# MySql.Data 6.9.12 cannot open a connection to MariaDB 10.11 without this mode.
mysql -e "SET GLOBAL old_mode = 'NO_NULL_COLLATION_IDS'"
mysql -e "CREATE DATABASE IF NOT EXISTS pos CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'pos'@'127.0.0.1' IDENTIFIED BY 'pos';
GRANT ALL ON pos.* TO 'pos'@'127.0.0.1';"
mysql pos <src/App_Data/schema.sql

if ! { [ -s .run/mono.pid ] && kill -0 "$(cat .run/mono.pid)" 2>/dev/null; }; then
    setsid fastcgi-mono-server4 --applications=/:"$root/src" --socket=tcp:127.0.0.1:9000 >.run/mono.log 2>&1 </dev/null &
    echo $! >.run/mono.pid
fi

cat >.run/nginx.conf <<CONF
pid nginx.pid;
error_log nginx-error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        location / {
            root $root/src;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
if [ -s .run/nginx.pid ] && kill -0 "$(cat .run/nginx.pid)" 2>/dev/null; then
    nginx -p "$root/.run" -c nginx.conf -s reload
else
    nginx -p "$root/.run" -c nginx.conf
fi

# The first request compiles the pages: wait until the report answers.
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/InvoiceShowReceiptAll.aspx && break; sleep 1; done

echo "E-Journal report: http://127.0.0.1:8080/InvoiceShowReceiptAll.aspx?tranID=N&comid=N"
