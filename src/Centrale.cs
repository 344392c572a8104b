/*
 * Drives one access controller over a TCP socket from a dedicated polling thread whose loop is a
 * state machine on Statut: connect and check the header, initialise, push configuration, then poll
 * for events. Configuration flows from the database into ImageFuture through CreationImage.
 * MiseAJour sends only the bytes that differ from ImageActuelle, the mirror of what was written,
 * which is saved to a per-controller .img file. Every exchange goes through EmettreTrame, which
 * leaves the reply payload in DataReponse for the caller to parse before the next exchange. Other
 * threads queue commands through AjouteCommande under a semaphore, and the polling thread runs
 * them.
 */
using System;
using System.Text;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Linq;

namespace Visor
{
    /// <summary>
    /// One instance per controller, identified by Index, which also names its image file and keys
    /// its database row. Public flags such as BesoinMAJ, MajHeure, BesoinReconnexion and
    /// MajFirmware are requests that the polling thread acts on at its next pass.
    /// </summary>
    public class Centrale
    {
        /// <summary>
        /// Expected header values: the first two hex characters of the header read at connection
        /// must equal Type and the next two VersionMapping, otherwise the controller is refused
        /// with TypeIncompatible or VersionIncompatible.
        /// </summary>
        private const string Type = "10";
        private const string VersionMapping = "10";

        /// <summary>
        /// Byte addresses in the controller memory, also used as offsets into the two local images.
        /// Each Zone constant marks where its region starts; the per-entry stride is applied where
        /// the zone is filled (48 bytes per reader, 368 per plage, 36 per user). ZoneCompteurs also
        /// serves as the 64-byte block size for automatismes.
        /// </summary>
        private const int ZoneDongle = 51;
        private const int ZoneCompteurs = 64;
        private const int ZoneCompteursGroupes = 192;
        private const int ZoneModulesExtension = 16;
        private const int ZoneModulesPortes = 76;
        private const int ZoneLecteurs = 192;
        private const int ZoneAutomatismes = 2208;
        private const int ZonePlages = 6304;
        private const int ZoneListesJours = 53408;
        private const int ZoneGroupes = 55968;
        private const int ZoneCodesSite = 158128;
        private const int ZoneCodesDistributeur = 158160;
        private const int ZoneUtilisateurs = 193472;
        private const int ZoneIndexIdentifiants = 733472;
        /// <summary>
        /// FinZoneMiseAJour equals ZoneIdentifiants, so the generic diff pass stops where the
        /// identifier pass starts. TailleImage equals FinZoneIdentifiants and ZoneEvenements, so
        /// the image covers everything below the event ring, which is read frame by frame and never
        /// mirrored.
        /// </summary>
        private const int FinZoneMiseAJour = 763472;
        private const int ZoneIdentifiants = 763472;
        private const int FinZoneIdentifiants = 823888;
        private const int TailleImage = 823888;
        private const int ZoneEvenements = 823888;

        /// <summary>
        /// Operation code sent as the first byte of every frame; VerificationReponse rejects a
        /// reply whose first byte does not echo it.
        /// </summary>
        public enum CodesOp : byte
        {
            LectureEEPROM = 0, EcritureEEPROM = 1,
            LectureFlash = 2, EcritureFlash = 3,
            MiseALHeure = 4, OuvertureGTC = 5, MiseAJour = 6,
            MiseAJourFirmware = 7,
            PilotageSortie = 8, RazAPB = 9,
            CommandeExtension = 10, ApprentissageWiegand = 11, Initialisation = 12,
            ChargeIdentifiants = 13, FinCommandeExtension = 14
        };

        /// <summary>
        /// ThreadPolling switches on these values: Nominale and CollecteEvts poll, Initialisation
        /// and MiseAJour run their step, and every other value, MiseAJourFirware included, falls
        /// through to a new connection attempt.
        /// </summary>
        public enum Statuts
        {
            Deconnectee = 0, HorsConnexion, Nominale,
            EchecConnexion, TypeIncompatible, VersionIncompatible, MotDePasseIncorrect,
            Initialisation, MiseAJour, CollecteEvts, MiseAJourFirware
        };

        /// <summary>
        /// Normale sends a switch command (MiseAJourFirmware, or a CommandeExtension frame for a
        /// module) before the firmware lines; Forcee skips it and sends the lines directly.
        /// </summary>
        public enum TypeMaj { NonDemandee = 0, Normale = 1, Forcee = 2 };

        /// <summary>
        /// Status labels are looked up once, when the class is first used; GetStatutCentrale
        /// returns them.
        /// </summary>
        private static string strDeconnectée = Langues.GetTraduction("strDeconnectée");
        private static string strHorsConnexion = Langues.GetTraduction("strHorsConnexion");
        private static string strNominale = Langues.GetTraduction("strNominale");
        private static string strEchecConnexion = Langues.GetTraduction("strEchecConnexion");
        private static string strTypeIncompatible = Langues.GetTraduction("strTypeIncompatible");
        private static string strVersionIncompatible = Langues.GetTraduction("strVersionIncompatible");
        private static string strMotdePasseIncorrect = Langues.GetTraduction("strMotdePasseIncorrect");
        private static string strInitialisationEnCours = Langues.GetTraduction("strInitialisationEnCours");
        private static string strMiseAJourEnCours = Langues.GetTraduction("strMiseAJourEnCours");
        private static string strCollecteEvènements = Langues.GetTraduction("strCollecteEvènements");
        private static string strMiseAJourFirmware = Langues.GetTraduction("strMajFirmware");

        // Attributs publics
        public int Index = 0;
        public string Libelle = "";
        public string AdresseIP = "";
        public int PortIP = 10001;
        public string DNS = "";
        /// <summary>
        /// When true the polling loop only holds the HorsConnexion status and sleeps, sending
        /// nothing.
        /// </summary>
        public bool HorsConnexion;
        public string MotDePasse = "";
        public Statuts Statut;
        /// <summary>
        /// Set from outside to make the thread drop to Deconnectee and reconnect on its next pass.
        /// </summary>
        public bool BesoinReconnexion;
        /// <summary>
        /// Starts true so the first Nominale pass goes to MiseAJour and synchronises the
        /// configuration.
        /// </summary>
        public bool BesoinMAJ = true;
        /// <summary>
        /// Set by any update step that actually wrote bytes; MiseAJour then saves the image and
        /// sends DemandeMajCentrale.
        /// </summary>
        private bool MajEffectuee;
        /// <summary>
        /// Starts true so counters are read on the first poll; TraitementEvt sets it again for
        /// event natures 70 and 71.
        /// </summary>
        private bool RelectureCompteur = true;
        /// <summary>
        /// Request for a clock update; Polling clears it only after the time frame succeeds.
        /// </summary>
        public bool MajHeure;
        public List<Compteur> Compteurs = new List<Compteur>();
        public int VersionPIC1;
        public int VersionPIC2;
        public int NumeroSerie;
        public int ValDongle;
        public TypeMaj MajFirmware;
        /// <summary>
        /// Lines sent one per frame during a firmware update. It must be set before MajFirmware
        /// leaves NonDemandee, because MiseAJourFirmware enumerates it and then clears it.
        /// </summary>
        public List<string> Firmware;
        /// <summary>
        /// Module serial numbers to update; a non-empty list selects the module path instead of the
        /// controller path.
        /// </summary>
        public List<int> ListeModules = new List<int>();
        /// <summary>
        /// Sent as one byte with the MiseAJourFirmware operation in a Normale controller update.
        /// </summary>
        public int IndexPIC;

        // Attributs privés
        private string Entete = "";
        /// <summary>
        /// Next event slot to read in the controller's 15000-slot ring; NbDepPileBase is the wrap
        /// count seen when that pointer was last in step. Polling compares both with the
        /// controller's values to decide whether to collect.
        /// </summary>
        private int NbEvtBase;
        private int NbDepPileBase;
        /// <summary>
        /// Percentage shown by GetStatutCentrale while the status is CollecteEvts.
        /// </summary>
        private int PourcentrageCollecte;
        /// <summary>
        /// Once set, the polling thread deletes the image file and exits; long transfers check it
        /// between frames and return false.
        /// </summary>
        private bool DemandeSuppression;
        /// <summary>
        /// Running register of CrcEngine, reset by each CalculCRC call.
        /// </summary>
        private int CRC;
        /// <summary>
        /// ImageFuture is filled with 0xFF and rebuilt from the database before each update.
        /// ImageActuelle comes from the .img file or is reset to 0xFF on initialisation. A byte is
        /// sent only where the two differ, and is copied across once written.
        /// </summary>
        private byte[] ImageFuture = new byte[TailleImage];
        private byte[] ImageActuelle = new byte[TailleImage];
        private SocketIP socketIP = new SocketIP();
        /// <summary>
        /// Raw reply after a receive, then reduced by VerificationReponse to the payload alone, or
        /// emptied on a bad reply; callers read it right after a successful EmettreTrame.
        /// </summary>
        private string DataReponse = "";
        private const int POLY_CRC = 0x1021;
        /// <summary>
        /// Binary semaphore guarding ListeCommandes between AjouteCommande callers and the polling
        /// thread.
        /// </summary>
        private Semaphore semCommandeCentrale = new Semaphore(1, 1);
        private List<Commande> ListeCommandes = new List<Commande>();
        /// <summary>
        /// Cleared by ArreterPolling; the loop and every long transfer check it between frames and
        /// stop early.
        /// </summary>
        private bool EtatPolling;

        /// <summary>
        /// Status starts as HorsConnexion or Deconnectee. The saved image is loaded after Entete is
        /// assigned, so if the load fails its clearing of the header stands, and the first
        /// connection then triggers an initialisation.
        /// </summary>
        public Centrale(int index, string libelle, string adresseIP, int portIP, string dns, bool horsConnexion,
                        string motDePasse, string entete, int nbEvtBase, int nbDepPileBase)
        {
            Index = index;
            Libelle = libelle;
            AdresseIP = adresseIP;
            PortIP = portIP;
            DNS = dns;
            HorsConnexion = horsConnexion;
            MotDePasse = motDePasse;            
            Entete = entete;
            NbEvtBase = nbEvtBase;
            NbDepPileBase = nbDepPileBase;
            if (HorsConnexion)
                Statut = Statuts.HorsConnexion;
            else
                Statut = Statuts.Deconnectee;
            ChargementImageActuelle();
        }

        /// <summary>
        /// Reads the Libelle column of the Centrales row with this id. Returns an empty string when
        /// no row matches or the query throws, and closes the connection in every case.
        /// </summary>
        public static string GetLibelle(int index)
        {
            mdlDatabase dbConnect = new mdlDatabase();
            try
            {
                dbConnect.Requete("SELECT Libelle FROM Centrales WHERE IdCentrale = " + index);
                return dbConnect.Read() ? dbConnect.GetString("Libelle") : "";
            }
            catch
            {
                return "";
            }
            finally
            {
                dbConnect.Close();
            }
        }

