#!/usr/bin/env bash
# Installs what the project needs, builds it and runs one of its jobs:
#   bash dplite.sh test     install, build and run the tests
#   bash dplite.sh server   build and start the server on http://127.0.0.1:${PORT:-8080}/
#   bash dplite.sh wizard   build and start the deploy wizard against the Azure Resource Manager stand-in
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
pids=""  # what this script started, stopped when it ends
trap 'kill $pids 2>/dev/null || true' EXIT

install() {
    local packages="mono-complete libsqlite3-0 sqlite3 mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil xvfb"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
    fi
    dotnet build DPLite.slnx -nologo -v q
}

# An X display for the wizard: the one given in DISPLAY, else a new Xvfb.
display() {
    if [ -z "${DISPLAY:-}" ]; then
        export DISPLAY=:${XVFB_DISPLAY:-97}
        Xvfb "$DISPLAY" -screen 0 1280x800x24 >/dev/null 2>&1 &
        pids="$pids $!"
        sleep 1
    fi
}

run_tests() {
    local out="$root/tests/DPLite.Tests/bin/Debug/net48"
    display
    export PATH="$root/stubs/az:$PATH"
    rm -f "$out/results.xml"
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
        "$out/DPLite.Tests.dll" -xml "$out/results.xml" || true
    python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
failed = int(a.get("failed")) + int(a.get("errors"))
print(f"{a.get('passed')} passed, {failed} failed, {a.get('skipped')} skipped")
sys.exit(1 if failed or a.get("passed") == "0" else 0)
PY
}

# The server behind nginx and fastcgi-mono-server4, both on 127.0.0.1; the database and the
# SharePoint stand-in's folder are in DPLiteBackend/App_Data, logs in DPLiteBackend/run.
server() {
    local site="$root/DPLiteBackend" port="${PORT:-8080}" fastcgi_port="${FASTCGI_PORT:-9081}"
    local run="$site/run"
    mkdir -p "$run/tmp" "$site/App_Data/SharePoint"
    cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log $run/access.log;
    client_body_temp_path $run/tmp/body;
    fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy;
    uwsgi_temp_path $run/tmp/uwsgi;
    scgi_temp_path $run/tmp/scgi;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            root $site;
            fastcgi_pass 127.0.0.1:$fastcgi_port;
        }
    }
}
CONF
    TMPDIR="$run/tmp" fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:$fastcgi_port \
        > "$run/server.log" 2>&1 &
    pids="$pids $!"
    echo "server on http://127.0.0.1:$port/ (host log: $run/server.log)"
    nginx -c "$run/nginx.conf"
}

# The wizard, signed in through the az stand-in, against the Azure Resource Manager stand-in on
# 127.0.0.1:${ARM_PORT:-5099}, seeded from stubs/AzureResourceManager/seed.json (or ARM_SEED).
wizard() {
    local port="${ARM_PORT:-5099}" arm="$root/stubs/AzureResourceManager/bin/Debug/net48"
    display
    mono "$arm/AzureResourceManager.exe" "$port" "${ARM_SEED:-$arm/seed.json}" > "$arm/arm.log" 2>&1 &
    pids="$pids $!"
    sleep 1
    PATH="$root/stubs/az:$PATH" AZURE_RESOURCE_MANAGER_URL="http://127.0.0.1:$port/" \
        mono "$root/DeliverPointAzureDeploy/bin/Debug/net48/AzureDeploy.exe"
}

case "${1:-}" in
    test) install; run_tests ;;
    server) install; server ;;
    wizard) install; wizard ;;
    *) echo "usage: bash dplite.sh test|server|wizard" >&2; exit 2 ;;
esac
