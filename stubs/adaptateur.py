#!/usr/bin/python3
"""Adaptateur Ethernet simulé : tient lieu du boîtier série/Ethernet placé devant une centrale (classe MatchPort),
que FrmAutoDetection recherche et que FrmMatchPort configure.

- Recherche : un datagramme UDP reçu sur le port 30718 dont le 4e octet est F6 (le programme diffuse 00 00 00 F6)
  reçoit en retour, vers son expéditeur, 30 octets : octet 3 = F7, octets 24-29 = adresse MAC, le reste à zéro.
  Le programme prend l'adresse IP de l'adaptateur dans l'adresse source de la réponse.
- Configuration : un serveur FTP (pyftpdlib, paquet Debian python3-pyftpdlib) sert le dossier --dossier, qui tient
  matchport_ar.xcr (XML, « configgroup name = "…" » / « configitem name = "…" » / <value>). Le fichier est créé au
  départ s'il manque ; la MAC rendue à la recherche est celle de son groupe « oem ».
- Quand le programme dépose un nouveau matchport_ar.xcr, l'adaptateur affiche l'adresse qu'il y lit et, avec
  --interface, la prend sur cette interface deux secondes plus tard (le temps de son « redémarrage ») : la
  recherche suivante reçoit sa réponse de la nouvelle adresse. --interface n'est à donner que dans l'espace de
  noms réseau fait pour l'essai (stubs/netns.sh), jamais sur une interface de la machine.

    python3 stubs/adaptateur.py --dossier /tmp/adaptateur [--ip 10.200.0.2/24] [--mac 02:00:00:00:00:01]
                                [--interface veth-adapt] [--utilisateur admin] [--mot-de-passe …]
                                [--hote 127.0.0.1] [--port-ftp 21]

Le mot de passe FTP accepté par défaut est le texte que le programme envoie, tel qu'il est écrit dans
src/FrmAutoDetection.cs.
"""
import argparse, logging, os, socket, subprocess, threading
import xml.etree.ElementTree as ET
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

FICHIER = 'matchport_ar.xcr'
PORT_RECHERCHE = 30718

MODELE = '''<?xml version="1.0" standalone="yes"?>
<configrecord version = "0.1.0.1">
<configgroup name = "interface" instance = "eth0">
<configitem name = "dhcp">
<value>disable</value>
</configitem>
<configitem name = "ip address">
<value>{ip}</value>
</configitem>
<configitem name = "default gateway">
<value>&#60;None&#62;</value>
</configitem>
</configgroup>
<configgroup name = "line" instance = "1">
<configitem name = "baud rate">
<value>9600</value>
</configitem>
</configgroup>
<configgroup name = "tunnel accept" instance = "1">
<configitem name = "local port">
<value>10001</value>
</configitem>
</configgroup>
<configgroup name = "oem">
<configitem name = "mac address">
<value>{mac}</value>
</configitem>
</configgroup>
<configgroup name = "xml import control">
<configitem name = "reboot">
<value>disable</value>
</configitem>
</configgroup>
</configrecord>
'''

verrou = threading.Lock()
etat = {'mac': None, 'ip': None}


def valeur(racine, groupe, item):
    """Texte de <value> de l'item d'un groupe, ou '' s'il manque."""
    for g in racine.iter('configgroup'):
        if g.get('name') == groupe:
            for i in g.iter('configitem'):
                if i.get('name') == item:
                    v = i.find('value')
                    return (v.text or '').strip() if v is not None else ''
    return ''


def lire_configuration(chemin):
    """(dhcp, adresse IP/CIDR, passerelle, port, MAC) lus dans le fichier de configuration."""
    r = ET.parse(chemin).getroot()
    return (valeur(r, 'interface', 'dhcp'), valeur(r, 'interface', 'ip address'),
            valeur(r, 'interface', 'default gateway'), valeur(r, 'tunnel accept', 'local port'),
            valeur(r, 'oem', 'mac address'))


