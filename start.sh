#!/bin/bash
# 启动站点：App_Data 中没有数据库时用发布的 SQL 创建，然后在前台运行
# fastcgi-mono-server4（127.0.0.1:9000）和 nginx（http://127.0.0.1:8080/），Ctrl-C 两者一起结束。
# 先按 README 构建。
cd "$(dirname "$0")/TelmeVik.Web" || exit 1
[ -f App_Data/telmevik_mivoto.db ] || sqlite3 App_Data/telmevik_mivoto.db < App_Data/telmevik_mivoto.sql || exit 1
mkdir -p obj/nginx images
fastcgi-mono-server4 /socket=tcp:127.0.0.1:9000 /applications=/:"$PWD" &
FASTCGI=$!
nginx -p "$PWD/" -c nginx.conf &
NGINX=$!
trap 'kill $FASTCGI $NGINX 2>/dev/null; wait' INT TERM
wait -n
kill $FASTCGI $NGINX 2>/dev/null
wait
