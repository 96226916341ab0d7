#!/bin/bash
# Starts the program: installs what it needs, builds, and runs the host example on the 64-bit Mono,
# on this display or, without one, under Xvfb. Argument: the map provider index (0 to 17).
cd "$(dirname "$0")/.."
bash tools/setup.sh || exit 1
bash tools/printer.sh
dotnet build host/Host.csproj -nologo -v q -clp:ErrorsOnly || exit 1
export MONO_IOMAP=all
run=(mono host/bin/Debug/net48/Host.exe "$@")
if [ -n "$DISPLAY" ]; then exec "${run[@]}"; fi
exec xvfb-run -a -s "-screen 0 1280x800x24" "${run[@]}"
