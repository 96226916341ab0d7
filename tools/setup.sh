#!/bin/bash
# Installs what the build, the tests and the start need on a Debian machine:
# Debian's 64-bit Mono (with Windows Forms and libgdiplus), Xvfb, and a 32-bit Mono
# extracted beside it into tools/mono32 (002_ATL and 003_IxleRia hold 4-byte links).
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
need=""
command -v mono >/dev/null || need=1
command -v xvfb-run >/dev/null || need=1
dpkg -s libgdiplus >/dev/null 2>&1 || need=1
dpkg -s printer-driver-cups-pdf openbox wmctrl >/dev/null 2>&1 || need=1
dpkg --print-foreign-architectures | grep -q i386 || need=1
dpkg -s libc6:i386 >/dev/null 2>&1 || need=1
if [ -n "$need" ]; then
  dpkg --add-architecture i386
  apt-get update -qq
  apt-get install -y -qq mono-runtime mono-devel libmono-system-windows-forms4.0-cil \
    libgdiplus xvfb xauth x11-apps imagemagick openbox wmctrl cups printer-driver-cups-pdf \
    libc6:i386 libgcc-s1:i386 zlib1g:i386 libgssapi-krb5-2:i386 >/dev/null
fi
M32="$PWD/mono32"
if [ ! -x "$M32/usr/bin/mono-sgen" ]; then
  rm -rf "$M32" dl && mkdir -p "$M32" dl
  (cd dl && apt-get download -qq mono-runtime-sgen:i386 mono-runtime-common:i386 libgdiplus:i386)
  for d in dl/*.deb; do dpkg -x "$d" "$M32"; done
  rm -rf dl
  # The libraries that the 32-bit libgdiplus links against.
  apt-get install -y -qq $(apt-cache depends libgdiplus:i386 | awk '/Depends:/{print $2}' | grep ':i386$' || true) >/dev/null || true
fi
sed "s|\$mono_libdir|$M32/usr/lib|g" /etc/mono/config > "$M32/config"
