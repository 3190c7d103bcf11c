#!/usr/bin/env bash
# Stand-in for the controller's FTP service: Debian's vsftpd on 127.0.0.1:PORT over the folder
# BASE/root, for the local user USER/PASSWORD. Run as root (vsftpd comes from .ci/run's apt-get).
#   stubs/device/ftp-server.sh start BASE [PORT] [USER] [PASSWORD]   prints the server's pid
#   stubs/device/ftp-server.sh stop BASE
set -e
action=$1; BASE=$2; PORT=${3:-2121}; USER_NAME=${4:-ftptest}; PASSWORD=${5:-secret}
if [ "$action" = stop ]; then
    [ -f "$BASE/vsftpd.pid" ] && kill "$(cat "$BASE/vsftpd.pid")" 2>/dev/null || true
    exit 0
fi
id "$USER_NAME" >/dev/null 2>&1 || useradd -M -d "$BASE/root" -s /bin/sh "$USER_NAME"
echo "$USER_NAME:$PASSWORD" | chpasswd
mkdir -p "$BASE/root" "$BASE/empty"
chown "$USER_NAME": "$BASE/root"; chown root: "$BASE/empty"; chmod 755 "$BASE/empty"
cat > "$BASE/vsftpd.conf" <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=$PORT
background=NO
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
local_root=$BASE/root
chroot_local_user=YES
allow_writeable_chroot=YES
secure_chroot_dir=$BASE/empty
pam_service_name=vsftpd
seccomp_sandbox=NO
isolate=NO
isolate_network=NO
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=30000
pasv_max_port=30100
ls_recurse_enable=YES
utf8_filesystem=YES
CONF
setsid /usr/sbin/vsftpd "$BASE/vsftpd.conf" > "$BASE/vsftpd.out" 2>&1 < /dev/null &
echo $! > "$BASE/vsftpd.pid"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
(exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null || { cat "$BASE/vsftpd.out"; exit 1; }
cat "$BASE/vsftpd.pid"
