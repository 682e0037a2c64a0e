#!/usr/bin/env bash
# Builds every assembly into bin/ and runs the xunit suite under Mono, inside Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
dotnet build ZwGis.slnx -v q -nologo
export MONO_IOMAP=all
# A fresh HOME: the file dialog's remembered folder and the logs of earlier runs stay out of the tests.
home=$(mktemp -d)
trap 'rm -rf "$home"' EXIT
export HOME=$home
run=(mono bin/xunit.console.exe bin/Tests.dll -parallel none -noshadow "$@")
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}"; else "${run[@]}"; fi
