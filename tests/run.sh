#!/bin/bash
# Builds the program, then runs it under Mono once a case, each against a new registry folder.
cd "$(dirname "$0")/.." && dotnet build -v q -nologo >/dev/null || exit 1
key='LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall/{ee171732-beb4-4576-887d-cb62727f01ca}'
passed=0 failed=0
check() { # name, expected exit code, the key's values ("-" for no key at all)
  dir=$(mktemp -d)
  if [ "$3" != - ]; then mkdir -p "$dir/$key" && echo "<values>$3</values>" > "$dir/$key/values.xml"; fi
  MONO_REGISTRY_PATH=$dir mono bin/Debug/net48/AluVersionCheck.exe; code=$?
  rm -rf "$dir"
  if [ $code = "$2" ]; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL $1: exit $code, want $2"; fi
}
version() { echo "<value name=\"DisplayVersion\" type=\"string\">$1</value>"; }
check 'version 1' 1 "$(version 1.01.5)"
check 'version 2' 2 "$(version 1.02.3)"
check 'other version' 255 "$(version 10.2)"
check 'no DisplayVersion' 255 ''
check 'no key' 255 -
echo "$passed passed, $failed failed"
[ $failed = 0 ]
