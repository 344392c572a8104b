#!/usr/bin/env python3
"""Centrale simulée : tient lieu du matériel de contrôle d'accès (la centrale) que le programme pilote en TCP.

Elle écoute sur 127.0.0.1 et répond trame par trame comme src/Centrale.cs l'attend : 02 … 03, octets 02/03/10
échappés par 10, contenu op | adresse (4, LE) | taille (2, LE) | données | CRC (2, LE) chiffré par le XOR tournant.
Ce qu'elle garde, en mémoire seulement (tout est perdu à l'arrêt, comme une centrale effacée) :
- une EEPROM de 256 octets, à zéro au départ : en-tête 0-15 (type 10, version 10, versions des PIC, numéro de
  série, date de dernière programmation, mot de passe), zone d'état 0x30-0x33 (index d'écriture des événements,
  nombre de tours, octet de licence), compteurs 0x40-0x7F. L'en-tête 0-5 et la zone d'état ne sont écrits que par
  la centrale elle-même : l'octet de licence reste ce que la mémoire contient (zéro) ;
- une flash : l'image de configuration (0-823887) puis l'anneau de 15000 événements de 16 octets ;
- son horloge (décalage mis par l'op 4), les ouvertures de portes (op 5), les lignes de micrologiciel reçues en
  mode chargeur (op 7) ou passées aux modules de portes (op 10).
Le mot de passe n'est pas porté par les trames : la centrale le rend dans son en-tête (octets 10-15) et c'est le
programme qui refuse la centrale s'il ne correspond pas ; une centrale neuve n'en a pas (zéros).

    python3 stubs/simcentrale.py --port 10001 [--controle 10002] [--serie 1]

Port de contrôle (127.0.0.1, une ligne de texte par commande, une ligne de réponse) :
    evt <nature> <lecteur> <badge> [utilisateur] [groupe]   ajoute un événement à l'anneau
    lecture <chiffres>           trame que rendra le prochain apprentissage de lecteur (op 11), un octet par chiffre
    eeprom <adresse> <taille>    lit l'EEPROM (hexa)         flash <adresse> <taille>   lit la flash (hexa)
    etat                         index, tours, licence, mot de passe, horloge, mode et compteurs de commandes
"""
import argparse, datetime, socketserver, threading

ZONE_MODULES, ZONE_EVTS, NB_EVTS = 16, 823888, 15000
TAILLE_FLASH = ZONE_EVTS + 16 * NB_EVTS
PROTEGE = set(range(0, 6)) | set(range(0x30, 0x34))   # en-tête fixe et zone d'état : écrits par la centrale seule

verrou = threading.RLock()
eeprom = bytearray(256)
flash = bytearray(b'\xff' * TAILLE_FLASH)
etat = {'decalage': datetime.timedelta(0), 'chargeur': False, 'pic': 0, 'lignes': 0, 'module': None,
        'lignes_modules': {}, 'ouvertures': [], 'maj': 0, 'blocs_badges': 0, 'lecture': None}
lecture_prete = threading.Condition(verrou)


def crc(message):
    """CRC-16 polynôme 0x1021, départ 0, suivi de trois octets nuls (CalculCRC) : XMODEM sur message + 00."""
    c = 0
    for b in bytes(message) + b'\x00':
        c ^= b << 8
        for _ in range(8):
            c = ((c << 1) ^ 0x1021) & 0xFFFF if c & 0x8000 else (c << 1) & 0xFFFF
    return c


def cryptage(trame):
    """XOR par la clé 07, 0E, 1C, 38, 70, E0, puis de nouveau 07 (CryptageTrame) ; sert dans les deux sens."""
    res, cle = bytearray(), 0x07
    for b in trame:
        res.append(b ^ cle)
        cle = 0x07 if cle == 0xE0 else cle * 2
    return bytes(res)


def encadre(contenu):
    """02 + contenu échappé (02 -> 10 12, 03 -> 10 13, 10 -> 10 10) + 03."""
    res = bytearray(b'\x02')
    for b in contenu:
        res += bytes([0x10, b + 0x10]) if b in (0x02, 0x03) else (b'\x10\x10' if b == 0x10 else bytes([b]))
    return bytes(res + b'\x03')


def reponse(op, adresse, donnees=b''):
    corps = bytes([op]) + adresse.to_bytes(4, 'little') + len(donnees).to_bytes(2, 'little') + donnees
    return encadre(cryptage(corps + crc(corps).to_bytes(2, 'little')))


def bcd(n):
    return int(str(n), 16)


def horloge():
    return datetime.datetime.now() + etat['decalage']