        /// <summary>
        /// Sets the run flag before starting the thread, because ThreadPolling exits as soon as it
        /// finds the flag false. Each call starts a new thread.
        /// </summary>
        public void LancerPolling()
        {
            EtatPolling = true;
            Thread threadPolling = new Thread(ThreadPolling);
            threadPolling.Start();
        }

        /// <summary>
        /// Only clears the flag; the thread finishes its current step, leaves the loop and closes
        /// the socket.
        /// </summary>
        public void ArreterPolling()
        {
            EtatPolling = false;
        }

        public void Suppression()
        {
            DemandeSuppression = true;
        }

        /// <summary>
        /// Statut is set before the form is told. Exceptions from the status form are logged and
        /// swallowed so the polling thread keeps running.
        /// </summary>
        private void UpdateStatut(Statuts statut)
        {
            try
            {
                Statut = statut;
                FrmEtatEquipements.MajEtatEquipement(this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Each pass checks, in order: deletion, offline mode, a pending firmware update, a
        /// reconnect request, the dongle error, then the status switch. A deletion request deletes
        /// the image file and breaks out. The socket is closed once the loop ends, whatever the
        /// reason.
        /// </summary>
        public void ThreadPolling()
        {
            while (EtatPolling)
            {
                if (DemandeSuppression)
                {
                    SuppressionFichierImage();
                    break;
                }
                else if (HorsConnexion)
                {
                    if (Statut != Statuts.HorsConnexion)
                        UpdateStatut(Statuts.HorsConnexion);
                    Thread.Sleep(100);
                }
                else
                {
                    // Runs whatever the current status, before the switch below; afterwards the
                    // status is usually MiseAJourFirware or Deconnectee, so the switch takes its
                    // default branch and reconnects.
                    if (MajFirmware != TypeMaj.NonDemandee)
                        MiseAJourFirmware();

                    if (BesoinReconnexion)
                    {
                        UpdateStatut(Statuts.Deconnectee);
                        BesoinReconnexion = false;
                    }

                    // While the installation reports a dongle error, a connected controller only
                    // has its dongle byte reread every half second instead of being polled.
                    if (CurrentInstallation.ErreurDongle && Statut == Statuts.Nominale)
                    {
                        GestionDongle();
                        Thread.Sleep(500);
                    }
                    else
                    {
                        switch (Statut)
                        {
                            case Statuts.Nominale:
                            // CollecteEvts shares this branch, so the controller is still polled
                            // if the status is left at that value.
                            case Statuts.CollecteEvts:
                                Polling();
                                Thread.Sleep(50);
                                break;

                            case Statuts.Initialisation:
                                Initialisation();
                                break;

                            case Statuts.MiseAJour:
                                MiseAJour();
                                break;

                            // Every other status, including the failure statuses set by Connexion,
                            // retries the connection, waiting one second after a failure.
                            default:
                                if (!Connexion())
                                    Thread.Sleep(1000);
                                break;
                        }
                    }
                }
            }

            socketIP.Close();
        }

        /// <summary>
        /// Opens the socket, by DNS name when DNS is set and otherwise by address, then reads 16
        /// bytes of EEPROM from address 0 as the header. The header is checked in order: type,
        /// version, then hex characters 20–31 against the byte string of MotDePasse. Each failure
        /// sets its own status and returns false.
        /// </summary>
        private bool Connexion()
        {
            if (!socketIP.Open(DNS == "" ? AdresseIP : DNS, PortIP, DNS != ""))
            {
                UpdateStatut(Statuts.EchecConnexion);
                return false;
            }

            if (!EmettreTrame(0, ZoneModulesExtension, CodesOp.LectureEEPROM, "", 3))
            {
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }

            if (DataReponse.Substring(0, 2) != Type)
            {
                UpdateStatut(Statuts.TypeIncompatible);
                return false;
            }

            if (DataReponse.Substring(2, 2) != VersionMapping)
            {
                UpdateStatut(Statuts.VersionIncompatible);
                return false;
            }

            if (DataReponse.Substring(20, 12) != Outils.StringToBytes(MotDePasse))
            {
                UpdateStatut(Statuts.MotDePasseIncorrect);
                return false;
            }

            // Hex characters 4–5 and 6–7 are single bytes; characters 8–11 are the two-byte serial
            // number.
            VersionPIC1 = int.Parse(DataReponse.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            VersionPIC2 = int.Parse(DataReponse.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
            NumeroSerie = Outils.GetInt16(DataReponse.Substring(8, 4));

            // Conformité à la demande d'initialisation
            if (Entete == "" || DataReponse.Substring(8, 12) != Entete.Substring(8, 12))
                UpdateStatut(Statuts.Initialisation);
            else
            {
                // The comparison just above checks header characters 8–19, which hold the serial
                // number and the stamp MiseAJourDateDerniereProg writes at address 6, against the
                // stored Entete. An empty or different header means Initialisation; a match only
                // sets the clock before going Nominale.
                if (!MiseALHeure())
                {
                    UpdateStatut(Statuts.Deconnectee);
                    return false;
                }

                UpdateStatut(Statuts.Nominale);
            }

            return true;
        }

        /// <summary>
        /// Sends the Initialisation operation with a 30 s timeout, then rereads the header with up
        /// to 10 attempts and stores it. ImageActuelle is reset to 0xFF so the next MiseAJour
        /// resends every configured byte. The event pointers are zeroed locally and in the
        /// database, and BesoinMAJ makes the next poll run that update.
        /// </summary>
        private void Initialisation()
        {
            if (!EmettreTrame(0, 0, CodesOp.Initialisation, "", 3, 30000))
            {
                UpdateStatut(Statuts.Deconnectee);
                return;
            }

            if (!EmettreTrame(0, ZoneModulesExtension, CodesOp.LectureEEPROM, "", 10))
            {
                UpdateStatut(Statuts.Deconnectee);
                return;
            }

            Entete = DataReponse;

            InitImage(ref ImageActuelle);
            NbEvtBase = 0;
            NbDepPileBase = 0;
            srvCommunication.AjouteCommande("UPDATE Centrales SET Entete = '" + Entete +
                            "',ProchainEvt = 0,CompteurEvt = 0 WHERE IdCentrale = " + Index);
            UpdateStatut(Statuts.Nominale);
            BesoinMAJ = true;
        }

        /// <summary>
        /// Sends seven bytes: seconds, minutes, hours, weekday, day, month and two-digit year. Each
        /// field is two decimal digits used as hex, so 14:07:09 starts the data with 090714 and 59
        /// seconds is sent as byte 0x59. The size passed is the data length halved, 14 / 2 = 7.
        /// </summary>
        private bool MiseALHeure()
        {
            string data;

            data = DateTime.Now.Second.ToString("D02") + DateTime.Now.Minute.ToString("D02") +
                   DateTime.Now.Hour.ToString("D02") + GetDay() + DateTime.Now.Day.ToString("D02") +
                   DateTime.Now.Month.ToString("D02") + (DateTime.Now.Year - 2000).ToString("D02");

            return EmettreTrame(0, data.Length / 2, CodesOp.MiseALHeure, data, 3);
        }

        /// <summary>
        /// Numbers the weekday from Monday = 01 to Sunday = 07, unlike DayOfWeek, where Sunday is
        /// 0.
        /// </summary>
        private string GetDay()
        {
            DateTime date = DateTime.Now;

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday: return "07";
                case DayOfWeek.Monday: return "01";
                case DayOfWeek.Tuesday: return "02";
                case DayOfWeek.Wednesday: return "03";
                case DayOfWeek.Thursday: return "04";
                case DayOfWeek.Friday: return "05";
                case DayOfWeek.Saturday: return "06";
            }
            return "00";
        }

        /// <summary>
        /// A pending update only switches the status and returns, so MiseAJour runs on the thread's
        /// next pass. Otherwise the clock, counters and queued commands are handled first. Then
        /// four bytes at 0x30 are read: a two-byte event count, a one-byte wrap count, and at 0x33,
        /// which is ZoneDongle, the dongle byte.
        /// </summary>
        private bool Polling()
        {
            if (BesoinMAJ)
            {
                UpdateStatut(Statuts.MiseAJour);
                return true;
            }

            if (MajHeure)
            {
                if (!MiseALHeure())
                {
                    UpdateStatut(Statuts.Deconnectee);
                    return false;
                }

                MajHeure = false;
            }

            if (RelectureCompteur)
                LectureCompteur();

            if (ListeCommandes.Count > 0)
                TraitemementCommandes();

            // Lecture de l'état de la centrale
            if (!EmettreTrame(0x30, 4, CodesOp.LectureEEPROM, "", 3))
            {
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }

            int nbEvtCentrale = Outils.GetInt16(DataReponse.Substring(0, 4));
            int nbDepPileCentrale = Outils.GetInt8(DataReponse.Substring(4, 2));
            ValDongle = GetValeurDongle(DataReponse.Substring(6, 2));

            // Si aucun changement
            if (nbEvtCentrale == NbEvtBase && nbDepPileCentrale == NbDepPileBase)
                return true;

            // Events are collected when either the count or the wrap count differs from the stored
            // pair.
            return CollecterEvenements(nbEvtCentrale, nbDepPileCentrale);
        }

        /// <summary>
        /// Sends the reader number as one byte with a 2 s reply timeout; the reply payload is not
        /// used.
        /// </summary>
        private bool OuvertureLecteur(int idLecteur)
        {
            if (!EmettreTrame(0, 1, CodesOp.OuvertureGTC, idLecteur.ToString("X02"), 3, 2000))
            {
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the reader number and the type as two bytes and waits up to 11 s for the reply.
        /// The detection form always receives an end call, with the payload on success or an empty
        /// string on failure.
        /// </summary>
        private bool ConfigAuto(int idLecteur, int typeLecteur)
        {
            if (!EmettreTrame(0, 2, CodesOp.ApprentissageWiegand, idLecteur.ToString("X02") + typeLecteur.ToString("X02"), 3, 11000))
            {
                FrmDetectionLecteur.InvokeEndOfDetection("");
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }

            FrmDetectionLecteur.InvokeEndOfDetection(DataReponse);
            return true;
        }

        /// <summary>
        /// Clears BesoinMAJ first so that a request raised during the update is kept, and sets it
        /// again on any failed step so the whole update is retried. Steps run in a fixed order:
        /// automatismes, the rest of the image below the identifiers, identifiers, then the
        /// programming stamp. Only when bytes were written is the image file saved and
        /// DemandeMajCentrale sent; MajEffectuee is cleared after that succeeds.
        /// </summary>
        private void MiseAJour()
        {
            BesoinMAJ = false;
            CreationImage();

            // Mise à jour des automatismes
            if (!MiseAjourAutomatismes())
            {
                BesoinMAJ = true;
                return;
            }

            // Mise à jour de la centrale (paramètres, listes de jours, groupes)
            if (!MiseAJourCentrale())
            {
                BesoinMAJ = true;
                return;
            }

            // Mise à jour des identifiants
            if (!MiseAJourIdentifiants())
            {
                BesoinMAJ = true;
                return;
            }

            // Mise à jour de la date de dernière programmation
            if (!MiseAJourDateDerniereProg())
            {
                BesoinMAJ = true;
                return;
            }

            if (MajEffectuee)
            {
                SauvegardeImageActuelle();

                // Demande de mise à jour de la centrale
                if (!DemandeMajCentrale())
                {
                    BesoinMAJ = true;
                    return;
                }

                MajEffectuee = false;
            }

            UpdateStatut(Statuts.Nominale);
        }

        /// <summary>
        /// Sends the MiseAJour operation with no data; MiseAJour calls it only after bytes were
        /// written and the image was saved.
        /// </summary>
        private bool DemandeMajCentrale()
        {
            if (!EmettreTrame(0, 0, CodesOp.MiseAJour, "", 3))
            {
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes 10 EEPROM bytes at address 6: the value from Outils.GetNbSeconds followed by the
        /// password bytes. The header keeps its first 12 hex characters (bytes 0–5) and takes the
        /// written data after them, so it matches the controller and the Connexion check of
        /// characters 8–19 passes next time. It runs on every MiseAJour, even when nothing else
        /// changed.
        /// </summary>
        private bool MiseAJourDateDerniereProg()
        {
            string data = Outils.GetNbSeconds() + Outils.StringToBytes(MotDePasse);

            if (!EmettreTrame(6, 10, CodesOp.EcritureEEPROM, data, 3))
            {
                UpdateStatut(Statuts.Deconnectee);
                return false;
            }

            Entete = Entete.Substring(0, 12) + data;

            srvCommunication.AjouteCommande("UPDATE Centrales SET Entete = '" + Entete +
                            "' WHERE IdCentrale = " + Index);

            return true;
        }

        /// <summary>
        /// Walks the identifier zone in 1024-byte blocks, (823888 − 763472) / 1024 = 59 blocks. In
        /// a block with any difference, each differing 256-byte quarter is written to flash. A
        /// ChargeIdentifiants frame then carries the block's offset from ZoneIdentifiants (0, 1024,
        /// 2048…) as its address, and the block is copied into ImageActuelle. A stop request
        /// returns true; a deletion request returns false.
        /// </summary>
        private bool MiseAJourIdentifiants()
        {
            // Par bloc de 1024 octets
            for (int blcIdenfiants = ZoneIdentifiants; blcIdenfiants < FinZoneIdentifiants; blcIdenfiants += 1024)
            {
                if (DemandeSuppression)
                    return false;

                if (!EtatPolling)
                    return true;

                // Y a t'il eu des changements
                if (DifferenceImage(blcIdenfiants, 1024))
                {
                    MajEffectuee = true;

                    // On transfère les identifiants ajoutés par trame de 256 octets
                    for (int otsBlc = 0; otsBlc < 1024; otsBlc += 256)
                        if (DifferenceImage(blcIdenfiants + otsBlc, 256))
                            if (!EmettreTrame(blcIdenfiants + otsBlc, 256, CodesOp.EcritureFlash,
                                              ExtraitImage(blcIdenfiants + otsBlc, 256), 3))
                            {
                                UpdateStatut(Statuts.Deconnectee);
                                return false;
                            }

                    // PresenceIdenfiants is evaluated before the copy below, so for a block that
                    // differed it returns 01.
                    if (!EmettreTrame(blcIdenfiants - ZoneIdentifiants, 1, CodesOp.ChargeIdentifiants,
                                      PresenceIdenfiants(blcIdenfiants), 3))
                    {
                        UpdateStatut(Statuts.Deconnectee);
                        return false;
                    }

                    // On raffraichi l'image actuelle
                    Array.Copy(ImageFuture, blcIdenfiants, ImageActuelle, blcIdenfiants, 1024);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 01 if any byte of the 1024-byte block starting at adresseDebut differs between
        /// the images, otherwise 00.
        /// </summary>
        private string PresenceIdenfiants(int adresseDebut)
        {
            for (int i = adresseDebut; i < adresseDebut + 1024; i++)
                if (ImageFuture[i] != ImageActuelle[i])
                    return "01";
            return "00";
        }

        /// <summary>
        /// Returns true at the first differing byte in the range; a size of zero returns false.
        /// </summary>
        private bool DifferenceImage(int adresseDebut, int taille)
        {
            for (int k = adresseDebut; k < adresseDebut + taille; k++)
                if (ImageFuture[k] != ImageActuelle[k])
                    return true;
            return false;
        }

        /// <summary>
        /// Renders taille bytes of ImageFuture as two uppercase hex characters each, so 256 bytes
        /// become 512 characters.
        /// </summary>
        private string ExtraitImage(int adresseDebut, int taille)
        {
            string str = "";
            for (int i = adresseDebut; i < adresseDebut + taille; i++)
                str += ImageFuture[i].ToString("X02");
            return str;
        }

        /// <summary>
        /// Covers ZoneAutomatismes up to ZonePlages in 64-byte blocks, (6304 − 2208) / 64 = 64
        /// blocks, one per automatisme. Each differing block is written whole and copied into the
        /// mirror. Because this runs before MiseAJourCentrale, that later scan finds these blocks
        /// already equal.
        /// </summary>
        private bool MiseAjourAutomatismes()
        {
            for (int adresse = ZoneAutomatismes; adresse < ZonePlages; adresse += ZoneCompteurs)
                if (DifferenceImage(adresse, ZoneCompteurs))
                {
                    if (!EmettreTrame(adresse, ZoneCompteurs, CodesOp.EcritureFlash, ExtraitImage(adresse, ZoneCompteurs), 3))
                    {
                        UpdateStatut(Statuts.Deconnectee);
                        return false;
                    }

                    Array.Copy(ImageFuture, adresse, ImageActuelle, adresse, ZoneCompteurs);
                    MajEffectuee = true;
                }

            return true;
        }

        /// <summary>
        /// Scans the image from address 0 up to FinZoneMiseAJour and writes each run of consecutive
        /// differing bytes, at most 256 bytes per frame. If bytes 100–102 differ, one 3-byte frame
        /// goes to address 100. If 300 bytes differ from 1000, frames of 256 bytes at 1000 and 44
        /// bytes at 1256 are sent. A single equal byte ends a run. Exceptions are logged and return
        /// false.
        /// </summary>
        private bool MiseAJourCentrale()
        {
            try
            {
                // On calcule la taille qu'il y a entre deux modifs
                int diffImage = 0;

                // On crée un pointeur sur l'image
                int index = 0;
                while (true)
                {
                    string texte = "";

                    // On recherche le début d'une modif
                    while (ImageActuelle[index] == ImageFuture[index])
                    {
                        // Avance le pointeur
                        index++;
                        // Reaching the zone end with no further difference ends the update
                        // successfully.
                        if (index == FinZoneMiseAJour)
                            return true;
                    }

                    // On commence à lire la zone modifiée
                    diffImage = index;
                    while (ImageActuelle[diffImage] != ImageFuture[diffImage])
                    {
                        // On récupère l'octet modifié
                        texte += ImageFuture[diffImage].ToString("X02");
                        // On passe à l'octet suivant
                        diffImage++;
                        // On regarde si on a 256 octets ou bien fini la zone en fonction
                        if (texte.Length == 512 || diffImage == FinZoneMiseAJour)
                            break;
                    }

                    // The run above stops at 512 hex characters, which is 256 bytes and the frame
                    // limit, or at the zone end.
                    MajEffectuee = true;

                    // Emission de la trame de mise à jour
                    if (!EmettreTrame(index, texte.Length / 2, CodesOp.EcritureFlash, texte, 3))
                    {
                        UpdateStatut(Statuts.Deconnectee);
                        return false;
                    }

                    // Rebonclage de l'image actuelle
                    Array.Copy(ImageFuture, index, ImageActuelle, index, texte.Length / 2);

                    // Si on demande la suppression de l'équipement
                    if (DemandeSuppression)
                        return false;

                    if (!EtatPolling)
                        return true;

                    // Recherche des prochaines zones à modifier
                    if (diffImage == FinZoneMiseAJour)
                        return true;

                    // Scanning resumes at the byte after the run, which is either equal or the
                    // start of the next 256-byte chunk.
                    index = diffImage;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the localised label for the current status; during collection it appends the
        /// percentage, for example the collection label followed by 45%.
        /// </summary>
        public string GetStatutCentrale()
        {
            switch (Statut)
            {
                case Statuts.Deconnectee: return strDeconnectée;
                case Statuts.HorsConnexion: return strHorsConnexion;
                case Statuts.Nominale: return strNominale;
                case Statuts.EchecConnexion: return strEchecConnexion;
                case Statuts.TypeIncompatible: return strTypeIncompatible;
                case Statuts.VersionIncompatible: return strVersionIncompatible;
                case Statuts.MotDePasseIncorrect: return strMotdePasseIncorrect;
                case Statuts.Initialisation: return strInitialisationEnCours;
                case Statuts.MiseAJour: return strMiseAJourEnCours;
                case Statuts.CollecteEvts: return strCollecteEvènements + PourcentrageCollecte + "%";
                case Statuts.MiseAJourFirware: return strMiseAJourFirmware;
            }
            return "";
        }

        /// <summary>
        /// Bootloader frames carry the line as given, with no operation code, length, CRC or XOR
        /// scrambling, only byte stuffing between 02 and 03. Any reply within 1 s counts as
        /// success. Up to three attempts are made, and a send failure stops them.
        /// </summary>
        private bool EmetreTrameBootLoader(string ligne)
        {
            string message = "02" + StuffTrame(ligne) + "03";

            FrmTraceCom.AjoutTrace(Index, message);

            for (int i = 0; i < 3; i++)
            {
                if (!socketIP.Emettre(message))
                    break;

                if (socketIP.Recevoir(ref DataReponse, 1000))
                    return true;
                else
                    FrmTraceCom.AjoutTrace(Index, "> Pas de réponse");

                if (!EtatPolling)
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Uses a default reply timeout of 1000 ms.
        /// </summary>
        private bool EmettreTrame(int adresse, int taille, CodesOp codeOp, string data, int iteration)
        {
            return EmettreTrame(adresse, taille, codeOp, data, iteration, 1000);
        }

        /// <summary>
        /// The clear frame is the opcode, a 4-byte little-endian address, a 2-byte little-endian
        /// size and the data, followed by a 2-byte CRC over all of that. Reading 4 bytes at 0x30
        /// gives 00 30000000 0400 before the CRC. The trace gets the clear frame; the wire gets it
        /// scrambled, stuffed and framed by 02 and 03. A send failure ends the attempts at once; a
        /// missing or invalid reply retries. Running out of attempts sets Deconnectee, while a stop
        /// request returns false without changing the status.
        /// </summary>
        private bool EmettreTrame(int adresse, int taille, CodesOp codeOp, string data, int iteration, int timeOut)
        {
            string message = ((byte)codeOp).ToString("X02") + ToLittleEndian4(adresse)
                             + ToLittleEndian2(taille) + data;
            message += CalculCRC(message);

            FrmTraceCom.AjoutTrace(Index, "< 02" + message + "03");

            message = CryptageTrame(message);
            message = "02" + StuffTrame(message) + "03";

            for (int i = 0; i < iteration; i++)
            {
                if (!socketIP.Emettre(message))
                    break;

                if (socketIP.Recevoir(ref DataReponse, timeOut))
                {
                    if (VerificationReponse(codeOp))
                        return true;
                }
                else
                    FrmTraceCom.AjoutTrace(Index, "> Pas de réponse");

                if (!EtatPolling)
                    return false;
            }

            UpdateStatut(Statuts.Deconnectee);
            return false;
        }

        /// <summary>
        /// Strips the 02 and 03 framing characters and unscrambles with the same XOR sequence. It
        /// then checks length, opcode and CRC in that order; any failure empties DataReponse. The
        /// expected length is the 2-byte size at characters 10–13 plus 9 bytes (opcode 1, address
        /// 4, size 2, CRC 2). A 4-byte read gives 13 bytes, or 26 characters, of which characters
        /// 14–21 remain. Exceptions, such as from a too-short reply, count as failure.
        /// </summary>
        private bool VerificationReponse(CodesOp codeOp)
        {
            try
            {
                DataReponse = DataReponse.Substring(2, DataReponse.Length - 4);
                DataReponse = CryptageTrame(DataReponse);

                int longueurTrame = Outils.GetInt16(DataReponse.Substring(10, 4)) + 9;

                if (DataReponse.Length != longueurTrame * 2)
                {
                    FrmTraceCom.AjoutTrace(Index, "> Erreur de TAILLE");
                    DataReponse = "";
                    return false;
                }

                if (DataReponse.Substring(0, 2) != ((byte)codeOp).ToString("X02"))
                {
                    FrmTraceCom.AjoutTrace(Index, "> Erreur de code op");
                    DataReponse = "";
                    return false;
                }

                FrmTraceCom.AjoutTrace(Index, "> 02" + DataReponse + "03");

                if (CalculCRC(DataReponse.Substring(0, DataReponse.Length - 4)) !=
                    DataReponse.Substring(DataReponse.Length - 4))
                {
                    FrmTraceCom.AjoutTrace(Index, "> Erreur de CRC");
                    DataReponse = "";
                    return false;
                }

                DataReponse = DataReponse.Substring(14, DataReponse.Length - 18);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                DataReponse = "";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives eight hex digits with the byte order reversed: 0x30 becomes 30000000.
        /// </summary>
        private string ToLittleEndian4(int valeur)
        {
            string temp = valeur.ToString("X08");
            return temp.Substring(6, 2) + temp.Substring(4, 2) + temp.Substring(2, 2) + temp.Substring(0, 2);
        }

        /// <summary>
        /// Gives four hex digits with the two bytes swapped: 256 becomes 0001.
        /// </summary>
        private string ToLittleEndian2(int valeur)
        {
            string temp = valeur.ToString("X04");
            return temp.Substring(2, 2) + temp.Substring(0, 2);
        }

        /// <summary>
        /// Computes a CRC-16 with polynomial 0x1021 over the frame bytes, each shifted in most
        /// significant bit first, followed by three zero bytes. The result is returned
        /// little-endian, like the other frame fields.
        /// </summary>
        private string CalculCRC(string trame)
        {
            CRC = 0;
            while (trame.Length > 0)
            {
                CrcEngine(byte.Parse(trame.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                trame = trame.Substring(2);
            }

            CrcEngine(0); CrcEngine(0); CrcEngine(0);

            return ToLittleEndian2(CRC);
        }

        /// <summary>
        /// For each bit, the register shifts left and takes the byte's top bit in as bit 0 (a * 2
        /// &gt; 255 tests bit 7). When a bit passes out of bit 15 into bit 16, the register is
        /// XORed with the polynomial, and the final mask drops bit 16.
        /// </summary>
        private void CrcEngine(byte carac)
        {
            int a;

            for (int i = 0; i < 8; i++)
            {
                CRC = CRC * 2;
                a = carac;
                if (a * 2 > 255)
                    CRC = CRC + 1;
                carac = (byte)(carac * 2);
                if ((CRC & 0x10000) != 0)
                    CRC = CRC ^ POLY_CRC;
                CRC = CRC & 0xffff;
            }
        }

        /// <summary>
        /// XORs each byte with a key that starts at 0x07 and doubles at each byte, going back to
        /// 0x07 once it reaches bit 8, which gives the repeating key 07 0E 1C 38 70 E0. Applying
        /// the same XOR twice restores the bytes, so this one function scrambles requests and
        /// unscrambles replies: 000000 becomes 070E1C.
        /// </summary>
        private string CryptageTrame(string trame)
        {
            string res = "";
            int value = 0x07;

            while (trame != "")
            {
                res = res + (byte.Parse(trame.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) ^ value).ToString("X02");
                trame = trame.Substring(2);
                value *= 2;
                if ((value & 0x100) != 0)
                    value = 0x07;
            }
            return res;
        }

        /// <summary>
        /// Escapes bytes 02, 03 and 10 as 10 12, 10 13 and 10 10, so 02 and 03 only mark the frame
        /// start and end on the wire; 0210FF becomes 10121010FF.
        /// </summary>
        private string StuffTrame(string trame)
        {
            string temp = "";

            while (trame != "")
            {
                switch (trame.Substring(0, 2))
                {
                    case "02": temp += "1012"; break;
                    case "03": temp += "1013"; break;
                    case "10": temp += "1010"; break;
                    default: temp += trame.Substring(0, 2); break;
                }
                trame = trame.Substring(2);
            }
            return temp;
        }

        /// <summary>
        /// Rebuilds ImageFuture from the database. After a fill with 0xFF, each section is written
        /// at its zone offset, so fields with no matching row stay 0xFF. Entries are placed by the
        /// ids and positions in the rows (value − 1 times the entry size), and one database
        /// connection serves all queries in turn before being closed.
        /// </summary>
        private void CreationImage()
        {
            InitImage(ref ImageFuture);

            mdlDatabase dbConnect = new mdlDatabase();

            // Extension de modules
            int nbExts = dbConnect.GetNbRecords("SELECT COUNT(*) FROM ModulesPortes WHERE IdCentrale = " + Index);

            // Only the first row of Centrales is read, for the global bytes 0–7.
            dbConnect.Requete("SELECT * FROM Centrales");

            int seconde;

            if (dbConnect.Read())
            {
                ImageFuture[0] = (byte)dbConnect.GetInt("EntreeAP");
                ImageFuture[1] = (byte)dbConnect.GetInt("EntreeTA");
                ImageFuture[2] = (byte)(dbConnect.GetBool("APB") ? 0x01 : 0x00);
                // ATB is in minutes. The seconds go little-endian into bytes 3–4, so 5 minutes =
                // 300 = 0x012C gives 0x2C, then 0x01.
                seconde = dbConnect.GetInt("ATB") * 60;
                ImageFuture[3] = (byte)(seconde & 0xFF);
                ImageFuture[4] = (byte)(seconde / 256);
                ImageFuture[5] = 0x00; // Détecteur de mur
                ImageFuture[6] = (byte)CurrentInstallation.NiveauSecurite;
                // Byte 7 is 0xFF when this controller has no door modules and 0x01 otherwise.
                ImageFuture[7] = (byte)(nbExts == 0 ? 0xFF : 0x01);
            }

            // Parametres des modules
            dbConnect.Requete("SELECT * FROM ModulesPortes WHERE IdCentrale = " + Index);
            while (dbConnect.Read())
            {
                // PositionCentrale is 1-based. Each module has a 2-byte little-endian serial
                // number at 16 + 2 × (position − 1) and 5 bytes from 76 + 5 × (position − 1), of
                // which four are set and the fifth stays 0xFF. Position 3 uses bytes 20–21 and
                // 86–90.
                int position = dbConnect.GetInt("PositionCentrale") - 1;

                // Paramètre d'extension de modules
                int add = ZoneModulesExtension + position * 2;

                int numSerie = dbConnect.GetInt("NumeroSerie");
                ImageFuture[add] = (byte)(numSerie % 256);
                ImageFuture[add + 1] = (byte)(numSerie / 256);

                // Paramètre des ports de communication
                add = ZoneModulesPortes + position * 5;
                ImageFuture[add] = (byte)dbConnect.GetInt("EntreeAP");
                ImageFuture[add + 1] = (byte)dbConnect.GetInt("EntreeTA");
                ImageFuture[add + 2] = (byte)(dbConnect.GetBool("AutoriserBP") ? 0x01 : 0x00);
                ImageFuture[add + 3] = (byte)dbConnect.GetInt("AutoriserIdentifiants");
            }

            int address;

            // Parametres des lecteurs
            dbConnect.Requete("SELECT * FROM Lecteurs WHERE IdCentrale = " + Index + " ORDER BY PositionCentrale");
            while (dbConnect.Read())
            {
                // Each reader has 48 bytes at 192 + 48 × (position − 1). principal is the position
                // whose behaviour this reader follows, counted within the reader's group. Position
                // 5 has group offset 2, so LecteurMemeComportement 3 makes it its own principal
                // and it gets its own BP, CP and Mode/Plage fields. Any reader that is not its own
                // principal gets zeros there.
                int positionCentrale = dbConnect.GetInt("PositionCentrale");

                address = ZoneLecteurs + (positionCentrale - 1) * 48;

                int principal = dbConnect.GetInt("LecteurMemeComportement") + GetPremierLecteurModule(positionCentrale);

                // The type chooses the mode byte (0→01, 1–3→02, 4→03, 5→04, 6→05, 7→06) and which
                // of bytes 1–18 come from the row. Types 0, 4 and 6 keep only the bit count, and
                // type 5 zeroes bytes 8–12. A type outside 0–7 leaves bytes 0–18 at 0xFF, and byte
                // 19 is never written.
                switch (dbConnect.GetInt("Type"))
                {
                    case 0:
                        ImageFuture[address] = 0x01;

                        // Mode clavier code
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");
                        ImageFuture[address + 2] = 0;
                        ImageFuture[address + 3] = 0;
                        ImageFuture[address + 4] = 0;
                        ImageFuture[address + 5] = 0;
                        ImageFuture[address + 6] = 0;
                        ImageFuture[address + 7] = 0;
                        ImageFuture[address + 8] = 0;
                        ImageFuture[address + 9] = 0;
                        ImageFuture[address + 10] = 0;
                        ImageFuture[address + 11] = 0;
                        ImageFuture[address + 12] = 0;
                        ImageFuture[address + 13] = 0;
                        ImageFuture[address + 14] = 0;
                        ImageFuture[address + 15] = 0;
                        ImageFuture[address + 16] = 0;
                        ImageFuture[address + 17] = 0;
                        ImageFuture[address + 18] = 0;
                        break;

                    case 1:
                    case 2:
                    case 3:
                        ImageFuture[address] = 0x02;

                        // Mode Wiegand
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");
                        ImageFuture[address + 2] = (byte)dbConnect.GetInt("DebutCodeSite");
                        ImageFuture[address + 3] = (byte)dbConnect.GetInt("FinCodeSite");
                        ImageFuture[address + 4] = (byte)dbConnect.GetInt("DebutDistributeur");
                        ImageFuture[address + 5] = (byte)dbConnect.GetInt("FinDistributeur");
                        ImageFuture[address + 6] = (byte)dbConnect.GetInt("DebutBadge");
                        ImageFuture[address + 7] = (byte)dbConnect.GetInt("FinBadge");
                        ImageFuture[address + 8] = (byte)dbConnect.GetInt("Parites");
                        ImageFuture[address + 9] = (byte)dbConnect.GetInt("DebutParite1");
                        ImageFuture[address + 10] = (byte)dbConnect.GetInt("FinParite1");
                        ImageFuture[address + 11] = (byte)dbConnect.GetInt("DebutParite2");
                        ImageFuture[address + 12] = (byte)dbConnect.GetInt("FinParite2");
                        ImageFuture[address + 13] = (byte)dbConnect.GetInt("DebutNumeroLecteur");
                        ImageFuture[address + 14] = (byte)dbConnect.GetInt("FinNumeroLecteur");
                        ImageFuture[address + 15] = (byte)dbConnect.GetInt("NumeroLecteur1");
                        ImageFuture[address + 16] = (byte)dbConnect.GetInt("NumeroLecteur2");
                        ImageFuture[address + 17] = (byte)dbConnect.GetInt("NumeroLecteur3");
                        ImageFuture[address + 18] = (byte)dbConnect.GetInt("NumeroLecteur4");
                        break;

                    case 4:
                        ImageFuture[address] = 0x03;
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");

                        ImageFuture[address + 2] = 0;
                        ImageFuture[address + 3] = 0;
                        ImageFuture[address + 4] = 0;
                        ImageFuture[address + 5] = 0;
                        ImageFuture[address + 6] = 0;
                        ImageFuture[address + 7] = 0;
                        ImageFuture[address + 8] = 0;
                        ImageFuture[address + 9] = 0;
                        ImageFuture[address + 10] = 0;
                        ImageFuture[address + 11] = 0;
                        ImageFuture[address + 12] = 0;
                        ImageFuture[address + 13] = 0;
                        ImageFuture[address + 14] = 0;
                        ImageFuture[address + 15] = 0;
                        ImageFuture[address + 16] = 0;
                        ImageFuture[address + 17] = 0;
                        ImageFuture[address + 18] = 0;
                        break;

                    case 5:
                        ImageFuture[address] = 0x04;

                        // Mode Wiegand simple
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");
                        ImageFuture[address + 2] = (byte)dbConnect.GetInt("DebutCodeSite");
                        ImageFuture[address + 3] = (byte)dbConnect.GetInt("FinCodeSite");
                        ImageFuture[address + 4] = (byte)dbConnect.GetInt("DebutDistributeur");
                        ImageFuture[address + 5] = (byte)dbConnect.GetInt("FinDistributeur");
                        ImageFuture[address + 6] = (byte)dbConnect.GetInt("DebutBadge");
                        ImageFuture[address + 7] = (byte)dbConnect.GetInt("FinBadge");

                        ImageFuture[address + 8] = 0;
                        ImageFuture[address + 9] = 0;
                        ImageFuture[address + 10] = 0;
                        ImageFuture[address + 11] = 0;

                        ImageFuture[address + 12] = 0;

                        ImageFuture[address + 13] = (byte)dbConnect.GetInt("DebutNumeroLecteur");
                        ImageFuture[address + 14] = (byte)dbConnect.GetInt("FinNumeroLecteur");
                        ImageFuture[address + 15] = (byte)dbConnect.GetInt("NumeroLecteur1");
                        ImageFuture[address + 16] = (byte)dbConnect.GetInt("NumeroLecteur2");
                        ImageFuture[address + 17] = (byte)dbConnect.GetInt("NumeroLecteur3");
                        ImageFuture[address + 18] = (byte)dbConnect.GetInt("NumeroLecteur4");
                        break;

                    case 6:
                        ImageFuture[address] = 0x05;
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");

                        ImageFuture[address + 2] = 0;
                        ImageFuture[address + 3] = 0;
                        ImageFuture[address + 4] = 0;
                        ImageFuture[address + 5] = 0;
                        ImageFuture[address + 6] = 0;
                        ImageFuture[address + 7] = 0;
                        ImageFuture[address + 8] = 0;
                        ImageFuture[address + 9] = 0;
                        ImageFuture[address + 10] = 0;
                        ImageFuture[address + 11] = 0;
                        ImageFuture[address + 12] = 0;
                        ImageFuture[address + 13] = 0;
                        ImageFuture[address + 14] = 0;
                        ImageFuture[address + 15] = 0;
                        ImageFuture[address + 16] = 0;
                        ImageFuture[address + 17] = 0;
                        ImageFuture[address + 18] = 0;
                        break;

                    case 7:
                        // Mode Wiegand spécifique
                        ImageFuture[address] = 0x06;
                        ImageFuture[address + 1] = (byte)dbConnect.GetInt("NombreBits");
                        // Mode Wiegand
                        ImageFuture[address + 2] = (byte)dbConnect.GetInt("DebutCodeSite");
                        ImageFuture[address + 3] = (byte)dbConnect.GetInt("FinCodeSite");
                        ImageFuture[address + 4] = (byte)dbConnect.GetInt("DebutDistributeur");
                        ImageFuture[address + 5] = (byte)dbConnect.GetInt("FinDistributeur");
                        ImageFuture[address + 6] = (byte)dbConnect.GetInt("DebutBadge");
                        ImageFuture[address + 7] = (byte)dbConnect.GetInt("FinBadge");
                        ImageFuture[address + 8] = (byte)dbConnect.GetInt("Parites");
                        ImageFuture[address + 9] = (byte)dbConnect.GetInt("DebutParite1");
                        ImageFuture[address + 10] = (byte)dbConnect.GetInt("FinParite1");
                        ImageFuture[address + 11] = (byte)dbConnect.GetInt("DebutParite2");
                        ImageFuture[address + 12] = (byte)dbConnect.GetInt("FinParite2");
                        ImageFuture[address + 13] = (byte)dbConnect.GetInt("DebutNumeroLecteur");
                        ImageFuture[address + 14] = (byte)dbConnect.GetInt("FinNumeroLecteur");
                        ImageFuture[address + 15] = (byte)dbConnect.GetInt("NumeroLecteur1");
                        ImageFuture[address + 16] = (byte)dbConnect.GetInt("NumeroLecteur2");
                        ImageFuture[address + 17] = (byte)dbConnect.GetInt("NumeroLecteur3");
                        ImageFuture[address + 18] = (byte)dbConnect.GetInt("NumeroLecteur4");
                        break;
                }

                // Bytes 20–47 are written for every reader, whatever its type.
                ImageFuture[address + 20] = (byte)dbConnect.GetInt("APB");
                ImageFuture[address + 21] = (byte)0;
                ImageFuture[address + 22] = (byte)0;
                ImageFuture[address + 23] = (byte)(dbConnect.GetBool("FinCommande") ? 0x01 : 0x00);
                ImageFuture[address + 24] = (byte)dbConnect.GetInt("TempoCommandeOuverture");

                if (principal == positionCentrale)
                {
                    ImageFuture[address + 25] = (byte)dbConnect.GetInt("EntreeBP");
                    ImageFuture[address + 26] = (byte)dbConnect.GetInt("PlageBP");
                    ImageFuture[address + 27] = (byte)dbConnect.GetInt("EntreeCP");
                    ImageFuture[address + 28] = (byte)dbConnect.GetInt("TempoCP");
                }
                else
                {
                    ImageFuture[address + 25] = (byte)0;
                    ImageFuture[address + 26] = (byte)0;
                    ImageFuture[address + 27] = (byte)0;
                    ImageFuture[address + 28] = (byte)0;
                }

                ImageFuture[address + 29] = (byte)dbConnect.GetInt("EntreeSC");
                ImageFuture[address + 30] = (byte)dbConnect.GetInt("NbPassageBadgeAlarme");
                ImageFuture[address + 31] = (byte)dbConnect.GetInt("TempoBadgeAlarme");
                ImageFuture[address + 32] = (byte)(dbConnect.GetInt("SortieCommandeAlarme") + 5);
                ImageFuture[address + 33] = (byte)dbConnect.GetInt("TempoCommandeAlarme");
                ImageFuture[address + 34] = (byte)dbConnect.GetInt("PlageAccompagnateur");
                ImageFuture[address + 35] = (byte)dbConnect.GetInt("TempoAccompagnateur");
                ImageFuture[address + 36] = 0x00;
                ImageFuture[address + 37] = 0x00;
                ImageFuture[address + 38] = 0x00;
                ImageFuture[address + 39] = 0x00;

                ImageFuture[address + 40] = (byte)dbConnect.GetInt("DecomptePassages");

                ImageFuture[address + 41] = (byte)dbConnect.GetInt("LecteurMemeComportement");

                if (principal == positionCentrale)
                {
                    ImageFuture[address + 42] = (byte)dbConnect.GetInt("Mode1");
                    ImageFuture[address + 43] = (byte)dbConnect.GetInt("Plage1");
                    ImageFuture[address + 44] = (byte)dbConnect.GetInt("Mode2");
                    ImageFuture[address + 45] = (byte)dbConnect.GetInt("Plage2");
                    ImageFuture[address + 46] = (byte)dbConnect.GetInt("Mode3");
                    ImageFuture[address + 47] = (byte)dbConnect.GetInt("Plage3");
                }
                else
                {
                    ImageFuture[address + 42] = 0;
                    ImageFuture[address + 43] = 0;
                    ImageFuture[address + 44] = 0;
                    ImageFuture[address + 45] = 0;
                    ImageFuture[address + 46] = 0;
                    ImageFuture[address + 47] = 0;
                }

            }

            // Automatismes
            dbConnect.Requete("SELECT * FROM Automatismes WHERE IdCentrale = " + Index + " ORDER BY IdAutomatismeCentrale");
            while (dbConnect.Read())
            {
                // Each automatisme lands at 2208 + 64 × (id − 1), the same blocks that
                // MiseAjourAutomatismes compares.
                int idAutomatisme = dbConnect.GetInt("IdAutomatismeCentrale");

                // Paramètre des automatismes
                address = ZoneAutomatismes + (idAutomatisme - 1) * ZoneCompteurs;
                string automatisme = GetAutomatisme(dbConnect.GetBool("Actif"),
                                                    dbConnect.GetString("Condition1"),
                                                    dbConnect.GetString("Condition2"),
                                                    dbConnect.GetString("Condition3"),
                                                    dbConnect.GetString("Condition4"),
                                                    dbConnect.GetInt("Operateur1"),
                                                    dbConnect.GetInt("Operateur2"),
                                                    dbConnect.GetInt("Operateur3"),
                                                    dbConnect.GetString("Action1"),
                                                    dbConnect.GetString("Action2"),
                                                    dbConnect.GetString("ActionContraire1"),
                                                    dbConnect.GetString("ActionContraire2"));
                // With default fields the string is 60 bytes (1 + 4 × 8 conditions + 3 operators +
                // 4 × 6 actions), leaving the last 4 bytes of the block at 0xFF.
                Array.Copy(GetArray(automatisme), 0, ImageFuture, address, automatisme.Length / 2);
            }

            // Paramètre des plages
            dbConnect.Requete("SELECT * FROM Plages ORDER BY IdPlage");
            while (dbConnect.Read())
            {
                // Each plage takes 368 bytes: two day-list ids at 0–1, bytes 2–7 left at 0xFF,
                // then nine 40-byte slots at 8, 48, … 328, for Monday to Sunday and the two day
                // lists. The span from ZonePlages to ZoneListesJours holds 128 such entries.
                address = ZonePlages + (dbConnect.GetInt("IdPlage") - 1) * 368;
                ImageFuture[address] = (byte)dbConnect.GetInt("IdListeJours1");
                ImageFuture[address + 1] = (byte)dbConnect.GetInt("IdListeJours2");

                string val = dbConnect.GetString("Lundi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 8, val.Length / 2);
                val = dbConnect.GetString("Mardi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 48, val.Length / 2);
                val = dbConnect.GetString("Mercredi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 88, val.Length / 2);
                val = dbConnect.GetString("Jeudi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 128, val.Length / 2);
                val = dbConnect.GetString("Vendredi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 168, val.Length / 2);
                val = dbConnect.GetString("Samedi");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 208, val.Length / 2);
                val = dbConnect.GetString("Dimanche");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 248, val.Length / 2);
                val = dbConnect.GetString("ListeJours1");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 288, val.Length / 2);
                val = dbConnect.GetString("ListeJours2");
                Array.Copy(GetArray(val), 0, ImageFuture, address + 328, val.Length / 2);
            }

            // Paramètre des listes de jours
            dbConnect.Requete("SELECT * FROM ListesJoursSpeciaux ORDER BY IdListeJoursSpeciaux");
            while (dbConnect.Read())
            {
                // Each special-day list takes 320 bytes; the zone up to ZoneGroupes holds 8 lists.
                address = ZoneListesJours + (dbConnect.GetInt("IdListeJoursSpeciaux") - 1) * 320;
                string val = dbConnect.GetString("ListeJours");
                Array.Copy(GetArray(val), 0, ImageFuture, address, val.Length / 2);
            }

            // Paramètre des groupes
            dbConnect.Requete("SELECT IdGroupe,CompteurMax,IdDelaiTransit,Interdit,ValeurCompteur,FlagModif FROM Groupes ORDER BY IdGroupe");
            while (dbConnect.Read())
            {
                // Each group takes 92 bytes. The counter bytes 2–6 are written only when
                // CompteurMax is not 0xFFFF; otherwise they stay 0xFF, which also reads as 0xFFFF.
                address = ZoneGroupes + (dbConnect.GetInt("IdGroupe") - 1) * 92;

                ImageFuture[address] = (byte)(dbConnect.GetBool("Interdit") ? 0x01 : 0x00);
                ImageFuture[address + 1] = (byte)dbConnect.GetInt("IdDelaiTransit");

                int cptMax = dbConnect.GetInt("CompteurMax");
                if (cptMax != 0xFFFF)
                {
                    ImageFuture[address + 2] = (byte)cptMax;
                    ImageFuture[address + 3] = (byte)(cptMax >> 8);

                    int valeurCpt=dbConnect.GetInt("ValeurCompteur");

                    ImageFuture[address + 4] = (byte)(valeurCpt);
                    ImageFuture[address + 5] = (byte)(valeurCpt >> 8);

                    ImageFuture[address + 6] = (byte)dbConnect.GetInt("FlagModif");
                }
            }

            dbConnect.Requete("SELECT GroupeLecteurs.*, Lecteurs.PositionCentrale FROM GroupeLecteurs,Lecteurs WHERE " +
                              "GroupeLecteurs.IdLecteur = Lecteurs.IdLecteur AND Lecteurs.IdCentrale = " + Index);
            while (dbConnect.Read())
            {
                // The per-reader plage of a group takes 2 bytes from group byte 8 onward, indexed
                // by reader position; reader 3 of group 2 sits at 55968 + 92 + 4 + 8 = 56072.
                address = ZoneGroupes + (dbConnect.GetInt("IdGroupe") - 1) * 92 + (dbConnect.GetInt("PositionCentrale") - 1) * 2 + 8;

                ImageFuture[address] = (byte)dbConnect.GetInt("Plage");
                ImageFuture[address + 1] = 0x00;
            }

            // Codes Site
            dbConnect.Requete("SELECT * FROM CodesSites WHERE IdCentrale = " + Index);

            // Codes are packed back to back as 2-byte little-endian values in query order; there
            // are 16 slots between ZoneCodesSite and ZoneCodesDistributeur.
            address = ZoneCodesSite;
            while (dbConnect.Read())
            {
                int val = dbConnect.GetInt("Code");
                ImageFuture[address++] = (byte)(val & 0xFF);
                ImageFuture[address++] = (byte)(val >> 8);
            }

            // Codes Distributeur
            dbConnect.Requete("SELECT * FROM CodesDistributeurs WHERE IdCentrale = " + Index);

            // Distributor codes use the same packing, starting at ZoneCodesDistributeur.
            address = ZoneCodesDistributeur;
            while (dbConnect.Read())
            {
                int val = dbConnect.GetInt("Code");
                ImageFuture[address++] = (byte)(val & 0xFF);
                ImageFuture[address++] = (byte)(val >> 8);
            }

            // Paramètre des utilisateurs
            dbConnect.Requete("SELECT * FROM Utilisateurs ORDER BY IdUtilisateur");
            while (dbConnect.Read())
            {
                // Each user takes 36 bytes at 193472 + 36 × (id − 1); ZoneIndexIdentifiants −
                // ZoneUtilisateurs = 540000 bytes, room for 15000 users.
                address = ZoneUtilisateurs + (dbConnect.GetInt("IdUtilisateur") - 1) * 36;

                int idAccompagnateur = dbConnect.GetInt("IdAccompagnateur");
                int idGroupeAccompagnateur = dbConnect.GetInt("IdGroupeAccompagnateur");
                // accom defaults to 0xFFFF with no marker. An individual accompagnateur sets
                // marker 0x10 (the value of ZoneModulesExtension) and its id; a group
                // accompagnateur, checked second, overrides it with 0x20 and the group id.
                int accom = 0xFFFF;
                int extModule = 0;

                if (idAccompagnateur > 0)
                {
                    extModule = ZoneModulesExtension;
                    accom = idAccompagnateur;
                }

                // Le groupe principal peut être accompagnant
                if (idGroupeAccompagnateur > 0)
                {
                    extModule = 0x20;
                    accom = idGroupeAccompagnateur;
                }

                ImageFuture[address] = (byte)dbConnect.GetInt("FlagNombrePassages");
                ImageFuture[address + 1] = (byte)dbConnect.GetInt("FlagRazAPB");

                int val = dbConnect.GetInt("Groupe1");
                ImageFuture[address + 2] = (byte)(val);
                ImageFuture[address + 3] = (byte)(val >> 8);

                byte flags = (byte)((dbConnect.GetBool("Alarme") ? 0x01 : 0x00) +
                                    (dbConnect.GetBool("RazAPB") ? 0x02 : 0x00) +
                                    (dbConnect.GetBool("Passe") ? 0x04 : 0x00));

                // Byte 4 adds the flag bits (1 Alarme, 2 RazAPB, 4 Passe, 8 for a non-zero Statut)
                // and the accompaniment marker. Alarme and Passe with Statut 1 and a group
                // accompagnateur give 0x01 + 0x04 + 0x08 + 0x20 = 0x2D.
                ImageFuture[address + 4] = (byte)(flags +
                            (dbConnect.GetInt("Statut") == 0 ? 0x00 : 0x08) + extModule);

                ImageFuture[address + 5] = (byte)(dbConnect.GetInt("Plage"));

                // Unless DateDebut equals the value compared here, start and end go in as 4-byte
                // little-endian second counts at bytes 6–9 and 10–13; otherwise both stay 0xFF.
                DateTime date = dbConnect.GetDate("DateDebut");
                if (date.ToString("yyyy/MM/dd HH:mm") != "2000/01/01 00:00")
                {
                    int dateSeconds = (int)Outils.GetNbSeconds(date);
                    ImageFuture[address + 6] = (byte)(dateSeconds);
                    ImageFuture[address + 7] = (byte)(dateSeconds >> 8);
                    ImageFuture[address + 8] = (byte)(dateSeconds >> 16);
                    ImageFuture[address + 9] = (byte)(dateSeconds >> 24);

                    dateSeconds = (int)Outils.GetNbSeconds(dbConnect.GetDate("DateFin"));
                    ImageFuture[address + 10] = (byte)(dateSeconds);
                    ImageFuture[address + 11] = (byte)(dateSeconds >> 8);
                    ImageFuture[address + 12] = (byte)(dateSeconds >> 16);
                    ImageFuture[address + 13] = (byte)(dateSeconds >> 24);
                }

                // The second and third groups and the code are written only when positive;
                // otherwise their bytes stay 0xFF.
                val = dbConnect.GetInt("Groupe2");
                if (val > 0)
                {
                    ImageFuture[address + 14] = (byte)(val);
                    ImageFuture[address + 15] = (byte)(val >> 8);
                }

                val = dbConnect.GetInt("Groupe3");
                if (val > 0)
                {
                    ImageFuture[address + 16] = (byte)(val);
                    ImageFuture[address + 17] = (byte)(val >> 8);
                }

                int passages = dbConnect.GetInt("NombrePassages");
                ImageFuture[address + 18] = (byte)(passages);
                ImageFuture[address + 19] = (byte)(passages >> 8);

                ImageFuture[address + 20] = (byte)accom;
                ImageFuture[address + 21] = (byte)(accom >> 8);

                long code = dbConnect.GetLong("Code");
                if (code > 0)
                {
                    ImageFuture[address + 22] = (byte)(code & 0xFF);
                    ImageFuture[address + 23] = (byte)(code >> 8);
                    ImageFuture[address + 24] = (byte)(code >> 16);
                    ImageFuture[address + 25] = (byte)(code >> 24);
                }

                // Profile bytes 26–35 are written only for a positive Profil. Byte 30 reuses the
                // user's flag bits with StatutProfil, and keeps the accompaniment marker only when
                // AccompagneProfil is set.
                int iDProfil = dbConnect.GetInt("Profil");
                if (iDProfil > 0)
                {
                    if (!dbConnect.GetBool("AccompagneProfil"))
                        extModule = 0;

                    ImageFuture[address + 26] = (byte)iDProfil;
                    ImageFuture[address + 27] = (byte)dbConnect.GetInt("TypeProfil");

                    val = dbConnect.GetInt("GroupeProfil1");
                    ImageFuture[address + 28] = (byte)(val);
                    ImageFuture[address + 29] = (byte)(val >> 8);

                    ImageFuture[address + 30] = (byte)(flags + (dbConnect.GetInt("StatutProfil") == 0 ? 0x00 : 0x08) + extModule);
                    ImageFuture[address + 31] = (byte)dbConnect.GetInt("PlageProfil");

                    val = dbConnect.GetInt("GroupeProfil2");
                    if (val > 0)
                    {
                        ImageFuture[address + 32] = (byte)(val);
                        ImageFuture[address + 33] = (byte)(val >> 8);
                    }

                    val = dbConnect.GetInt("GroupeProfil3");
                    if (val > 0)
                    {
                        ImageFuture[address + 34] = (byte)(val);
                        ImageFuture[address + 35] = (byte)(val >> 8);
                    }
                }
            }

            // Paramètre des identifiants
            dbConnect.Requete("SELECT IdIdentifiant,Numero,IdUtilisateur,Statut FROM Identifiants ORDER BY IdUtilisateur");
            while (dbConnect.Read())
            {
                // Each identifier has a 2-byte user reference in the index zone at 733472 + 2 ×
                // (id − 1) and a 4-byte little-endian number at 763472 + 4 × (id − 1). Status 0
                // keeps the user id, or 0xFFFF when there is no user; statuses 1 and 2 store
                // 0xFFFD and 0xFFFE instead of the user.
                int idUtilisateur = dbConnect.GetInt("IdUtilisateur");
                switch (dbConnect.GetInt("Statut"))
                {
                    case 0:
                        idUtilisateur = idUtilisateur == 0 ? 0xFFFF : idUtilisateur;
                        break;
                    case 1:
                        idUtilisateur = 0xFFFD;
                        break;
                    case 2:
                        idUtilisateur = 0xFFFE;
                        break;
                }

                int pos = ZoneIndexIdentifiants + (dbConnect.GetInt("IdIdentifiant") - 1) * 2;

                ImageFuture[pos] = (byte)(idUtilisateur);
                ImageFuture[pos + 1] = (byte)(idUtilisateur >> 8);

                pos = ZoneIdentifiants + (dbConnect.GetInt("IdIdentifiant") - 1) * 4;
                long code = dbConnect.GetLong("Numero");
                ImageFuture[pos] = (byte)(code & 0xFF);
                ImageFuture[pos + 1] = (byte)(code >> 8);
                ImageFuture[pos + 2] = (byte)(code >> 16);
                ImageFuture[pos + 3] = (byte)(code >> 24);
            }

            dbConnect.Close();
        }

        /// <summary>
        /// Returns the group offset for a reader position: 0 for positions 1–2, then one value per
        /// block of four (3–6 → 2, 7–10 → 6, 11–14 → 10). Adding LecteurMemeComportement to it
        /// gives the principal reader's position.
        /// </summary>
        internal static int GetPremierLecteurModule(int position)
        {
            return position > 2 ? (((position - 3) / 4) * 4) + 2 : 0;
        }

        /// <summary>
        /// Builds the automatisme as hex: 01 when active or FF otherwise, four 8-byte conditions
        /// separated by three 1-byte operators, then four 6-byte actions. Empty fields become
        /// zeros; a non-empty value of another length shifts every field after it.
        /// </summary>
        private string GetAutomatisme(bool actif, string condition1, string condition2,
                                      string condition3, string condition4, int operateur1, int operateur2,
                                      int operateur3, string action1, string action2, string actionContraire1,
                                      string actionContraire2)
        {
            return (actif ? "01" : "FF") + GetCondition(condition1) + operateur1.ToString("X02") +
                GetCondition(condition2) + operateur2.ToString("X02") + GetCondition(condition3) +
                operateur3.ToString("X02") + GetCondition(condition4) + GetAction(action1) + 
                GetAction(action2) + GetAction(actionContraire1) + GetAction(actionContraire2);
        }

        private string GetCondition(string condition)
        {
            return condition != "" ? condition : "0000000000000000";
        }

        private string GetAction(string action)
        {
            return action != "" ? action : "000000000000";
        }

        /// <summary>
        /// Parses hex pairs into bytes. Parsing stops at the first invalid or incomplete pair and
        /// returns the bytes read so far, so an empty string gives an empty array.
        /// </summary>
        private Byte[] GetArray(string str)
        {
            List<Byte> liste = new List<Byte>();
            try
            {
                while (str != "")
                {
                    liste.Add(Byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    str = str.Substring(2);
                }
            }
            catch
            {
            }
            return liste.ToArray();
        }

        /// <summary>
        /// Loads the mirror from CheminImages + Index + .img, reading up to TailleImage bytes. On
        /// any failure the header is cleared, which makes the next Connexion choose Initialisation
        /// and so rebuild the controller from a 0xFF mirror.
        /// </summary>
        private void ChargementImageActuelle()
        {
            try
            {
                StreamReader Fichier = new StreamReader(CurrentInstallation.CheminImages + Index + ".img");
                BinaryReader BinReader = new BinaryReader(Fichier.BaseStream);
                ImageActuelle = BinReader.ReadBytes(ImageActuelle.Length);
                BinReader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Entete = "";
            }
        }

        /// <summary>
        /// Deletes the saved mirror; errors are only logged.
        /// </summary>
        private void SuppressionFichierImage()
        {
            try
            {
                File.Delete(CurrentInstallation.CheminImages + Index + ".img");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the saved mirror with ImageActuelle. MiseAJour calls it after all writes have
        /// succeeded and before DemandeMajCentrale; errors are only logged.
        /// </summary>
        private void SauvegardeImageActuelle()
        {
            try
            {
                StreamWriter Fichier = new StreamWriter(CurrentInstallation.CheminImages + Index + ".img");
                BinaryWriter BinWriter = new BinaryWriter(Fichier.BaseStream);
                BinWriter.Write(ImageActuelle);
                BinWriter.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the given array with 0xFF in place.
        /// </summary>
        private void InitImage(ref byte[] image)
        {
            for (int i = 0; i < image.Length; i++)
                image[i] = 0xFF;
        }

        /// <summary>
        /// Reads 16-byte events from a ring of 15000 slots, slot n being at 823888 + 16 × n,
        /// starting from NbEvtBase. A changed wrap count means the ring went past the old pointer.
        /// Without a wrap, base 100 and controller 250 give 150 reads, slots 100–249. With a wrap
        /// and the controller below the base, base 14900 and controller 50 give 15000 − 14850 = 150
        /// reads, slots 14900–14999 then 0–49. The new pointer is saved to the database unless
        /// deletion is requested.
        /// </summary>
        private bool CollecterEvenements(int nbEvtCentrale, int nbDepPileCentrale)
        {
            int adresse;
            PourcentrageCollecte = 0;

            UpdateStatut(Statuts.CollecteEvts);

            // On determine si il y a eu un rebouclage
            bool rebouclage = nbDepPileCentrale != NbDepPileBase;
            int nbATraiter = 0;
            int prochainEvt = NbEvtBase;
            if (nbEvtCentrale >= NbEvtBase)
            {
                // Wrapped and already past the old pointer: the whole ring was overwritten, so all
                // 15000 slots are read, starting at the controller's pointer.
                if (rebouclage)
                {
                    nbATraiter = 15000;
                    prochainEvt = nbEvtCentrale;
                }
                else
                {
                    nbATraiter = nbEvtCentrale - NbEvtBase;
                }
            }
            else if (!rebouclage)
            {
                // Controller count below the stored one without a wrap: nothing is read, and
                // NbEvtBase stays as it was.
                nbATraiter = 0;
            }
            else
            {
                nbATraiter = 15000 - (NbEvtBase - nbEvtCentrale);
            }

            if (nbATraiter > 15000)
                nbATraiter = 15000;

            // Lecture des évènements
            for (int i = 0; i < nbATraiter; i++)
            {
                if (DemandeSuppression)
                    return false;

                // A stop request keeps the events read so far and still saves the pointer below.
                if (!EtatPolling)
                    break;

                //  On lit l'evenement
                adresse = prochainEvt * 16 + ZoneEvenements;
                if (!EmettreTrame(adresse, 16, CodesOp.LectureFlash, "", 3))
                {
                    UpdateStatut(Statuts.Deconnectee);
                    return false;
                }

                TraitementEvt();

                prochainEvt++;

                // Si rebouclage alors on incrémente CompteurDep
                if (prochainEvt == 15000)
                {
                    // The stored wrap count catches up only when the reading itself wraps to slot
                    // 0.
                    NbDepPileBase = nbDepPileCentrale;
                    prochainEvt = 0;
                }


                // nbATraiter is at least 1 inside the loop. The status form is refreshed only when
                // the whole percentage changes, so at most 100 times for 15000 events.
                int pourcentrageCollecte = i * 100 / nbATraiter;
                if (pourcentrageCollecte != PourcentrageCollecte)
                {
                    PourcentrageCollecte = pourcentrageCollecte;
                    UpdateStatut(Statuts.CollecteEvts);
                }
            }

            NbEvtBase = prochainEvt;
            srvCommunication.AjouteCommande("UPDATE Centrales SET ProchainEvt = " + NbEvtBase +
                            ",CompteurEvt = " + nbDepPileCentrale + " WHERE IdCentrale = " + Index);

            UpdateStatut(Statuts.Nominale);

            return true;
        }

        /// <summary>
        /// Splits the 16 bytes in DataReponse into hour, minute, second, day, month and two-digit
        /// year, read as decimal digits, then nature, source, a 4-byte code, a 2-byte passage
        /// number and a 2-byte detail. Hex letters in a date field make int.Parse throw; that event
        /// is then logged and skipped.
        /// </summary>
        private void TraitementEvt()
        {
            try
            {
                DateTime dateHeure = new DateTime(int.Parse(DataReponse.Substring(10, 2)) + 2000,
                                                  int.Parse(DataReponse.Substring(8, 2)),
                                                  int.Parse(DataReponse.Substring(6, 2)),
                                                  int.Parse(DataReponse.Substring(0, 2)),
                                                  int.Parse(DataReponse.Substring(2, 2)),
                                                  int.Parse(DataReponse.Substring(4, 2)));

                int nature = Outils.GetInt8(DataReponse.Substring(12, 2));
                int source = Outils.GetInt8(DataReponse.Substring(14, 2));
                long code = Outils.GetLong(DataReponse.Substring(16, 8));
                int numPassage = Outils.GetInt16(DataReponse.Substring(24, 4));
                int detailValue = Outils.GetInt16(DataReponse.Substring(28, 4));

                Evenement evt = new Evenement(dateHeure, nature, source, code, Index, numPassage, "", "", detailValue);

                if (evt.Nature == 70 || evt.Nature == 71)
                    RelectureCompteur = true;

                // The event is queued to srvCommunication rather than stored here.
                srvCommunication.AjouteCommande(evt);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Takes the module path when ListeModules has entries, otherwise the controller path.
        /// Afterwards the list, the request and Firmware are cleared whatever the outcome, so a
        /// failed update is not retried by itself.
        /// </summary>
        private void MiseAJourFirmware()
        {
            if (ListeModules.Count > 0)
                MiseAJourFirmwareModules();
            else
                MiseAJourFirmwareCentrale();

            ListeModules.Clear();
            MajFirmware = TypeMaj.NonDemandee;
            Firmware.Clear();
        }

        /// <summary>
        /// In Normale mode the controller is first sent MiseAJourFirmware with IndexPIC; Forcee
        /// goes straight to the bootloader lines. Progress goes to the form as ligne × 100 / count
        /// (50 of 200 lines → 25), with −1 on failure and 100 at the end. The status is left at
        /// MiseAJourFirware, or Deconnectee after a failed frame, so the polling loop reconnects
        /// afterwards.
        /// </summary>
        private void MiseAJourFirmwareCentrale()
        {
            UpdateStatut(Statuts.MiseAJourFirware);

            if (MajFirmware == TypeMaj.Normale)
                if (!EmettreTrame(0, 0, CodesOp.MiseAJourFirmware, IndexPIC.ToString("X02"), 3))
                {
                    FrmMajCentrales.MajProgression(Index, -1);
                    return;
                }

            int ligne = 0;
            foreach (string commande in Firmware)
            {
                if (!EmetreTrameBootLoader(commande))
                {
                    FrmMajCentrales.MajProgression(Index, -1);
                    return;
                }

                ligne++;
                FrmMajCentrales.MajProgression(Index, ligne * 100 / Firmware.Count());
            }

            FrmMajCentrales.MajProgression(Index, 100);
        }

        /// <summary>
        /// Updates each listed module in turn, then sends FinCommandeExtension once, whatever the
        /// results.
        /// </summary>
        private void MiseAJourFirmwareModules()
        {
            foreach (int ext in ListeModules)
                MiseAJourFirmwareModule(ext);

            EmettreTrame(0, 0, CodesOp.FinCommandeExtension, "", 3);
        }

        /// <summary>
        /// Each firmware line travels in a CommandeExtension frame sized by its hex length; an
        /// empty reply payload counts as a failure, like a failed frame.
        /// </summary>
        private void MiseAJourFirmwareModule(int numeroSerie)
        {
            if (MajFirmware == TypeMaj.Normale)
                if (!EmettreTrame(0, 5, CodesOp.CommandeExtension, GetTrameExt(numeroSerie), 3) || DataReponse == "")
                {
                    FrmMajModules.MajProgression(numeroSerie, -1);
                    return;
                }

            int ligne = 0;
            foreach (string commande in Firmware)
            {
                if (!EmettreTrame(0, commande.Length / 2, CodesOp.CommandeExtension, commande, 3) || DataReponse == "")
                {
                    FrmMajModules.MajProgression(numeroSerie, -1);
                    return;
                }

                ligne++;
                FrmMajModules.MajProgression(numeroSerie, ligne * 100 / Firmware.Count());
            }

            FrmMajModules.MajProgression(numeroSerie, 100);
        }

        /// <summary>
        /// Builds five bytes: 05, the serial from Outils.GetInt16, 20, then 0x24 XOR both serial
        /// bytes. Serial 0x1234 gives 0x24 ^ 0x34 ^ 0x12 = 0x02 as the last byte.
        /// </summary>
        private string GetTrameExt(int numSerie)
        {
            return "05" + Outils.GetInt16(numSerie) + "20" + (0x24 ^ (numSerie % 256) ^ (numSerie / 256)).ToString("X02");
        }

        /// <summary>
        /// Reads the 64-byte counter zone, which holds 2 bytes per counter, located by the
        /// counter's 1-based IndexCompteurCentrale, as the writes do. Only counters whose value
        /// changed are reported.
        /// </summary>
        private void LectureCompteur()
        {
            // The flag is cleared before the read, so after a failed read the counters are not
            // read again until an event sets it. The reply holds 4 hex characters per counter;
            // IndexCompteurCentrale 3 reads characters 8–11, the bytes at addresses 68–69.
            RelectureCompteur = false;
            if (Compteurs.Count == 0) return;

            if (EmettreTrame(ZoneCompteurs, ZoneCompteurs, CodesOp.LectureEEPROM, "", 3))
            {
                int valCompteur;

                foreach (Compteur compteur in Compteurs)
                {
                    valCompteur = Outils.GetInt16(DataReponse.Substring((compteur.IndexCompteurCentrale - 1) * 4, 4));
                    if (valCompteur != compteur.Valeur)
                    {
                        compteur.Valeur = valCompteur;
                        srvCommunication.AjouteCommande(compteur);
                    }
                }
            }
        }

        /// <summary>
        /// Called from other threads; the command waits for the polling thread's next Polling pass.
        /// </summary>
        public void AjouteCommande(Commande commande)
        {
            semCommandeCentrale.WaitOne();
            ListeCommandes.Add(commande);
            semCommandeCentrale.Release();
        }

        /// <summary>
        /// Each command is taken out under the semaphore and run after the semaphore is released,
        /// so AjouteCommande callers are not blocked during network exchanges. SuppressionCompteur
        /// only drops the local counter and writes nothing to the controller.
        /// </summary>
        private void TraitemementCommandes()
        {
            while (ListeCommandes.Count > 0)
            {
                semCommandeCentrale.WaitOne();
                Commande command = ListeCommandes[0];
                ListeCommandes.RemoveAt(0);
                semCommandeCentrale.Release();

                switch (command.TypeCommande)
                {
                    case Commande.Type.OuvertureGTC:
                        OuvertureLecteur(command.Parametre1);
                        break;

                    case Commande.Type.ConfigAuto:
                        ConfigAuto(command.Parametre1, command.Parametre2);
                        break;

                    case Commande.Type.AjoutCompteur:
                        AjoutCompteur(command.Compteur);
                        break;

                    case Commande.Type.ModificationCompteur:
                        MiseAJourCompteur(command.Compteur);
                        break;

                    case Commande.Type.SuppressionCompteur:
                        Compteur compteur = GetCompteur(command.Compteur);
                        if (compteur != null)
                            Compteurs.Remove(compteur);
                        break;
                }
            }
        }

        /// <summary>
        /// Rereads the single dongle byte at ZoneDongle. A successful read puts the status back to
        /// Nominale; a failed one sets ValDongle to 0.
        /// </summary>
        public void GestionDongle()
        {
            if (!EmettreTrame(ZoneDongle, 1, CodesOp.LectureEEPROM, "", 3))
            {
                UpdateStatut(Statuts.Deconnectee);
                ValDongle = 0;
                return;
            }
            if (Statut != Statuts.Nominale)
                UpdateStatut(Statuts.Nominale);

            ValDongle = GetValeurDongle(DataReponse.Substring(0, 2));
        }
        /// <summary>
        /// With bit 7 set, the low seven bits count tens, so 0x85 gives 5 × 10 = 50; otherwise the
        /// value is used as is, so 0x32 also gives 50.
        /// </summary>
        public int GetValeurDongle(string dongle)
        {
            int valeur = Outils.GetInt8(dongle);

            if ((valeur & 0x80) > 0)
                return (valeur & 0x7F) * 10;

            return valeur;
        }

        /// <summary>
        /// Writes the counter's 2-byte value at 64 + 2 × (IndexCompteurCentrale − 1) and adds the
        /// counter to the local list only if the write succeeded.
        /// </summary>
        private void AjoutCompteur(Compteur compteur)
        {
            if (EmettreTrame(ZoneCompteurs + (compteur.IndexCompteurCentrale - 1) * 2, 2,
                             CodesOp.EcritureEEPROM, Outils.GetInt16(compteur.Valeur), 3))
                Compteurs.Add(compteur);
        }

        /// <summary>
        /// Makes the same write as AjoutCompteur; the local counter with the same Index takes the
        /// new value only after the write succeeds.
        /// </summary>
        private void MiseAJourCompteur(Compteur compteur)
        {
            if (EmettreTrame(ZoneCompteurs + (compteur.IndexCompteurCentrale - 1) * 2, 2, CodesOp.EcritureEEPROM, 
                             Outils.GetInt16(compteur.Valeur), 3))
            {
                Compteur cpt = GetCompteur(compteur);
                if (cpt != null)
                    cpt.Valeur = compteur.Valeur;
            }
        }

        /// <summary>
        /// Matches on Index, not on IndexCompteurCentrale; returns null when no counter matches.
        /// </summary>
        private Compteur GetCompteur(Compteur compteur)
        {
            foreach (Compteur cpt in Compteurs)
                if (compteur.Index == cpt.Index)
                    return cpt;
            return null;
        }

        /// <summary>
        /// Returns 0 when no counter has this Index, the same result as a counter holding 0.
        /// </summary>
        public int GetValeurCompteur(int idCompteur)
        {
            foreach (Compteur cpt in Compteurs)
                if (cpt.Index == idCompteur)
                    return cpt.Valeur;

            return 0;
        }
    }
}
