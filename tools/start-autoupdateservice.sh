#!/usr/bin/env bash
# 启动 AutoUpdateService：在 /var/lib/AutoUpdateService/site 布置站点（两个 .asmx、Web.config、bin/ 下编译好的程序集），
# 由 fastcgi-mono-server4（MONO_IOMAP=all）运行，nginx 在 http://127.0.0.1/AutoUpdateService/ 转发给它。
# 已在运行时先停止再启动。停止：tools/stop-autoupdateservice.sh
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
part="$top/007_AutoUpdateService"
home=/var/lib/AutoUpdateService
site="$home/site"; run="$home/run"
FCGI_PORT=9052
SUDO=""; [ "$(id -u)" = 0 ] || SUDO="sudo"

bash "$top/tools/stop-autoupdateservice.sh" >/dev/null 2>&1 || true

# 1. 编译（尚未编译时）
out="$part/bin/${CONFIGURATION:-Debug}"
[ -e "$out/AutoUpdateService.dll" ] || dotnet build "$part/AutoUpdateService.csproj" -c "${CONFIGURATION:-Debug}" -nologo -v q

# 2. 布置站点与更新文件目录（Web.config 的 UpdatePath）
$SUDO mkdir -p "$home" && $SUDO chown "$(id -u):$(id -g)" "$home"
mkdir -p "$home/UpdateFiles" "$run/tmp"
rm -rf "$site" && mkdir -p "$site/bin"
cp "$part"/*.asmx "$part/Web.config" "$site/"
cp "$out"/*.dll "$site/bin/"

# 3. fastcgi-mono-server4（ASP.NET 4）
MONO_IOMAP=all nohup setsid fastcgi-mono-server4 --applications="/AutoUpdateService:$site" \
  --socket="tcp:127.0.0.1:$FCGI_PORT" --logfile="$run/fastcgi.log" --loglevels=Standard \
  >"$run/fastcgi.out" 2>&1 </dev/null &
echo $! > "$run/fastcgi.pid"

# 4. nginx：只转发 /AutoUpdateService/
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/tmp/body;
  fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy;
  uwsgi_temp_path $run/tmp/uwsgi;
  scgi_temp_path $run/tmp/scgi;
  client_max_body_size 64m;
  server {
    listen 127.0.0.1:80;
    server_name 127.0.0.1;
    location /AutoUpdateService/ {
      include /etc/nginx/fastcgi_params;
      fastcgi_split_path_info ^(.+?\.asmx)(/.*)\$;
      fastcgi_param PATH_INFO \$fastcgi_path_info;
      fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
if ! $SUDO nginx -e "$run/nginx-error.log" -c "$run/nginx.conf" >"$run/nginx.out" 2>&1; then
  cat "$run/nginx.out" >&2; bash "$top/tools/stop-autoupdateservice.sh" >/dev/null; exit 1
fi

# 5. 等待站点应答（第一次请求时编译）
for i in $(seq 1 90); do
  if curl -sf -o /dev/null "http://127.0.0.1/AutoUpdateService/ConfigServer.asmx?wsdl"; then
    echo "AutoUpdateService: http://127.0.0.1/AutoUpdateService/"; exit 0
  fi
  sleep 1
done
echo "AutoUpdateService 未能启动，见 $run/fastcgi.log 与 $run/nginx-error.log" >&2
bash "$top/tools/stop-autoupdateservice.sh" >/dev/null
exit 1
