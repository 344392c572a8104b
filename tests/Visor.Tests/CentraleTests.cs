/*
 * Exercises communication with the simulated controller on a new Access installation for each
 * test. The tests cover configuration download, event collection, door opening, counter read and
 * write, firmware upload, connection failures and the reader limit without a licence. The
 * constructor inserts one controller, two readers, group 2, one user with badge 1234567 and a
 * counter. Each test calls Demarrer, which loads readers and then controllers as the program does,
 * and checks results through the simulated process's control port or through database queries
 * polled with Attendre. Dispose stops communication and clears the static lists before killing the
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Visor.Tests
{
    /// <summary>
    /// Les travaux des centrales, contre la centrale simulée : chaque essai démarre la communication sur une
    /// installation neuve comme le programme (ChargementCentrales) et l'arrête comme à sa fermeture.
    /// </summary>
    public class CentraleTests : IDisposable
    {
        readonly CentraleSimulee simulee = new CentraleSimulee();
        readonly srvCommunication serveur = new srvCommunication();
        /// <summary>
        /// Database ids taken after each insert; idLecteur2 is the reader used for the door and
        /// tamper checks.
        /// </summary>
        readonly int idCentrale, idLecteur1, idLecteur2;

        public CentraleTests()
        {
            Dossier.InstallationAccess();
            CentraleSimulee.LeveArret();
            TypeEvenements.Chargement();

            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
            idCentrale = db.GetIndex("Centrales", "IdCentrale");
            // Reader 1 at position 1 has type 1, 26 bits and anti-passback Entrée, so a pass on it
            // sets the user's Presence to Entrée.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement,Type,NombreBits,APB) VALUES (?,?,?,?,?,?,?)", "Entrée", idCentrale, 1, 1, 1, 26, (int)APB.Entrée);
            idLecteur1 = db.GetIndex("Lecteurs", "IdLecteur");
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Sortie", idCentrale, 2, 2);
            idLecteur2 = db.GetIndex("Lecteurs", "IdLecteur");
            db.RequeteBase("INSERT INTO Groupes (IdGroupe,Libelle) VALUES (?,?)", 2, "Personnel");
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom,Groupe1) VALUES (?,?,?,?)", 1, "Dupont", "Jean", 2);
            // Badge 1234567 belongs to user 1, whose Groupe1 is 2.
            db.RequeteBase("INSERT INTO Identifiants (IdIdentifiant,Numero,IdUtilisateur) VALUES (?,?,?)", 1, 1234567.0, 1);
            // Controller-side counter 3 starts at 5 in the database.
            db.RequeteBase("INSERT INTO Compteurs (IdCompteurCentrale,IdCentrale,Libelle,Valeur) VALUES (?,?,?,?)", 3, idCentrale, "Parking", 5);
            db.Close();
        }

        /// <summary>
        /// Démarrage comme MDIMain : lecteurs chargés, puis centrales de la base connectées
        /// </summary>
        Centrale Demarrer(bool connectee = true)
        {
            // Readers are reloaded here rather than in the constructor, so a reader a test inserts
            // before Demarrer, as the licence test does, is in the list.
            Lecteurs.Liste.Clear();
            Lecteurs.Chargement();
            serveur.ChargementCentrales();
            Centrale centrale = srvCommunication.lstCentrales[0];
            // With connectee false nothing is awaited, for tests whose controllers never reach
            // Nominale.
            if (connectee)
                Assert.True(CentraleSimulee.Configuree(centrale), "statut " + centrale.Statut);
            return centrale;
        }

        public void Dispose()
        {
            // Arret clears lstCentrales; otherwise the next test's lstCentrales[0] would be this
            // test's controller.
            CentraleSimulee.Arret(serveur);
            simulee.Dispose();
        }

        [Fact]
        public void UneCentraleCreeeEnBaseSeConnecteEtRecoitSaConfiguration()
        {
            Demarrer();
            Assert.Contains("maj=1", simulee.Controle("etat"));
            // 1A is 26 in hex.
            Assert.Equal("021A", simulee.Controle("flash 192 2"));            // lecteur 1 : Wiegand 26 bits
            Assert.Equal("01010200", simulee.Controle("flash 193472 4"));     // utilisateur 1 : groupe 2
            // 1234567 is 0x12D687, stored little-endian as 87 D6 12 00.
            Assert.Equal("87D61200", simulee.Controle("flash 763472 4"));     // badge 1234567
            // Once configured, the controller row has a non-empty Entete.
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT COUNT(*) AS N FROM Centrales WHERE Entete <> ''") == 1));
        }

        [Fact]
        public void UnEvenementEstCollecteAvecSonLecteurEtSonUtilisateur()
        {
            Demarrer();
            // Nature 10 on reader position 1 with badge 1234567, then nature 40 on position 2.
            simulee.Controle("evt 10 1 1234567 1 2");
            simulee.Controle("evt 40 2 0");
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT COUNT(*) AS N FROM Evenements WHERE Nature = 10 AND Identifiant = 1234567 AND IdLecteur = ? AND IdUtilisateur = 1 AND Nom <> ''", idLecteur1) == 1));
            // The nature 40 event sets reader 2's state to Effraction.
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT Etat AS N FROM Lecteurs WHERE IdLecteur = ?", idLecteur2) == (int)Lecteur.Etat.Effraction));
            Assert.Equal((int)APB.Entrée, Dossier.Valeur("SELECT Presence AS N FROM Utilisateurs WHERE IdUtilisateur = 1"));
            // ProchainEvt reaches 2 once both events have been collected.
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT ProchainEvt AS N FROM Centrales") == 2));
        }

        [Fact]
        public void LOuvertureDUnePorteArriveALaCentrale()
        {
            Demarrer();
            // The reader id is passed as a string; the simulated controller then lists position 2
            // among its opened doors.
            srvCommunication.CommandeLecteurs(idLecteur2.ToString());
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("etat").Contains("ouvertures=[2]")));
        }

        [Fact]
        public void UnCompteurEstReluPuisEcritDansLaCentrale()
        {
            Centrale centrale = Demarrer();
            // La centrale neuve compte 0 : la valeur 5 de la base est remplacée par la sienne
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT Valeur AS N FROM Compteurs") == 0));
            int idCompteur = Dossier.Valeur("SELECT IdCompteur AS N FROM Compteurs");
            // Value 300 is written to the counter that is number 3 on the controller side, the one
            // the constructor inserted.
            srvCommunication.GestionCompteur(idCentrale, new Compteur(idCompteur, 300, 3), false, true, false);
            // 300 is 0x012C, written little-endian as 2C01 at EEPROM address 68.
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("eeprom 68 2") == "2C01"));
            Assert.True(CentraleSimulee.Attendre(() => centrale.GetValeurCompteur(idCompteur) == 300));
        }

        [Fact]
        public void LesLignesDuMicrologicielArriventAuChargeur()
        {
            Centrale centrale = Demarrer();
            // The firmware file is a SQLite database placed in the tests' temporary folder under a
            // unique name.
            string fichier = Path.Combine(Dossier.Preparer(), Guid.NewGuid().ToString("N") + ".bin");
            using (var cnx = new SqliteConnection("Data Source=" + fichier))
            {
                cnx.Open();
                SqliteCommand cmd = cnx.CreateCommand();
                // Two hex lines and a version row of type 10 for PIC 2; the simulated loader is
                // expected to receive both lines and name PIC 2 in its output.
                cmd.CommandText = "CREATE TABLE FichierHex (Ligne TEXT); CREATE TABLE Version (Type INTEGER, IndexPIC INTEGER);" +
                                  "INSERT INTO FichierHex VALUES ('100000000C94340C0C94510C0C94510C0C94510C4C'), ('00000001FF'); INSERT INTO Version VALUES (10, 2)";
                cmd.ExecuteNonQuery();
            }
            Assert.True(srvCommunication.MajFirmwareCentrales(new List<int> { idCentrale }, fichier, 0));
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("etat").Contains("lignes=2")));
            Assert.Contains("chargeur du PIC 2", simulee.Sortie);
            // After the upload, the controller returns to Nominale.
            Assert.True(CentraleSimulee.Attendre(() => centrale.Statut == Centrale.Statuts.Nominale));
        }

        [Fact]
        public void UnMauvaisMotDePasseEtUnPortInjoignableDonnentLeurStatut()
        {
            var db = new mdlDatabase();
            // Sets the password of the only controller so far. The second controller, inserted
            // next, points at a port freed just before, so nothing answers there.
            db.RequeteBase("UPDATE Centrales SET MotDePasse = ?", "abc");
            db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Absente", "127.0.0.1", CentraleSimulee.PortsLibres(1)[0]);
            db.Close();
            Demarrer(false);
            Assert.True(CentraleSimulee.Attendre(() => srvCommunication.lstCentrales[0].Statut == Centrale.Statuts.MotDePasseIncorrect));
            Assert.True(CentraleSimulee.Attendre(() => srvCommunication.lstCentrales[1].Statut == Centrale.Statuts.EchecConnexion));
        }

        [Fact]
        public void SansLicenceLaLimiteDeDeuxLecteursTient()
        {
            var db = new mdlDatabase();
            // A third reader, one more than the two-reader limit expected without a licence.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Quai", idCentrale, 3, 3);
            db.Close();
            Centrale centrale = Demarrer();
            // The simulated controller's EEPROM byte 51 reads 00, and the program derives
            // ValDongle 0 and MaxLecteurs 2 from it.
            Assert.Equal("00", simulee.Controle("eeprom 51 1"));
            Assert.Equal(0, centrale.ValDongle);
            Assert.True(CentraleSimulee.Attendre(() => CurrentInstallation.MaxLecteurs == 2));

            // UpdateDongle de la fenêtre principale, sur ses deux seuls contrôles utiles
            var fenetre = (MDIMain)FormatterServices.GetUninitializedObject(typeof(MDIMain));
            GC.SuppressFinalize(fenetre);
            var libelle = new ToolStripStatusLabel();
            typeof(MDIMain).GetField("lblVersion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, libelle);
            using (var minuterie = new System.Windows.Forms.Timer())
            {
                typeof(MDIMain).GetField("timerDongle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, minuterie);
                typeof(MDIMain).GetMethod("UpdateDongle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, null);
            }
            // UpdateDongle sets the label to the resource name followed by LIGHT and raises
            // ErreurDongle, which Arret resets for the next test.
            Assert.Equal(Properties.Resources.Nom + " LIGHT", libelle.Text);
            Assert.True(CurrentInstallation.ErreurDongle);

            // Trois lecteurs pour une limite de deux : la centrale ne collecte plus
            Thread.Sleep(200);
            simulee.Controle("evt 10 1 1234567 1 2");
            // The absence of an event cannot be polled with Attendre, so a fixed wait comes before
            // the count.
            Thread.Sleep(1500);
            Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM Evenements"));
        }
    }
}
