#!/usr/bin/env bash
# Starts the site on this machine and prints its URL:
#   PostgreSQL on 127.0.0.1:55432 (data in .run/pg, db/ loaded on the first start),
#   fastcgi-mono-server4 serving src/ on 127.0.0.1:9000, nginx on http://127.0.0.1:8080/.
# "./start.sh stop" stops all three. Build first (dotnet build src/EvmeTro.csproj; test.sh does it).
# "./start.sh rows.sql ..." also loads those SQL files when it makes the database (after db/).
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if [ "$1" = stop ]; then
    for p in nginx fastcgi; do
        if [ -f $RUN/$p.pid ]; then
            pid=$(cat $RUN/$p.pid); kill $pid 2>/dev/null || true
            for i in $(seq 1 50); do kill -0 $pid 2>/dev/null || break; sleep 0.1; done
            rm -f $RUN/$p.pid
        fi
    done
    [ -d $RUN/pg ] && as_postgres $PGBIN/pg_ctl -D $RUN/pg -m fast stop >/dev/null 2>&1 || true
    exit 0
fi

mkdir -p $RUN/nginx_tmp $RUN/pgsock
[ "$(id -u)" = 0 ] && chown postgres $RUN/pgsock
if [ ! -d $RUN/pg ]; then
    mkdir -p $RUN/pg
    [ "$(id -u)" = 0 ] && chown postgres $RUN/pg
    as_postgres $PGBIN/initdb -D $RUN/pg -A trust -U postgres >/dev/null
    NEWDB=1
fi
if ! as_postgres $PGBIN/pg_ctl -D $RUN/pg status >/dev/null 2>&1; then
    as_postgres $PGBIN/pg_ctl -D $RUN/pg -l $RUN/pg/server.log -w \
        -o "-p 55432 -k $RUN/pgsock -c listen_addresses=127.0.0.1 -c datestyle=iso,mdy" start >/dev/null
fi
PSQL="psql -h 127.0.0.1 -p 55432 -U postgres -v ON_ERROR_STOP=1 -q"
if [ -n "$NEWDB" ]; then
    $PSQL -c "create database evmetro"
    for f in db/schema.sql db/seed.sql "$@"; do $PSQL -d evmetro -f $f; done
fi

if ! { [ -f $RUN/fastcgi.pid ] && kill -0 "$(cat $RUN/fastcgi.pid)" 2>/dev/null; }; then
    MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:$ROOT/src/ /socket=tcp:127.0.0.1:9000 \
        >$RUN/fastcgi.log 2>&1 &
    echo $! > $RUN/fastcgi.pid
fi
if ! { [ -f $RUN/nginx.pid ] && kill -0 "$(cat $RUN/nginx.pid)" 2>/dev/null; }; then
    nginx -p $ROOT/ -c nginx/nginx.conf
fi
# The first request compiles the site's markup; wait for it.
for i in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/ || true)
    [ "$code" = 200 ] && break
    sleep 1
done
# Fill the search stand-in's indexes from the database (stubs/KaShang/Indexer.cs).
curl -s -o /dev/null http://127.0.0.1:8080/reindex.axd || true
echo "EvmeTro is running at http://127.0.0.1:8080/ (home page answered $code)"
