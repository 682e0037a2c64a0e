#!/usr/bin/env bash
# Starts the map server stand-in in the background, then the CAD host stand-in (zwcad.exe) with the
# plug-ins built so far; type commands on standard input (QUIT ends). Runs inside Xvfb when there is no display.
cd "$(dirname "$0")"
export MONO_IOMAP=all
[ -f bin/zwcad.exe ] || dotnet build ZwGis.slnx -v q -nologo
mono bin/mapserver.exe >/dev/null 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
plugins=()
for p in ZW_OSM.dll ProjectionSelector.dll ZWGeo.dll; do [ -f "bin/$p" ] && plugins+=("$p"); done
run=(mono bin/zwcad.exe "${plugins[@]}")
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}"; else "${run[@]}"; fi
