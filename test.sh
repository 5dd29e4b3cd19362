#!/bin/bash
# Builds WixGen, runs its two jobs on folders made in a temporary directory, reads wix.txt.
cd "$(dirname "$0")" && dotnet build src -v q --nologo || exit 1
app=$PWD/src/bin/Debug/net10.0/WixGen.dll t=$(realpath "$(mktemp -d)") pass=0 fail=0
trap 'rm -rf "$t"' EXIT
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
lines() { [ "$(wc -l < wix.txt)" = "$1" ]; }
has() { grep -qF -- "$1" wix.txt; }
mkdir -p "$t/a/sub" "$t/w" "$t/b" && touch "$t/a/plain" "$t/a/R&D \"x\".txt" "$t/b/one"
cd "$t/w" && dotnet "$app" "$t/a"
check "job 1: wix.txt not in the working directory, or also in FOLDER" '[ -f wix.txt ] && [ ! -e "$t/a/wix.txt" ]'
check "job 1: not one line per file, ids file0 and file1" 'lines 2 && has "<File Id=\"file0\" " && has "<File Id=\"file1\" "'
check "job 1: odd name not escaped" 'has "Name=\"R&amp;D &quot;x&quot;.txt\" Source=\"$t/a/R&amp;D &quot;x&quot;.txt\" />"'
cd "$t/b" && dotnet "$app"
check "job 2: no argument does not list the current folder" 'lines 1 && has "Id=\"file0\" Name=\"one\" Source=\"$t/b/one\" />"'
dotnet "$app" x y
check "job 2: two arguments do not list the current folder, or list wix.txt" 'lines 1 && has "Name=\"one\"" && ! has "wix.txt"'
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