def reponse_recherche(mac):
    """30 octets : F7 à l'octet 3, la MAC aux octets 24-29 (ce que lit FrmAutoDetection.SendTrameUDP)."""
    rep = bytearray(30)
    rep[3] = 0xF7
    rep[24:30] = bytes(int(x, 16) for x in mac.split(':'))
    return bytes(rep)


def recherche(hote):
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    s.bind((hote, PORT_RECHERCHE))
    while True:
        data, exp = s.recvfrom(1500)
        if len(data) >= 4 and data[3] == 0xF6:
            with verrou:
                mac = etat['mac']
            s.sendto(reponse_recherche(mac), exp)
            print(f'recherche de {exp[0]}:{exp[1]} : réponse MAC {mac}', flush=True)


def changer_adresse(interface, ancienne, nouvelle):
    """Remplace l'adresse de l'interface (dans l'espace de noms de l'essai) par la nouvelle."""
    subprocess.run(['ip', 'addr', 'del', ancienne, 'dev', interface], check=False)
    subprocess.run(['ip', 'addr', 'add', nouvelle, 'dev', interface], check=True)
    print(f'adresse {nouvelle} prise sur {interface}', flush=True)


def main():
    p = argparse.ArgumentParser(description='Adaptateur Ethernet simulé (voir l\'en-tête du fichier).')
    p.add_argument('--dossier', required=True, help='dossier servi en FTP, qui tient ' + FICHIER)
    p.add_argument('--ip', default='10.200.0.2/24', help='adresse/CIDR écrite dans un fichier neuf')
    p.add_argument('--mac', default='02:00:00:00:00:01', help='MAC écrite dans un fichier neuf')
    p.add_argument('--interface', help='interface dont l\'adresse suit la configuration reçue')
    p.add_argument('--port-ftp', type=int, default=21)
    p.add_argument('--hote', default='', help='adresse locale où écouter (toutes par défaut)')
    p.add_argument('--utilisateur', default='admin')
    p.add_argument('--mot-de-passe', default='<ftp-password>')
    a = p.parse_args()

    os.makedirs(a.dossier, exist_ok=True)
    chemin = os.path.join(a.dossier, FICHIER)
    if not os.path.exists(chemin):
        with open(chemin, 'w', encoding='utf-8') as f:
            f.write(MODELE.format(ip=a.ip, mac=a.mac))
    dhcp, ip, passerelle, port, etat['mac'] = lire_configuration(chemin)
    etat['ip'] = ip
    print(f'adaptateur {etat["mac"]} : {ip} (dhcp {dhcp}), port {port}, FTP {a.port_ftp}, dossier {a.dossier}',
          flush=True)

    class Gestion(FTPHandler):
        def on_file_received(self, fichier):
            if os.path.basename(fichier) != FICHIER:
                return
            try:
                dhcp, ip, passerelle, port, mac = lire_configuration(fichier)
            except ET.ParseError as e:
                print(f'configuration reçue illisible : {e}', flush=True)
                return
            print(f'nouvelle configuration : dhcp {dhcp}, adresse {ip}, passerelle {passerelle}, port {port}',
                  flush=True)
            with verrou:
                etat['mac'] = mac or etat['mac']
                ancienne = etat['ip']
                if dhcp == 'disable' and ip and ip != ancienne:
                    etat['ip'] = ip
                    if a.interface:
                        threading.Timer(2, changer_adresse, (a.interface, ancienne, ip)).start()

    auth = DummyAuthorizer()
    auth.add_user(a.utilisateur, a.mot_de_passe, a.dossier, perm='elrw')
    Gestion.authorizer = auth
    threading.Thread(target=recherche, args=(a.hote,), daemon=True).start()
    logging.basicConfig(level=logging.INFO, format='%(message)s')
    FTPServer((a.hote, a.port_ftp), Gestion).serve_forever()


if __name__ == '__main__':
    main()
