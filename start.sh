#!/usr/bin/env bash
# Builds the solution, starts the stand-in game server on free 127.0.0.1 ports and runs the player against it.
# Standard input goes to the player (its commands: show, click, type, toggle, slide, wait, find, quit);
# extra arguments go to the player too (e.g. --data DIR), except --hot-update, which tells the server to offer its hot update.
# The server stops when the player ends. P16_SERVER_DATA=file.json seeds the server from that file in place of stubs/GameServer/player.json.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
ART="${P16_ARTIFACTS:-$ROOT/artifacts}"
if ! out="$(dotnet build "$ROOT/Game.slnx" --artifacts-path "$ART" -nologo -v q 2>&1)"; then
  printf '%s\n' "$out" | grep -E 'error' | sort -u >&2
  exit 1
fi
BIN="$ART/bin"
LOG="$ART/gameserver.log"   # the server's own log (unknown methods, failures)
SERVER_PID=""
SERVER_ARGS=() PLAYER_ARGS=()
for a in "$@"; do if [ "$a" = --hot-update ]; then SERVER_ARGS+=("$a"); else PLAYER_ARGS+=("$a"); fi; done
cleanup() { [ -n "$SERVER_PID" ] && kill "$SERVER_PID" 2>/dev/null; wait "$SERVER_PID" 2>/dev/null; }
trap cleanup EXIT
for try in 1 2 3 4 5; do
  HTTP_PORT="$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')"
  dotnet "$BIN/GameServer/debug/GameServer.dll" --http-port "$HTTP_PORT" --socket-port 0 ${P16_SERVER_DATA:+--data "$P16_SERVER_DATA"} ${SERVER_ARGS[@]+"${SERVER_ARGS[@]}"} </dev/null >"$LOG" 2>&1 &
  SERVER_PID=$!
  for _ in $(seq 100); do
    grep -q '^GameServer ready' "$LOG" && break
    kill -0 "$SERVER_PID" 2>/dev/null || break
    sleep 0.1
  done
  grep -q '^GameServer ready' "$LOG" && break
  kill "$SERVER_PID" 2>/dev/null || true; wait "$SERVER_PID" 2>/dev/null || true; SERVER_PID=""
done
[ -n "$SERVER_PID" ] || { echo "start.sh: the game server did not start:" >&2; cat "$LOG" >&2; exit 1; }
echo "[start] $(grep '^GameServer ready' "$LOG")"
dotnet "$BIN/Player/debug/Player.dll" --server "http://127.0.0.1:$HTTP_PORT" ${PLAYER_ARGS[@]+"${PLAYER_ARGS[@]}"}
