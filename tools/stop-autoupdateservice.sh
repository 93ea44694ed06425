#!/usr/bin/env bash
# 停止 tools/start-autoupdateservice.sh 启动的 nginx 与 fastcgi-mono-server4（按其记下的进程号）
run=/var/lib/AutoUpdateService/run
SUDO=""; [ "$(id -u)" = 0 ] || SUDO="sudo"
for name in nginx fastcgi; do
  f="$run/$name.pid"
  [ -s "$f" ] || continue
  pid=$(cat "$f")
  if kill -0 "$pid" 2>/dev/null; then
    $SUDO kill "$pid"
    for i in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  fi
  rm -f "$f"
done
echo "AutoUpdateService: stopped"
