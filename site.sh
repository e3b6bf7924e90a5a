#!/usr/bin/env bash
# Installs what this machine lacks, builds the site, and starts PostgreSQL (port 5433), the
# express-tracking stand-in (stubs/kuaidi100, port 8090) and the site on http://127.0.0.1:8080/
# (nginx in front of fastcgi-mono-server4 on port 9100).
#   bash site.sh        serve until stopped
#   bash site.sh test   serve on a new, empty database, run the tests, stop
set -eu
cd "$(dirname "$0")"
root=$PWD
run=/tmp/enterprise-run
pgdata=/var/lib/postgresql/enterprise-data
mkdir -p $run

missing=""
for p in postgresql nginx-light mono-fastcgi-server4 mono-mcs libmono-system-drawing4.0-cil; do
  dpkg -s $p >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
dotnet build Enterprise.csproj -nologo -v q

pgbin=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
pg_ctl() { runuser -u postgres -- $pgbin/pg_ctl -D $pgdata "$@"; }
pids=""
stop() {
  [ -z "$pids" ] || kill $pids 2>/dev/null || true
  pg_ctl -m fast stop >/dev/null 2>&1 || true
}
trap stop EXIT
trap exit INT TERM

[ -f $pgdata/PG_VERSION ] || runuser -u postgres -- $pgbin/initdb -D $pgdata -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
pg_ctl status >/dev/null || pg_ctl -o "-p 5433 -k /tmp" -l $pgdata.log -w start >/dev/null
sql() { psql -h 127.0.0.1 -p 5433 -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
[ "${1:-}" != test ] || sql -c "drop database if exists enterprise"
if [ -z "$(sql -tAc "select 1 from pg_database where datname='enterprise'")" ]; then
  sql -c "create database enterprise"
  sql -d enterprise -f App_Data/schema.sql
fi

mcs -nowarn:618 -out:$run/kuaidi100.exe stubs/kuaidi100/kuaidi100.cs
mono $run/kuaidi100.exe 8090 stubs/kuaidi100/shipments.txt & pids="$pids $!"
http_proxy=http://127.0.0.1:8090 fastcgi-mono-server4 /applications=/:$root /socket=tcp:127.0.0.1:9100 \
  >$run/mono.log 2>&1 & pids="$pids $!"
cat > $run/nginx.conf <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:8080;
    root $root;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9100;
    }
  }
}
CONF
nginx -c $run/nginx.conf & pids="$pids $!"
for i in $(seq 1 120); do
  curl -sf -o /dev/null "http://127.0.0.1:8080/err.aspx?err=ok&errurl=/" && break
  sleep 1
done
echo "site: http://127.0.0.1:8080/admin/LoveTest.aspx"
if [ "${1:-}" = test ]; then
  dotnet test tests
else
  wait
fi
