#!/usr/bin/env bash
# Builds the site and starts it: the configuration-service stand-in (stubs/ApplianceService),
# fastcgi-mono-server4 and nginx, all on 127.0.0.1. Open http://127.0.0.1:8080/index.aspx.
# Usage: ./start.sh [ALERT [BATCH1 [BATCH2 [BATCH3]]]]   (passed on to the stand-in; by default
# the alert state is 0 and the one setup batch is /bin/true)
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
web=$PWD/Pelvitia.BackupExec.ApplianceTool.Web/src

dotnet build -nologo -v q Pelvitia.BackupExec.ApplianceTool.Web/ApplianceWeb.csproj
dotnet build -nologo -v q stubs/ApplianceService/ApplianceService.csproj

[ $# -gt 0 ] || set -- 0 /bin/true
run=$(mktemp -d)
# The pipe is a socket in the temp folder: the stand-in and the site share this run's own.
export TMPDIR=$run
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
# The site rewrites its Web.config and data files: it serves a fresh copy of the web root, and
# runs in it, since some of the files it names are relative paths.
cp -r "$web" "$run/web"
web=$run/web
mono stubs/ApplianceService/bin/ApplianceService.exe Administrator 'P@ssw0rd1' "$@" &
(cd "$web" && exec fastcgi-mono-server4 /applications=/:"$web"/ /socket=tcp:127.0.0.1:"$fastcgi_port") &
sed -e "s|@RUN@|$run|g" -e "s|@PORT@|$port|g" -e "s|@WEBROOT@|$web|g" \
    -e "s|@FASTCGI_PORT@|$fastcgi_port|g" Pelvitia.BackupExec.ApplianceTool.Web/nginx/appliance.conf > "$run/nginx.conf"
echo "Serving http://127.0.0.1:$port/index.aspx (user Administrator, password P@ssw0rd1); Ctrl+C stops."
nginx -p "$run" -c "$run/nginx.conf"
