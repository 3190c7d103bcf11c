#!/usr/bin/env bash
# Stand-in for the controller (not the vendor's device), all on this machine: its FTP service
# (ftp-server.sh, vsftpd on 127.0.0.1:21 over the folder BASE/root), its SSH service (ssh-server.sh,
# sshd on 127.0.0.1:22, where the login runs the command shell controller-shell.sh) for the local
# user USER/PASSWORD, and its answer to the address search (socat on UDP 127.0.0.2:31048 running
# address-answer.sh; the program searches there when App.config's DeviceSearchAddress is
# 127.0.0.2). Run as root (vsftpd, openssh-server and socat come from .ci/run's apt-get).
#   stubs/device/controller.sh start BASE [USER] [PASSWORD]
#   stubs/device/controller.sh stop BASE
set -e
here=$(cd "$(dirname "$0")" && pwd)
action=$1; BASE=$2; USER_NAME=${3:-controller}; PASSWORD=${4:-secret}
if [ "$action" = stop ]; then
    [ -f "$BASE/socat.pid" ] && kill "$(cat "$BASE/socat.pid")" 2>/dev/null || true
    "$here/ssh-server.sh" stop "$BASE"
    "$here/ftp-server.sh" stop "$BASE"
    exit 0
fi
mkdir -p "$BASE"
BASE=$(cd "$BASE" && pwd)
"$here/ftp-server.sh" start "$BASE" 21 "$USER_NAME" "$PASSWORD" > /dev/null
"$here/ssh-server.sh" start "$BASE" 22 "$USER_NAME" "$PASSWORD" > /dev/null
cp "$here/controller-shell.sh" "$BASE/controller-shell.sh"
bash "$BASE/controller-shell.sh" init
chown -R "$USER_NAME": "$BASE/root"
# sshd starts the user's /bin/sh as a login shell, which reads ~/.profile and becomes the controller's shell.
printf 'exec /bin/bash %s/controller-shell.sh\n' "$BASE" > "$BASE/home/.profile"
setsid socat UDP4-RECVFROM:31048,bind=127.0.0.2,fork SYSTEM:"bash $here/address-answer.sh" \
    > "$BASE/socat.out" 2>&1 < /dev/null &
echo $! > "$BASE/socat.pid"
