#!/usr/bin/env bash
# Builds the program and runs it under Mono, its registry kept in a new temporary folder.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
tmp=$(mktemp -d) passed=0 failed=0
export MONO_REGISTRY_PATH=$tmp
key=$tmp/LocalMachine/software/microsoft/windows/currentversion/uninstall/{a055d669-2d64-4205-acf1-484f8ca05040}_is1
script="$tmp/a dir/unins000"
mkdir -p "$key" "$tmp/a dir"
echo "<values><value name=\"UninstallString\" type=\"string\"> &quot;$script&quot; </value></values>" >"$key/values.xml"
printf '#!/bin/sh\ntouch "%s"\n' "$tmp/ran" >"$script" && chmod +x "$script"
check() { if [ "$1" = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)) && echo "FAIL: $2"; fi; }

timeout 60 mono bin/Debug/net48/LiteUninstaller.exe
for i in $(seq 100); do [ -e "$tmp/ran" ] && break; sleep 0.1; done
[ -e "$tmp/ran" ]; check $? "the uninstaller runs"

rm -f "$script" "$tmp/ran"
mono bin/Debug/net48/LiteUninstaller.exe & pid=$!
timeout 60 xdotool search --sync --name LITE >/dev/null; check $? "a missing uninstaller shows a message box"
[ ! -e "$tmp/ran" ]; check $? "a missing uninstaller starts nothing"
kill $pid

echo "$passed passed, $failed failed"
[ $failed = 0 ]
