#!/usr/bin/env bash
# Stand-in for the controller's SSH service: Debian's OpenSSH sshd on 127.0.0.1:PORT with its own
# config and host key under BASE, password login for the local user USER/PASSWORD, whose /bin/sh
# shows the prompt "controller> " (or $PROMPT when set). Run as root (openssh-server comes from
# .ci/run's apt-get).
#   stubs/device/ssh-server.sh start BASE [PORT] [USER] [PASSWORD]   prints the server's pid
#   stubs/device/ssh-server.sh stop BASE
set -e
action=$1; BASE=$2; PORT=${3:-2222}; USER_NAME=${4:-sshtest}; PASSWORD=${5:-secret}
PROMPT=${PROMPT:-controller> }
if [ "$action" = stop ]; then
    [ -f "$BASE/sshd.pid" ] && kill "$(cat "$BASE/sshd.pid")" 2>/dev/null || true
    exit 0
fi
mkdir -p "$BASE/home" /run/sshd
BASE=$(cd "$BASE" && pwd)
if id "$USER_NAME" >/dev/null 2>&1; then
    usermod -d "$BASE/home" -s /bin/sh "$USER_NAME" > /dev/null   # prints "no changes" on stdout
else
    useradd -M -d "$BASE/home" -s /bin/sh "$USER_NAME"
fi
echo "$USER_NAME:$PASSWORD" | chpasswd
# sshd starts the shell as a login shell, so dash reads ~/.profile and takes its prompt from there.
printf "PS1='%s'\n" "$PROMPT" > "$BASE/home/.profile"
chown -R "$USER_NAME": "$BASE/home"
[ -f "$BASE/ssh_host_ed25519_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$BASE/ssh_host_ed25519_key"
cat > "$BASE/sshd_config" <<CONF
ListenAddress 127.0.0.1:$PORT
HostKey $BASE/ssh_host_ed25519_key
PidFile none
UsePAM no
PasswordAuthentication yes
PermitEmptyPasswords no
KbdInteractiveAuthentication no
PubkeyAuthentication no
AuthorizedKeysFile none
PermitRootLogin no
AllowUsers $USER_NAME
PrintMotd no
PrintLastLog no
StrictModes no
X11Forwarding no
AllowTcpForwarding no
CONF
setsid /usr/sbin/sshd -D -e -f "$BASE/sshd_config" > "$BASE/sshd.out" 2>&1 < /dev/null &
echo $! > "$BASE/sshd.pid"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
(exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null || { cat "$BASE/sshd.out"; exit 1; }
cat "$BASE/sshd.pid"
