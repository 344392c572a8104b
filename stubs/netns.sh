#!/bin/sh
# Réseau d'essai pour la recherche de l'adaptateur Ethernet (FrmAutoDetection, FrmMatchPort) : deux espaces de noms
# réseau reliés par une paire veth, visor-prog (10.200.0.1/24, le programme) et visor-adapt (10.200.0.2/24,
# stubs/adaptateur.py). La diffusion UDP de la recherche reste sur la paire veth : rien ne sort de la machine.
# À lancer en root (paquets Debian iproute2 et python3-pyftpdlib).
#     sh stubs/netns.sh start     crée les espaces de noms et démarre l'adaptateur simulé
#     sh stubs/netns.sh stop      arrête l'adaptateur et supprime les espaces de noms
set -e
PROG=visor-prog
ADAPT=visor-adapt
ETAT=/tmp/visor-adaptateur
ICI=$(cd "$(dirname "$0")" && pwd)

case "$1" in
start)
	[ ! -e $ETAT ] || { echo "déjà démarré ($ETAT existe) : sh $0 stop d'abord"; exit 1; }
	mkdir -p $ETAT/ftp
	ip netns add $PROG
	ip netns add $ADAPT
	ip link add veth-prog netns $PROG type veth peer name veth-adapt netns $ADAPT
	ip -n $PROG addr add 10.200.0.1/24 dev veth-prog
	ip -n $ADAPT addr add 10.200.0.2/24 dev veth-adapt
	for n in $PROG $ADAPT; do ip -n $n link set lo up; done
	ip -n $PROG link set veth-prog up
	ip -n $ADAPT link set veth-adapt up
	# Le ping que le programme fait avant le FTP, pour un utilisateur autre que root.
	ip netns exec $PROG sysctl -qw net.ipv4.ping_group_range="0 2147483647"
	ip netns exec $ADAPT /usr/bin/python3 "$ICI/adaptateur.py" --dossier $ETAT/ftp --ip 10.200.0.2/24 \
		--interface veth-adapt > $ETAT/adaptateur.log 2>&1 &
	echo $! > $ETAT/pid
	echo "adaptateur simulé démarré (journal : $ETAT/adaptateur.log). Programme, dans le dossier de Visor.exe :"
	echo "  ip netns exec $PROG env MONO_IOMAP=all xvfb-run -a mono Visor.exe"
	echo "  (autre utilisateur : ip netns exec $PROG sudo -u NOM env MONO_IOMAP=all xvfb-run -a mono Visor.exe)"
	;;
stop)
	[ ! -f $ETAT/pid ] || kill "$(cat $ETAT/pid)" 2>/dev/null || true
	ip netns del $PROG 2>/dev/null || true
	ip netns del $ADAPT 2>/dev/null || true
	rm -rf $ETAT
	;;
*)
	echo "usage : sh $0 start|stop"; exit 2
	;;
esac
