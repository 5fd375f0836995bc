#!/usr/bin/env bash
# Stops what start.sh [dir] [n] started: the socat pty pair and the stand-in unit.
here="$(cd "$(dirname "$0")" && pwd)"
dir="$(cd "${1:-.}" && pwd)"
n="${2:-7}"
pids="$dir/COM$n.pids"
if [ -f "$pids" ]; then
  for pid in $(tac "$pids"); do kill "$pid" 2>/dev/null && echo "stopped $pid"; done
  rm -f "$pids"
fi
rm -f "$dir/COM$n" "$dir/COM$n.unit"
