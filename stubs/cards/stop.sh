#!/bin/bash
# Stops the card stand-in's FTP and SFTP servers started by start.sh. Safe to run twice.
set -uo pipefail
STATE=/run/card-standin
start-stop-daemon --stop --quiet --oknodo --retry 5 --remove-pidfile --pidfile "$STATE/vsftpd.pid" --exec /usr/sbin/vsftpd
start-stop-daemon --stop --quiet --oknodo --retry 5 --remove-pidfile --pidfile "$STATE/sshd.pid" --exec /usr/sbin/sshd
echo "card stand-in stopped"
