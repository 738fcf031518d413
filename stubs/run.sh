#!/usr/bin/env bash
# Starts the stand-in material database and the stand-in host on a copy of the sample model, and
# runs one command of the add-in: Co2Visual, CreateKeynote or SettingsFormShow.
# Usage: stubs/run.sh COMMAND [MODEL]   (MODEL defaults to a fresh copy of stubs/Sample.json)
set -e
here=$(cd "$(dirname "$0")" && pwd)
model=${2:-/tmp/torlezo-model.json}
[ -n "$2" ] || cp "$here/Sample.json" "$model"
dotnet build "$here/../Torlezo.slnx" -v q -nologo >/dev/null
export MONO_IOMAP=all TORLEZO_API_URL=${TORLEZO_API_URL:-http://127.0.0.1:8765/}
python3 -m http.server 8765 --bind 127.0.0.1 --directory "$here/db" >/dev/null 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
sleep 1
host="mono $here/Host/bin/Debug/net48/Host.exe $here/../src/bin/Debug/net48/Torlezo.addin $1 $model"
if [ -n "$DISPLAY" ]; then $host; else xvfb-run -a $host; fi
