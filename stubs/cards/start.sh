#!/bin/bash
# Stand-in for a network management card: a real FTP server (vsftpd) and a real SFTP server
# (OpenSSH sshd on its own config) on 127.0.0.1, user "card" / password "card", whose home
# folder holds the card's information file renvofen_info.xml. The SFTP server is a second card: it
# starts in the folder sftp/, whose renvofen_info.xml has another MAC address.
#   FTP:  127.0.0.1:2121 (passive, uploads allowed)    SFTP: 127.0.0.1:2222
# Needs root and Debian's vsftpd and openssh-server. Safe to run twice; stop.sh stops both.
set -euo pipefail

HERE="$(cd "$(dirname "$0")" && pwd)"
STATE=/run/card-standin
CARD_USER=card
CARD_PASSWORD=card
FTP_PORT=2121
SFTP_PORT=2222

for tool in /usr/sbin/vsftpd /usr/sbin/sshd; do
    [ -x "$tool" ] || { echo "missing $tool: apt-get install vsftpd openssh-server" >&2; exit 1; }
done

# The card's user, its password and its files.
id "$CARD_USER" >/dev/null 2>&1 || useradd --create-home --shell /bin/bash "$CARD_USER"
echo "$CARD_USER:$CARD_PASSWORD" | chpasswd
HOME_DIR="$(getent passwd "$CARD_USER" | cut -d: -f6)"
mkdir -p "$HOME_DIR"
chown "$CARD_USER:" "$HOME_DIR"
install -m 644 -o "$CARD_USER" -g "$(id -gn "$CARD_USER")" "$HERE/renvofen_info.xml" "$HOME_DIR/renvofen_info.xml"
# The SFTP server stands in for a second card: it starts in sftp/, whose file has another MAC.
install -d -o "$CARD_USER" -g "$(id -gn "$CARD_USER")" "$HOME_DIR/sftp"
sed 's/00:C0:B7:12:34:56/00:C0:B7:65:43:21/' "$HERE/renvofen_info.xml" > "$HOME_DIR/sftp/renvofen_info.xml"
chown "$CARD_USER:" "$HOME_DIR/sftp/renvofen_info.xml"

mkdir -p "$STATE" /var/run/vsftpd/empty /run/sshd
chmod 700 "$STATE"

# FTP: vsftpd on 127.0.0.1:2121.
cat > "$STATE/vsftpd.conf" <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=$FTP_PORT
background=NO
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
userlist_enable=YES
userlist_deny=NO
userlist_file=$STATE/vsftpd.users
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=40000
pasv_max_port=40100
port_enable=YES
connect_from_port_20=NO
pam_service_name=vsftpd
secure_chroot_dir=/var/run/vsftpd/empty
seccomp_sandbox=NO
isolate=NO
isolate_network=NO
xferlog_enable=NO
CONF
echo "$CARD_USER" > "$STATE/vsftpd.users"
start-stop-daemon --start --quiet --oknodo --background --make-pidfile \
    --pidfile "$STATE/vsftpd.pid" --exec /usr/sbin/vsftpd -- "$STATE/vsftpd.conf"

# SFTP: OpenSSH sshd with its own host keys and config on 127.0.0.1:2222.
for type in ed25519 rsa; do
    [ -f "$STATE/ssh_host_${type}_key" ] || ssh-keygen -q -t "$type" -N "" -f "$STATE/ssh_host_${type}_key"
done
cat > "$STATE/sshd_config" <<CONF
Port $SFTP_PORT
ListenAddress 127.0.0.1
HostKey $STATE/ssh_host_ed25519_key
HostKey $STATE/ssh_host_rsa_key
PidFile $STATE/sshd.pid
AllowUsers $CARD_USER
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
UsePAM no
PermitRootLogin no
Subsystem sftp internal-sftp -d %d/sftp
CONF
/usr/sbin/sshd -t -f "$STATE/sshd_config"
start-stop-daemon --start --quiet --oknodo --pidfile "$STATE/sshd.pid" \
    --exec /usr/sbin/sshd -- -f "$STATE/sshd_config"

# Wait until both answer.
for port in $FTP_PORT $SFTP_PORT; do
    for _ in $(seq 50); do
        (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
        sleep 0.1
    done
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null || { echo "nothing answers on 127.0.0.1:$port" >&2; exit 1; }
done
echo "card stand-in: FTP 127.0.0.1:$FTP_PORT, SFTP 127.0.0.1:$SFTP_PORT, user $CARD_USER / $CARD_PASSWORD, files in $HOME_DIR"
