using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Travaux du matériel menés par les fiches du programme (centrale, module de portes, compteur), la remise à
    /// zéro de l'anti-passback et les ordres d'un poste distant, contre la centrale simulée.
    /// </summary>
    public class MaterielTests : IDisposable
    {
        /// <summary>
        /// One simulator per test; its Port is written into every controller the tests create, so
        /// each controller talks to this simulator.
        /// </summary>
        readonly CentraleSimulee simulee = new CentraleSimulee();
        /// <summary>
        /// The instance only loads controllers; the loaded list is the static
        /// srvCommunication.lstCentrales, which is why the tests read controllers from there.
        /// </summary>
        readonly srvCommunication serveur = new srvCommunication();

        public MaterielTests()
        {
            Dossier.InstallationAccess();
            CentraleSimulee.LeveArret();
            TypeEvenements.Chargement();
            // Lecteurs.Liste is static and would keep readers from an earlier test; the first test
            // expects exactly 2 entries after creating one controller.
            Lecteurs.Liste.Clear();
        }

        public void Dispose()
        {
            // The server is handed to CentraleSimulee.Arret and stopped before the simulator is
            // disposed.
            CentraleSimulee.Arret(serveur);
            simulee.Dispose();
        }

        /// <summary>
        /// Une centrale sur la centrale simulée, créée par sa fiche sous le noeud du site alors que la communication
        /// tourne déjà (comme la première centrale proposée par la fenêtre principale) ; rend son noeud une fois
        /// la centrale connectée et configurée
        /// </summary>
        TreeNode CreationCentrale()
        {
            // Controllers are loaded before the form saves anything, so the server is already
            // running when the new controller is written.
            serveur.ChargementCentrales();
            var site = new TreeNode("Site");
            var fiche = new FrmCentrale(null, site);
            Champ<TextBox>(fiche, "txtAdresseIP").Text = "127.0.0.1";
            // The simulator's port goes into the form, so the saved controller connects to it.
            Champ<TextBox>(fiche, "txtPort").Text = simulee.Port.ToString();
            Clic(fiche, "btnOK_Click");             // le premier OK montre l'onglet des portes
            // The tab change is simulated by calling its handler; Clic passes a null sender and
            // EventArgs.Empty or null.
            Clic(fiche, "tabControl1_Selected");
            Clic(fiche, "btnOK_Click");
            // Exactly one child under the site node means the form added one controller node.
            Assert.Equal(1, site.Nodes.Count);
            // Index 0 assumes the new controller is the only one loaded.
            Centrale centrale = srvCommunication.lstCentrales[0];
            // The status is added to the message so a failed wait shows what state the controller
            // reached.
            Assert.True(CentraleSimulee.Configuree(centrale), "statut " + centrale.Statut);
            return site.Nodes[0];
        }

        [Fact]
        public void UneCentraleCreeeParSaFicheEstDansLArbreEtRecoitSaConfiguration()
        {
            TreeNode noeud = CreationCentrale();
            // The form created two reader nodes under LecteursCentrale, matched by two entries in
            // the static list and, below, two door rows.
            Assert.Equal(2, noeud.Nodes["LecteursCentrale"].Nodes.Count);
            Assert.Equal(2, Lecteurs.Liste.Count);
            // The simulator's state text must carry maj=1 once configuration was sent.
            Assert.Contains("maj=1", simulee.Controle("etat"));
            // The controller node's Tag holds its database id, used as the IdCentrale filter.
            Assert.Equal(2, Dossier.Valeur("SELECT COUNT(*) AS N FROM Portes WHERE IdCentrale = ?", (int)noeud.Tag));
        }

        [Fact]
        public void UnModuleDePortesCreeParSaFicheEstDeclareALaCentrale()
        {
            TreeNode noeud = CreationCentrale();
            var fiche = new FrmModulePortes(null, noeud.Nodes["ModulesPortes"]);
            // 0x1234 is stored low byte first, so two flash bytes at 16 read back as "3412".
            Champ<NumericUpDown>(fiche, "numSerie").Value = 0x1234;
            Clic(fiche, "btnOK_Click");             // le premier OK montre l'onglet des portes
            Clic(fiche, "tabControl1_Selected");
            Clic(fiche, "btnOK_Click");
            // The new module node holds 4 child nodes.
            Assert.Equal(4, noeud.Nodes["ModulesPortes"].Nodes[0].Nodes.Count);
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("flash 16 2") == "3412"));      // module en position 1
            Assert.Equal("01", simulee.Controle("flash 7 1"));                                          // la centrale a des modules

            // Même numéro de série sur la même centrale : refusé par la fiche, rien n'est écrit
            fiche = new FrmModulePortes(null, noeud.Nodes["ModulesPortes"]);
            // VerifieSaisie is invoked by reflection instead of clicking OK; its false result is
            // the refusal, and the form goes no further.
            Champ<NumericUpDown>(fiche, "numSerie").Value = 0x1234;
            Assert.False((bool)typeof(FrmModulePortes).GetMethod("VerifieSaisie", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fiche, null));
        }

        [Fact]
        public void UnCompteurCreePuisModifieParSaFicheArriveALaCentrale()
        {
            TreeNode noeud = CreationCentrale();
            var fiche = new FrmCompteur(null, noeud.Nodes["Compteurs"]);
            // 42 is 0x2A, read back low byte first as "2A00" from two EEPROM bytes at 64.
            Champ<NumericUpDown>(fiche, "numValeur").Value = 42;
            Clic(fiche, "btnOK_Click");
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("eeprom 64 2") == "2A00"));

            // Passing the existing counter node as first argument opens the form on that counter,
            // whose field shows the stored 42.
            fiche = new FrmCompteur(noeud.Nodes["Compteurs"].Nodes[0], noeud.Nodes["Compteurs"]);
            Assert.Equal(42, (int)Champ<NumericUpDown>(fiche, "numValeur").Value);
            // 7 is read back as "0700" from the same two bytes; only one counter row exists, so
            // the query below needs no filter.
            Champ<NumericUpDown>(fiche, "numValeur").Value = 7;
            Clic(fiche, "btnOK_Click");
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("eeprom 64 2") == "0700"));
            Assert.Equal(7, Dossier.Valeur("SELECT Valeur AS N FROM Compteurs"));

            // La saisie d'un compteur sur le plan refuse une valeur négative
            var saisie = new FrmSaisie(TypesSaisie.Compteur, "Compteur", "-5", true);
            // Clic runs OK without showing the form; a DialogResult other than OK means -5 was
            // refused.
            Clic(saisie, "btnOK_Click");
            Assert.NotEqual(DialogResult.OK, saisie.DialogResult);
        }

        [Fact]
        public void LePassageDUnUtilisateurQuiRemetAZeroLAntiPassbackBasculeTousLesUtilisateurs()
        {
            var db = new mdlDatabase();
            // Rows are written straight to the database instead of through forms, then loaded
            // below: readers before controllers.
            db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
            int idCentrale = db.GetIndex("Centrales", "IdCentrale");
            // A single entry reader at position 1 of the controller.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement,APB) VALUES (?,?,?,?,?)", "Entrée", idCentrale, 1, 1, (int)APB.Entrée);
            // User 1 has RazAPB set; user 2 starts present as entered, with FlagRazAPB 1, so it
            // has something to be reset from.
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom,RazAPB,FlagRazAPB) VALUES (?,?,?,?,?)", 1, "Garde", "Paul", 1, 1);
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom,FlagRazAPB,Presence) VALUES (?,?,?,?,?)", 2, "Martin", "Luc", 1, (int)APB.Entrée);
            db.Close();
            Lecteurs.Chargement();
            serveur.ChargementCentrales();
            Centrale centrale = srvCommunication.lstCentrales[0];
            Assert.True(CentraleSimulee.Configuree(centrale));
            Assert.Equal("01", simulee.Controle("flash 193509 1"));         // utilisateur 2, octet FlagRazAPB

            // The event string is passed to the simulator as is; the assertions below expect it to
            // reach the program as user 1's pass.
            simulee.Controle("evt 10 1 99 1");
            // User 2's flag goes from 1 to 2 and its presence to 0 in the database, and the same
            // byte in flash from "01" to "02".
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT FlagRazAPB AS N FROM Utilisateurs WHERE IdUtilisateur = 2") == 2));
            Assert.Equal(0, Dossier.Valeur("SELECT Presence AS N FROM Utilisateurs WHERE IdUtilisateur = 2"));
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("flash 193509 1") == "02"));
        }

        [Fact]
        public void LesOrdresDUnPosteDistantPassentParLeServeurEtLeServeurLeurRendLesCompteurs()
        {
            // Une base « SQL Server » neuve, partagée par le serveur et le poste distant
            string serveurSql = "SRV-MAT-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The random eight-character suffix above gives each run its own server name; the data
            // folder is set through VISOR_SQLSERVER_DIR before any connection opens.
            Environment.SetEnvironmentVariable("VISOR_SQLSERVER_DIR", Path.Combine(Dossier.Preparer(), "sqlserver"));
            var maitre = new mdlDatabase(DataBaseTypes.SQLServer, serveurSql, "", "", 0, true, false);
            // The restore runs on a connection to the new server; CurrentInstallation is replaced
            // only afterwards, and every later parameterless mdlDatabase is created after that.
            Assert.True(maitre.RequeteBase("RESTORE DATABASE [" + Properties.Resources.NomBaseSQL + "] FROM DISK = N'" + Path.Combine(Dossier.Preparer(), "TemplateIns.sql") + "' WITH FILE = 1"));
            maitre.Close();
            CurrentInstallation.Installation = new Installation(1, "Serveur", false, true, Dossier.Preparer(), serveurSql, Dossier.Preparer() + "\\", null, 0, "", "");

            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
            int idCentrale = db.GetIndex("Centrales", "IdCentrale");
            // The reader sits at position 2, the number the simulator must later list as opened.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Quai", idCentrale, 2, 2);
            int idLecteur = db.GetIndex("Lecteurs", "IdLecteur");
            db.RequeteBase("INSERT INTO Compteurs (IdCompteurCentrale,IdCentrale,Libelle,Valeur) VALUES (?,?,?,?)", 1, idCentrale, "Parking", 5);
            db.Close();
            Lecteurs.Chargement();
            serveur.ChargementCentrales();
            // This test waits for the Nominale status instead of calling Configuree.
            Assert.True(CentraleSimulee.Attendre(() => srvCommunication.lstCentrales[0].Statut == Centrale.Statuts.Nominale));

            // Le serveur rend aux postes la valeur relue dans la centrale (0 au lieu de 5)
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Valeur("SELECT COUNT(*) AS N FROM OrdresServeur WHERE Ordre = 0 AND Valeur = 0") == 1));

            // Ouverture demandée par un poste distant (Lecteurs.Ouverture sur IsDistante) : la centrale ouvre
            db = new mdlDatabase();
            // CommandeServeur is given 0 and the reader id; the controller is reached only through
            // the server, and the simulator's state then lists door 2.
            db.CommandeServeur(0, idLecteur);
            db.Close();
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("etat").Contains("ouvertures=[2]")));
        }

        [Fact]
        public void LesCodesSitesEnregistresParLeurFenetreArriventALaCentrale()
        {
            TreeNode noeud = CreationCentrale();
            // The window is opened for the controller id taken from the node Tag, and a code is
            // added straight to its list box.
            var fenetre = new FrmCodesSiteDistributeur(true, (int)noeud.Tag);
            Champ<ListBox>(fenetre, "lstCodes").Items.Add(0x1234);
            Clic(fenetre, "btnOK_Click");
            // 0x1234 is stored low byte first as "3412", followed by two bytes reading FF.
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("flash 158128 4") == "3412FFFF"));
        }

        [Fact]
        public void LeMenuDUnNoeudDeLArbreAgitSurLeNoeudCliqueEtNonSurLaSelectionDeLArbre()
        {
            var db = new mdlDatabase();
            // Both controllers are inserted with HorsConnexion 1; GetIndex is called right after
            // the second insert, so idSud is Sud's id.
            foreach (string libelle in new[] { "Nord", "Sud" })
                db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP,HorsConnexion) VALUES (?,?,?,?)", libelle, "127.0.0.1", simulee.Port, 1);
            int idSud = db.GetIndex("Centrales", "IdCentrale");
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale) VALUES (?,?,?)", "Quai", idSud, 1);
            db.Close();
            // The administrator session is opened before MDIMain is built.
            Dossier.Session("Administrateur", "admin");
            var main = new MDIMain();
            try
            {
                main.Show();
                // Clic droit sur un noeud, la racine restant la sélection de l'arbre, puis l'élément du menu
                TreeView arbre = Champ<TreeView>(main, "treeConfigurationSite");
                // Controller nodes under the root are keyed "Centrale" plus the database id.
                TreeNode sud = arbre.Nodes[0].Nodes["Centrale" + idSud];
                // The right click goes through the tree's own mouse handler, so the tree's
                // selection stays on the root; the assertions then show which node the menu
                // handler used.
                Action<TreeNode, string> menu = (noeud, gestionnaire) =>
                {
                    Appelle(main, "treeConfigurationSite_NodeMouseClick", arbre, new TreeNodeMouseClickEventArgs(noeud, MouseButtons.Right, 1, noeud.Bounds.Left, noeud.Bounds.Top));
                    Clic(main, gestionnaire);
                };
                menu(sud, "modifierCentrale_Click");
                // Last() takes the most recently opened FrmCentrale child.
                Assert.Equal("Sud", Champ<TextBox>(main.MdiChildren.OfType<FrmCentrale>().Last(), "txtLibelle").Text);
                menu(sud.Nodes["LecteursCentrale"].Nodes[0], "modifierLecteur_Click");
                Assert.Equal("Quai", Champ<TextBox>(main.MdiChildren.OfType<FrmLecteur>().Last(), "txtLibelle").Text);

                // Reponses answers Yes to the confirmation box raised by the delete.
                Reponses(DialogResult.Yes, () => menu(sud, "supprimerCentrale_Click"));
                Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM Centrales WHERE IdCentrale = ?", idSud));
                Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM Centrales"));
                // Only the Nord node remains under the root.
                Assert.Equal(new[] { "Nord" }, arbre.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void UnChangementDHeureDuSystemeRemetLesCentralesALHeure()
        {
            // Mono ne transmet jamais WM_TIMECHANGE : le message est donné à WndProc de la fenêtre principale, non
            // construite (sa procédure par défaut, appelée après celle du programme, échoue alors : ignoré)
            CreationCentrale();
            Centrale connectee = srvCommunication.lstCentrales[0];
            // A second controller is added only to the static list, with port 1 and no simulator
            // behind it.
            var horsLigne = new Centrale(99, "Hors ligne", "127.0.0.1", 1, "", true, "", "", 0, 0);
            srvCommunication.lstCentrales.Add(horsLigne);
            // GetUninitializedObject gives an MDIMain without running its constructor.
            var fenetre = (MDIMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MDIMain));
            // The message carries a zero handle and code 0x1E; Record.Exception keeps the failure
            // from ending the test.
            Record.Exception(() => typeof(MDIMain).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, new object[] { Message.Create(IntPtr.Zero, 0x1E, IntPtr.Zero, IntPtr.Zero) }));
            // The unconnected controller only has its MajHeure flag raised.
            Assert.True(horsLigne.MajHeure);
            // La centrale connectée reçoit l'heure (op 4) à son prochain cycle et reste nominale
            Assert.True(CentraleSimulee.Attendre(() => !connectee.MajHeure));
            // The time update must not leave the connected controller in any status but Nominale.
            Assert.Equal(Centrale.Statuts.Nominale, connectee.Statut);
        }
    }
}
