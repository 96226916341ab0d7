#!/bin/bash
# Starts the program: installs what it needs, builds, and runs the host example on the 64-bit Mono,
# on this display or, without one, on an Xvfb display of its own (with a window manager, so the
# window can be closed). Argument: the map provider index (0 to 17).
cd "$(dirname "$0")/.."
bash tools/setup.sh || exit 1
bash tools/printer.sh
dotnet build host/Host.csproj -nologo -v q -clp:ErrorsOnly || exit 1
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then exec mono host/bin/Debug/net48/Host.exe "$@"; fi
export DISPLAY=:${XVFB_DISPLAY:-99}
Xvfb $DISPLAY -screen 0 1280x800x24 >/dev/null 2>&1 & xvfb=$!
sleep 1
openbox >/dev/null 2>&1 & wm=$!
echo "On Xvfb display $DISPLAY: 'DISPLAY=$DISPLAY import -window root shot.png' takes a screenshot," \
  "'DISPLAY=$DISPLAY wmctrl -c ATL' closes the window."
mono host/bin/Debug/net48/Host.exe "$@"; rc=$?
kill $wm $xvfb 2>/dev/null
exit $rc
