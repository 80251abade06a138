#!/usr/bin/env bash
# Stand-in COM devices: starts device.py behind socat on a fresh pseudo-terminal pair, with links
# COM<n> and com<n> in the current folder (where Mono opens the port names the program uses), or
# stops them again.
#   comdevices.sh start <n> lir530
#   comdevices.sh start <n> lir915 ascii|bcd
#   comdevices.sh stop [<n>]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
case "${1:-}" in
start)
    n=$2; shift 2
    "$0" stop "$n"
    socat PTY,link="COM$n",raw,echo=0 EXEC:"python3 $here/device.py $*" &
    echo $! > ".COM$n.pid"
    for _ in $(seq 50); do [ -e "COM$n" ] && break; sleep 0.1; done
    ln -sf "$(readlink "COM$n")" "com$n"
    ;;
stop)
    for pid in .COM${2:-*}.pid; do
        [ -e "$pid" ] || continue
        n=${pid#.COM}; n=${n%.pid}
        kill "$(cat "$pid")" 2>/dev/null || true
        rm -f "$pid" "COM$n" "com$n"
    done
    ;;
*)
    sed -n '2,7p' "$0"; exit 2
    ;;
esac