def ajoute_evenement(nature, lecteur, badge, utilisateur=0, groupe=0):
    """Enregistrement de 16 octets : hh mm ss jj MM aa en BCD, lecteur, nature, badge (4), utilisateur (2), groupe (2),
    écrit à l'index de la zone d'état, qui avance ; à 15000 il revient à 0 et le nombre de tours augmente."""
    h = horloge()
    enr = bytes(bcd(v) for v in (h.hour, h.minute, h.second, h.day, h.month, h.year - 2000)) + \
        bytes([lecteur & 0xFF, nature & 0xFF]) + (badge & 0xFFFFFFFF).to_bytes(4, 'little') + \
        (utilisateur & 0xFFFF).to_bytes(2, 'little') + (groupe & 0xFFFF).to_bytes(2, 'little')
    with verrou:
        index = int.from_bytes(eeprom[0x30:0x32], 'little')
        flash[ZONE_EVTS + 16 * index:ZONE_EVTS + 16 * index + 16] = enr
        if index + 1 == NB_EVTS:
            eeprom[0x32] = (eeprom[0x32] + 1) & 0xFF
        eeprom[0x30:0x32] = ((index + 1) % NB_EVTS).to_bytes(2, 'little')
    return index


def module_de(serie):
    """Position du module de portes déclaré sous ce numéro de série dans la flash (zone 16, 2 octets LE), ou None."""
    for p in range(30):
        if int.from_bytes(flash[ZONE_MODULES + 2 * p:ZONE_MODULES + 2 * p + 2], 'little') == serie:
            return p + 1
    return None


def traite(op, adresse, taille, donnees):
    """Exécute une commande ; rend la charge utile de la réponse, ou None pour ne pas répondre."""
    with verrou:
        if op == 0:                                     # LectureEEPROM
            return bytes(eeprom[adresse:adresse + taille]) if adresse + taille <= len(eeprom) else None
        if op == 1:                                     # EcritureEEPROM
            if adresse + len(donnees) > len(eeprom):
                return None
            for i, b in enumerate(donnees):
                if adresse + i not in PROTEGE:
                    eeprom[adresse + i] = b
            return b''
        if op == 2:                                     # LectureFlash
            return bytes(flash[adresse:adresse + taille]) if adresse + taille <= TAILLE_FLASH else None
        if op == 3:                                     # EcritureFlash
            if adresse + len(donnees) > TAILLE_FLASH:
                return None
            flash[adresse:adresse + len(donnees)] = donnees
            return b''
        if op == 4:                                     # MiseALHeure : ss mm hh jour jj MM aa en BCD
            try:
                ss, mm, hh, _, jj, mo, aa = (int('%02X' % b) for b in donnees[:7])
                etat['decalage'] = datetime.datetime(2000 + aa, mo, jj, hh, mm, ss) - datetime.datetime.now()
            except ValueError:
                return None
            return b''
        if op == 5:                                     # OuvertureGTC : position du lecteur, 0 = tous
            position = donnees[0] if donnees else 0
            etat['ouvertures'].append(position)
            print('ouverture', 'de tous les lecteurs' if position == 0 else 'du lecteur %d' % position, flush=True)
            return b''
        if op == 6:                                     # MiseAJour : la configuration écrite est appliquée
            etat['maj'] += 1
            print('configuration appliquée', flush=True)
            return b''
        if op == 7:                                     # MiseAJourFirmware : passage en chargeur pour ce PIC
            etat['chargeur'], etat['pic'] = True, donnees[0] if donnees else 1
            print('chargeur du PIC %d' % etat['pic'], flush=True)
            return b''
        if op == 10:                                    # CommandeExtension : trame passée au bus des modules
            if len(donnees) == 5 and donnees[0] == 0x05 and donnees[3] == 0x20 \
                    and donnees[4] == 0x24 ^ donnees[1] ^ donnees[2]:
                serie = int.from_bytes(donnees[1:3], 'little')
                etat['module'] = serie if module_de(serie) else None
                return b'\x06' if etat['module'] is not None else b''
            if etat['module'] is None:
                return b''                              # aucun module ne répond
            etat['lignes_modules'][etat['module']] = etat['lignes_modules'].get(etat['module'], 0) + 1
            return b'\x06'
        if op == 12:                                    # Initialisation : flash effacée, anneau remis à zéro
            flash[:] = b'\xff' * TAILLE_FLASH
            eeprom[0x30:0x33] = b'\x00\x00\x00'
            print('initialisation', flush=True)
            return b''
        if op == 13:                                    # ChargeIdentifiants : bloc de 1024 badges chargé
            etat['blocs_badges'] += 1
            return b''
        if op == 14:                                    # FinCommandeExtension
            etat['module'] = None
            return b''
    return None


