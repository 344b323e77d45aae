#!/usr/bin/env bash
# Installs what the project needs, builds it and runs one of its jobs:
#   bash dplite.sh test     install, build and run the tests
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

install() {
    local packages="mono-complete libsqlite3-0 sqlite3"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
    fi
    dotnet build DPLite.slnx -nologo -v q
}

run_tests() {
    local out="$root/tests/DPLite.Tests/bin/Debug/net48"
    mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
        "$out/DPLite.Tests.dll" -xml "$out/results.xml" || true
    python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
failed = int(a.get("failed")) + int(a.get("errors"))
print(f"{a.get('passed')} passed, {failed} failed, {a.get('skipped')} skipped")
sys.exit(1 if failed or a.get("passed") == "0" else 0)
PY
}

case "${1:-}" in
    test) install; run_tests ;;
    *) echo "usage: bash dplite.sh test" >&2; exit 2 ;;
esac
