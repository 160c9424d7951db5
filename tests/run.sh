#!/bin/bash
# Builds TitaGo, then runs it with mono on a registry made in a fresh temporary folder.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q src/TitaGo || exit 1
exe=$PWD/src/TitaGo/bin/Debug/net48/TitaGo.exe
B=$(mktemp -d) && trap 'rm -rf "$B"' EXIT
pass=0 fail=0 n=0
key() { mkdir -p "$1" && echo "<values><value name=\"$2\" type=\"$3\">$4</value></values>" >"$1/values.xml"; }
# run [name under Max] [item Enabled]...: TitaGo on a new registry
run() {
    H=$B/$((++n)); R=$H/.mono/registry; I=$R/LocalMachine/software/microsoft/today/items
    [ "$1" ] && key $R/CurrentUser/software/microsoft/today/max Today string "$1"
    shift; while [ "$1" ]; do key "$I/$1" Enabled int $2; shift 2; done
    out=$(HOME=$H MONO_REGISTRY_PATH=$R mono "$exe" 2>&1)
}
# check name expected item...: the items' Enabled values, then what TitaGo printed
check() {
    got=$(for k in "${@:3}"; do grep -o '>[0-9]<' "$I/$k/values.xml" | tr -d '<>\n'; done)$out
    if [ "$got" == "$2" ]; then ((pass++)); else ((fail++)); echo "FAIL $1: got '$got', wanted '$2'"; fi
}
sent='SendMessage(0x10, 0x1a, 242, 0)'

run Home 'touchflo 3d' 1 home 0 'htc sense' 1
check "TouchFLO 3D off, Max's item on" "011$sent" 'touchflo 3d' home 'htc sense'
run '' 'htc sense' 1 '"windows default"' 0
check "HTC Sense off, no Max" "01$sent" 'htc sense' '"windows default"'
run Home home 0
check "neither key" 0 home
run Gone 'touchflo 3d' 1
check "named item missing" "0$sent" 'touchflo 3d'

echo "$pass passed, $fail failed"
[ $fail == 0 ]
