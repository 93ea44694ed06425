#!/usr/bin/env bash
# 安装并启动本项目运行所需的环境（可重复运行）：Debian 包、MariaDB、数据库与账户、各部分的建表脚本。
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
SUDO=""; [ "$(id -u)" = 0 ] || SUDO="sudo"

# 1. Debian 包：缺少时才安装，apt-get update 只运行一次
pkgs="mono-complete xvfb mariadb-server mono-fastcgi-server4 nginx-light fonts-wqy-microhei"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq --no-install-recommends $missing xauth >/dev/null
fi

# 2. MariaDB：127.0.0.1:3306 未运行时启动
if ! mysqladmin ping -h 127.0.0.1 -P 3306 --silent >/dev/null 2>&1; then
  $SUDO mkdir -p /run/mysqld && $SUDO chown mysql:mysql /run/mysqld
  $SUDO sh -c 'nohup mysqld_safe --bind-address=127.0.0.1 --port=3306 >/tmp/mysqld_safe.log 2>&1 &'
  for i in $(seq 1 60); do mysqladmin ping -h 127.0.0.1 -P 3306 --silent >/dev/null 2>&1 && break; sleep 1; done
fi

# 3. 数据库与本地账户（与各程序配置文件中的连接串一致）
DBUSER=selvaza; DBPASS=selvaza
$SUDO mysql -uroot <<SQL
CREATE DATABASE IF NOT EXISTS AccountManager CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS AutoUpdateService CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS \`SelvaZa.Win\` CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS \`SelvaZa.AccountManager\` CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS SelvaZaTest CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

# 4. 各部分的建表脚本：NNN_Part/db/<数据库名>.sql 载入同名数据库（脚本自身须可重复运行）
for f in "$top"/[0-9][0-9][0-9]_*/db/*.sql; do
  [ -e "$f" ] || continue
  db=$(basename "$f" .sql)
  mysql -h 127.0.0.1 -P 3306 -u$DBUSER -p$DBPASS "$db" < "$f"
done
echo "setup: done"
