#!/usr/bin/env bash
# EmailMarketting: `bash run.sh test` (set up, build, start the site, run every test, stop)
# or `bash run.sh start` (set up, build, serve http://127.0.0.1:8080/ until Ctrl-C / SIGTERM).
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
WEB=$ROOT/EmailMarketting/src/EmailMarketting/MVC/Web
RUN=$ROOT/.run
PORT=8080
FCGI_PORT=9000
PIDS=()
PG_STARTED=

install_missing() {
    local need=()
    command -v mono >/dev/null || need+=(mono-complete)
    [ -f /usr/lib/mono/4.5/System.Web.Mvc.dll ] || need+=(mono-complete)
    command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
    command -v nginx >/dev/null || need+=(nginx-light)
    command -v pg_ctlcluster >/dev/null || need+=(postgresql)
    /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null || need+=(python3-aiosmtpd)
    command -v openssl >/dev/null || need+=(openssl)
    if [ ${#need[@]} -gt 0 ]; then
        echo "== installing ${need[*]}"
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
    fi
}

start_db() {
    local ver
    ver=$(ls /etc/postgresql | sort -n | tail -1)
    if ! pg_ctlcluster "$ver" main status >/dev/null 2>&1; then
        pg_ctlcluster "$ver" main start
        PG_STARTED=$ver
    fi
    bash "$ROOT/EmailMarkettingMVCData/sql/create-db.sh"
}

build() {
    echo "== building"
    dotnet build "$ROOT/EmailMarketting.slnx" -nologo -v q -clp:ErrorsOnly
}

start_site() {
    mkdir -p "$RUN/nginx" "$WEB/FileUploads/MailData"
    sed -e "s#@RUN@#$RUN#g" -e "s#@WEB@#$WEB#g" -e "s#@PORT@#$PORT#g" -e "s#@FCGI_PORT@#$FCGI_PORT#g" \
        "$ROOT/nginx.conf" > "$RUN/nginx/nginx.conf"
    MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT \
        >"$RUN/fastcgi.log" 2>&1 &
    PIDS+=($!)
    nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx"
    echo "== waiting for the site"
    for i in $(seq 1 120); do
        if curl -s -o /dev/null -m 60 "http://127.0.0.1:$PORT/Home/LogOn"; then return 0; fi
        sleep 1
    done
    echo "the site did not start; see $RUN/fastcgi.log" >&2
    return 1
}

stop_all() {
    [ -f "$RUN/nginx/nginx.pid" ] && nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" -s stop 2>/dev/null || true
    for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null || true; done
    [ -n "$PG_STARTED" ] && pg_ctlcluster "$PG_STARTED" main stop || true
}

setup() {
    install_missing
    start_db
    build
}

case "${1:-}" in
    test)
        setup
        trap stop_all EXIT
        start_site
        echo "== testing"
        set +e
        dotnet test "$ROOT/tests/EmailMarketting.Tests.csproj" --no-build -nologo 2>&1 | tee "$RUN/test.log"
        rc=${PIPESTATUS[0]}
        sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$RUN/test.log" | tail -1
        exit $rc
        ;;
    start)
        setup
        trap stop_all EXIT
        trap 'exit 0' INT TERM
        start_site
        echo "== EmailMarketting is served at http://127.0.0.1:$PORT/  (log on: admin / admin@123; Ctrl-C stops)"
        wait
        ;;
    *)
        echo "usage: bash run.sh test | start" >&2
        exit 2
        ;;
esac