def apprentissage(donnees):
    """Op 11 : attend jusqu'à 10 s qu'un badge soit lu (commande « lecture ») ; rien lu = réponse vide."""
    with lecture_prete:
        lecture_prete.wait_for(lambda: etat['lecture'] is not None, timeout=10)
        trame, etat['lecture'] = etat['lecture'] or b'', None
    print('apprentissage du lecteur %d : %d symboles' % (donnees[0] if donnees else 0, len(trame)), flush=True)
    return trame


class Centrale(socketserver.BaseRequestHandler):
    def handle(self):
        contenu, echappe, dans_trame = bytearray(), False, False
        while True:
            try:
                bloc = self.request.recv(4096)
            except OSError:
                return
            if not bloc:
                return
            for b in bloc:
                if b == 0x02:
                    contenu, echappe, dans_trame = bytearray(), False, True
                elif not dans_trame:
                    continue
                elif b == 0x03:
                    dans_trame = False
                    self.trame(bytes(contenu))
                elif b == 0x10 and not echappe:
                    echappe = True
                else:
                    contenu.append(b - 0x10 if echappe and b != 0x10 else b)
                    echappe = False

    def trame(self, contenu):
        clair = cryptage(contenu)
        valide = len(clair) >= 9 and crc(clair[:-2]) == int.from_bytes(clair[-2:], 'little')
        if not valide:
            if etat['chargeur']:                        # ligne de micrologiciel : ni en-tête, ni XOR, ni CRC
                with verrou:
                    etat['lignes'] += 1
                self.request.sendall(b'\x02\x06\x03')
            return                                      # trame abîmée : pas de réponse, le programme répète
        etat['chargeur'] = False
        op, adresse, taille = clair[0], int.from_bytes(clair[1:5], 'little'), int.from_bytes(clair[5:7], 'little')
        donnees = clair[7:-2]
        charge = apprentissage(donnees) if op == 11 else traite(op, adresse, taille, donnees)
        if charge is not None:
            self.request.sendall(reponse(op, adresse, charge))


class Controle(socketserver.StreamRequestHandler):
    def handle(self):
        for ligne in self.rfile:
            try:
                texte = self.commande(ligne.decode('ascii', 'replace').split())
            except (ValueError, IndexError) as e:
                texte = 'erreur ' + str(e)
            self.wfile.write((texte + '\n').encode())

    def commande(self, mots):
        if not mots:
            return 'erreur commande vide'
        nom, args = mots[0], [int(m, 0) for m in mots[1:]] if mots[0] != 'lecture' else mots[1:]
        if nom == 'evt':
            return 'ok %d' % ajoute_evenement(*args[:5])
        if nom == 'lecture':
            with lecture_prete:
                etat['lecture'] = bytes(int(c, 16) for c in ''.join(args))
                lecture_prete.notify_all()
            return 'ok'
        if nom in ('eeprom', 'flash'):
            memoire = eeprom if nom == 'eeprom' else flash
            adresse, taille = args
            if taille < 0 or taille > 4096 or adresse < 0 or adresse + taille > len(memoire):
                return 'erreur hors mémoire'
            with verrou:
                return bytes(memoire[adresse:adresse + taille]).hex().upper()
        if nom == 'etat':
            with verrou:
                return 'index=%d tours=%d licence=%d motdepasse=%s horloge=%s chargeur=%d lignes=%d ' \
                       'modules=%s ouvertures=%s maj=%d blocsbadges=%d' % (
                           int.from_bytes(eeprom[0x30:0x32], 'little'), eeprom[0x32], eeprom[0x33],
                           eeprom[10:16].rstrip(b'\x00').decode('latin-1') or '-',
                           horloge().strftime('%Y-%m-%dT%H:%M:%S'), etat['chargeur'], etat['lignes'],
                           etat['lignes_modules'], etat['ouvertures'], etat['maj'], etat['blocs_badges'])
        return 'erreur commande inconnue'


class Serveur(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    p = argparse.ArgumentParser(description='Centrale simulée (voir l\'en-tête du fichier).')
    p.add_argument('--port', type=int, required=True)
    p.add_argument('--controle', type=int)
    p.add_argument('--serie', type=int, default=1)
    a = p.parse_args()
    eeprom[0:6] = bytes([0x10, 0x10, 0x10, 0x10]) + a.serie.to_bytes(2, 'little')
    if a.controle:
        threading.Thread(target=Serveur(('127.0.0.1', a.controle), Controle).serve_forever, daemon=True).start()
    print('centrale simulée sur 127.0.0.1:%d' % a.port, flush=True)
    Serveur(('127.0.0.1', a.port), Centrale).serve_forever()


if __name__ == '__main__':
    main()
