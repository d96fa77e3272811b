#!/bin/bash
# Builds the stand-in for the native licensing engine (elvavel_standin.c) with the machine's gcc into
# the library name that 002_App's NativeMethods loads, in the folder given as the first argument
# (default: ./out). NativeLibraryResolver picks the name by pointer size only, on every Linux CPU:
#   64-bit (x86-64, Arm64)  -> libElvavelCore64.so.2023.09   (NativeMethods.Marshall5)
#   32-bit (x86, Arm)       -> libElvavelCore.so.2023.09     (NativeMethods.Marshall2)
# The library goes next to the program's .exe: Mono then finds it by its exact DllImport name.
# CC and CFLAGS may be overridden, e.g. CC=arm-linux-gnueabihf-gcc for a 32-bit Arm build.
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
OUT="${1:-$HERE/out}"
CC="${CC:-gcc}"
mkdir -p "$OUT"
BITS="$(echo '__SIZEOF_POINTER__' | "$CC" -E -P - | tr -d '[:space:]')"
case "$BITS" in
    8) NAME=libElvavelCore64.so.2023.09 ;;
    4) NAME=libElvavelCore.so.2023.09 ;;
    *) echo "cannot tell the pointer size of $CC" >&2; exit 1 ;;
esac
"$CC" ${CFLAGS:--O2 -Wall -Wextra} -shared -fPIC -fvisibility=hidden -o "$OUT/$NAME" "$HERE/elvavel_standin.c" -lpthread
echo "$OUT/$NAME"
