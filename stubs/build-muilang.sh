#!/usr/bin/env bash
# Builds stubs/bin/GardavanMUILang.dll, the stand-in language DLL (not the real one), from
# GardavanMUILang.rc with Debian's mingw-w64 binutils (apt-get install -y binutils-mingw-w64-x86-64).
# windres preprocesses the .rc with the host's cpp, as the package brings no mingw gcc.
set -euo pipefail
cd "$(dirname "$0")"

mkdir -p bin obj
x86_64-w64-mingw32-windres --preprocessor=cpp -O coff -i GardavanMUILang.rc -o obj/GardavanMUILang.res.o
# A 64-bit DLL with no code: no entry point, only the .rsrc section.
x86_64-w64-mingw32-ld --dll -e 0 --subsystem windows -o bin/GardavanMUILang.dll obj/GardavanMUILang.res.o

# The DLL must hold a string table (type 6) block 7, the one for ids 96-111, and the text en-US.
x86_64-w64-mingw32-objdump -p bin/GardavanMUILang.dll | grep -q 'Entry: ID: 0x000006'
x86_64-w64-mingw32-objdump -p bin/GardavanMUILang.dll | grep -q 'Entry: ID: 0x000007'
x86_64-w64-mingw32-strings -el bin/GardavanMUILang.dll | grep -qx 'en-US'
echo "built $(pwd)/bin/GardavanMUILang.dll (string 101 = en-US)"
