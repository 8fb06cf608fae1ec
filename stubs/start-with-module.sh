#!/usr/bin/env bash
# Starts the module stand-in on a pseudo-terminal linked at /tmp/rf_module, then the program with
# the serial-line stand-in preloaded. Arguments go to the module stand-in (default: an E32TTL100).
set -euo pipefail
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/serial_line.so stubs/serial_line.c -ldl
dotnet build src >/dev/null
dotnet build stubs/ModuleStandIn >/dev/null
if [ $# -eq 0 ]; then set -- --model E32TTL100 --version 0x10; fi
mono stubs/ModuleStandIn/bin/Debug/net48/ModuleStandIn.exe --link /tmp/rf_module "$@" &
module=$!
trap 'kill $module 2>/dev/null' EXIT
sleep 1
echo "The module stand-in is on /tmp/rf_module: type that path into the port box and press Open."
LD_PRELOAD="$PWD/stubs/serial_line.so" mono src/bin/Debug/net48/RF_Setting.exe
