#!/usr/bin/env bash
# Starts the stand-in unit (a stand-in for a device, see StandInUnit.cs) behind a linked pty pair:
# <dir>/COM<n> is the program's end, <dir>/COM<n>.unit the stand-in's. Defaults: dir = ., n = 7.
# Builds what is missing: the LD_PRELOAD shim (bin/ptyioctl.so) and the stand-in (bin/Debug/net48).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dir="$(cd "${1:-.}" && pwd)"
n="${2:-7}"
shim="$here/bin/ptyioctl.so"
exe="$here/bin/Debug/net48/StandInUnit.exe"
pids="$dir/COM$n.pids"

if [ -f "$pids" ] && kill -0 $(cat "$pids") 2>/dev/null; then
  echo "already running on $dir/COM$n (pids $(cat "$pids" | tr '\n' ' '))"; exit 0
fi
mkdir -p "$here/bin"
if [ ! -f "$shim" ] || [ "$here/ptyioctl.c" -nt "$shim" ]; then
  gcc -shared -fPIC -O2 -o "$shim" "$here/ptyioctl.c" -ldl
fi
if [ ! -f "$exe" ] || [ "$here/StandInUnit.cs" -nt "$exe" ]; then
  dotnet build "$here/StandInUnit.csproj" -nologo >"$here/bin/build.log" 2>&1 || { cat "$here/bin/build.log"; exit 1; }
fi

rm -f "$dir/COM$n" "$dir/COM$n.unit"
socat pty,raw,echo=0,ignoreeof,link="$dir/COM$n" pty,raw,echo=0,link="$dir/COM$n.unit" </dev/null >"$dir/COM$n.socat.log" 2>&1 &
socat_pid=$!
for _ in $(seq 50); do [ -e "$dir/COM$n" ] && [ -e "$dir/COM$n.unit" ] && break; sleep 0.1; done
[ -e "$dir/COM$n.unit" ] || { echo "socat made no pty pair"; kill "$socat_pid"; exit 1; }
mono "$exe" "$dir/COM$n.unit" </dev/null >"$dir/COM$n.unit.log" 2>&1 &
unit_pid=$!
printf '%s\n%s\n' "$socat_pid" "$unit_pid" >"$pids"
for _ in $(seq 100); do grep -q '^stand-in units' "$dir/COM$n.unit.log" && break; kill -0 "$unit_pid" || break; sleep 0.1; done
grep -q '^stand-in units' "$dir/COM$n.unit.log" || { cat "$dir/COM$n.unit.log"; bash "$here/stop.sh" "$dir" "$n"; exit 1; }

echo "socat pid $socat_pid: $dir/COM$n <-> $dir/COM$n.unit"
echo "stand-in pid $unit_pid: $(head -1 "$dir/COM$n.unit.log") (log $dir/COM$n.unit.log)"
echo "LD_PRELOAD=$shim"
echo "Start the program against it (TalbeNia.exe is built by TalbeNia.Controller into its output folder), port COM$n:"
echo "  cd $dir && LD_PRELOAD=$shim MONO_IOMAP=all mono <output folder>/TalbeNia.exe"
echo "Stop: bash $here/stop.sh $dir $n"
