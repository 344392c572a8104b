/*
 * Drives the startup and main-window forms the way the program chains them: language choice,
 * installation wizard and list, session checks, rights, shortcuts, remote, preferences, security
 * level and password change. The forms' private handlers and methods are called through the Prive
 * helpers (Champ, Clic, Appelle, Reponses, Traite) instead of real input, and modal children are
 * answered by Reponses. Results are checked in the installations base, in the current
 * installation's base through mdlDatabase or, for the Utilisateurs columns, directly through
 * SQLite. Tests that change the thread cultures or the default language restore them in finally,
 * and every MDIMain created here is closed before the test ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Démarrage (langue, installations, session) et travaux propres à la fenêtre principale, menés
    /// par les fenêtres du programme comme il les enchaîne, sans boîte modale.
    /// </summary>
    public class DemarrageTests
    {
        /// <summary>
        /// xUnit creates a new instance for every fact, so each test starts from a freshly prepared
        /// Access installation.
        /// </summary>
        public DemarrageTests()
        {
            Dossier.InstallationAccess();
        }

        /// <summary>
        /// Colonne V de la première ligne d'une requête sur la base des installations, null sans ligne
        /// </summary>
        static string SelectionUnique(string sql, params object[] valeurs)
        {
            // Opens the installations base, not the current installation's base, reads at most the
            // first row and closes the connection before returning, so callers assert on a plain
            // string.
            var db = new mdlDatabase(Parametres.CheminBaseInstallations);
            db.Requete(sql, valeurs);
            string valeur = db.Read() ? db.GetString("V") : null;
            db.Close();
            return valeur;
        }

        [Fact]
        public void LaLangueChoisieSAppliqueEnCultureSpecifiqueEtSeRetient()
        {
            // Applying a language changes the thread cultures; both are saved here and restored in
            // finally for later tests.
            CultureInfo avant = Thread.CurrentThread.CurrentUICulture, avantFormats = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The same value is set here and in finally, so the test starts and leaves with
                // the same default language whatever ran before.
                Parametres.SetLangueDefaut(-1);
                var choix = new FrmChoixLangue();
                // With chkNePlusDemander ticked, OK is expected to store the chosen index, 0 for
                // the preselected French entry, as the default language.
                Champ<CheckBox>(choix, "chkNePlusDemander").Checked = true;
                Clic(choix, "btnOK_Click");

                Assert.Equal(DialogResult.OK, choix.DialogResult);
                // A specific culture such as fr-FR, not the neutral fr, is needed because only a
                // specific culture can serve as the thread's format culture.
                Assert.Equal("fr-FR", Langues.CurrentCultureInfo.Name);
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal(0, Parametres.GetLangueDefaut());
                // Langue retenue : appliquée sans rien demander
                Assert.Equal(DialogResult.OK, new FrmChoixLangue().ChoixLangue());
            }
            finally
            {
                Parametres.SetLangueDefaut(-1);
                Thread.CurrentThread.CurrentUICulture = avant;
                Thread.CurrentThread.CurrentCulture = avantFormats;
            }
        }

        [Fact]
        public void LAssistantRefuseUnNomVidePuisCreeLaBaseAccessEtLInstallation()
        {
            // A random eight-character suffix keeps the label unique in the shared installations
            // table.
            string nom = "Assistant " + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var assistant = new FrmAssistantInstallation())
            {
                // The wizard is shown because a control's Visible stays false while its form is
                // hidden, and the page and error checks below depend on it.
                assistant.Show();
                // A label made only of spaces counts as empty: Suivant shows the error and stays
                // on the label page.
                Champ<TextBox>(assistant, "txtLibelle").Text = "  ";
                Clic(assistant, "btnSuivant_Click");
                Assert.True(Champ<Label>(assistant, "lblErreur").Visible);
                Assert.True(Champ<Panel>(assistant, "pageLibelle").Visible);

                Champ<TextBox>(assistant, "txtLibelle").Text = nom;
                // Four more clicks move through the remaining pages with their default choices,
                // and the last one closes the wizard with OK.
                for (int etape = 0; etape < 4; etape++)
                    Clic(assistant, "btnSuivant_Click");

                Assert.Equal(DialogResult.OK, assistant.DialogResult);
                Installation installation = assistant.Installation;
                Assert.True(File.Exists(installation.CheminBase));
                Assert.Equal(nom, SelectionUnique("SELECT Libelle AS V FROM Installations WHERE IdInstallation = ?", installation.Index));
                // The new base must open with the password the installation holds.
                var db = new mdlDatabase(DataBaseTypes.Access, installation.CheminBase, "", installation.Password, 0, false, false);
                Assert.True(db.Open);
                db.Close();
            }
        }

        [Fact]
        public void UneBaseSqlServerPresenteSertAuxInstallationsLocaleEtDistante()
        {
            // Serveur de remplacement qui tient déjà la base (restaurée du modèle TemplateIns.sql)
            Environment.SetEnvironmentVariable("VISOR_SQLSERVER_DIR", Path.Combine(Dossier.Preparer(), "sqlserver"));
            // The server folder is created in the replacement's directory set just above.
            var serveur = new mdlDatabase(DataBaseTypes.SQLServer, "SRV-ESSAI", "", "", 0, true, false);
            // The template backup is restored into the database named by NomBaseSQL, so both
            // wizard runs find the base already in place.
            Assert.True(serveur.RequeteBase("RESTORE DATABASE [" + Properties.Resources.NomBaseSQL + "] FROM DISK = N'" + Path.Combine(Dossier.Preparer(), "TemplateIns.sql") + "' WITH FILE = 1"));
            serveur.Close();

            // The same steps run twice, first as the local installation and then as a remote one;
            // both must point at SRV-ESSAI.
            foreach (bool distante in new[] { false, true })
            {
                using (var assistant = new FrmAssistantInstallation())
                {
                    assistant.Show();
                    Champ<TextBox>(assistant, "txtLibelle").Text = distante ? "Poste distant" : "Serveur local";
                    // The clicks go through the label page, the base type page and the server page
                    // with its local or remote choice, then finish.
                    Clic(assistant, "btnSuivant_Click");
                    Champ<RadioButton>(assistant, "rdSqlServer").Checked = true;
                    Clic(assistant, "btnSuivant_Click");
                    Champ<TextBox>(assistant, "txtServeur").Text = "SRV-ESSAI";
                    Champ<RadioButton>(assistant, "rdInstallationDistante").Checked = distante;
                    Clic(assistant, "btnSuivant_Click");
                    Clic(assistant, "btnSuivant_Click");

                    Assert.Equal(DialogResult.OK, assistant.DialogResult);
                    Installation installation = assistant.Installation;
                    Assert.True(installation.SqlServer);
                    Assert.Equal(distante, installation.Distante);
                    // For a SQL Server installation, CheminBase holds the server name rather than
                    // a file path, and the query requires SqlServer = 1.
                    Assert.Equal("SRV-ESSAI", SelectionUnique("SELECT CheminBase AS V FROM Installations WHERE IdInstallation = ? AND SqlServer = 1", installation.Index));

                    // Each new installation is made current and a session is opened on it as
                    // Administrateur, so the restored base must serve a login.
                    CurrentInstallation.Installation = installation;
                    Dossier.Session("Administrateur", "admin");
                }
            }
        }

        [Fact]
        public void LaListeOuvreModifieSauvegardeEtRestaureUneInstallation()
        {
            // Une installation Access créée comme le fait FrmInstallation
            string nom = "Liste" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // CreationBaseAccess writes the base under RepInstallations; Save then records the
            // installation in the installations table.
            var installation = new Installation(nom, "", Properties.Resources.Installation);
            Assert.True(FrmInstallation.CreationBaseAccess(installation, Parametres.RepInstallations));
            installation.Save();
            // The archiver is copied into the prepared folder, which the backup and restore below
            // depend on.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Dossier).Assembly.Location), "7z.exe"), Path.Combine(Dossier.Preparer(), "7z.exe"), true);

            using (var choix = new FrmChoixInstallation())
            {
                choix.Show();
                ListView liste = Champ<ListView>(choix, "lstInstallations");
                // The item is found by its label and selected, because OuvertureInstallation takes
                // no argument and works on the selection.
                ListViewItem item = Array.Find(ElementsDe(liste), i => i.Text == nom);
                item.Selected = true;

                // Modifier : le libellé est mis à jour dans la table
                using (var modification = new FrmInstallation((Installation)item.Tag))
                {
                    // The form edits the same Installation object that the list item holds in its
                    // Tag.
                    Champ<TextBox>(modification, "txtLibelle").Text = nom + " bis";
                    Clic(modification, "btnOK_Click");
                    Assert.Equal(DialogResult.OK, modification.DialogResult);
                }
                Assert.Equal(nom + " bis", SelectionUnique("SELECT Libelle AS V FROM Installations WHERE IdInstallation = ?", installation.Index));

                // Sauvegarder par 7z, supprimer, puis restaurer l'archive
                string archive = Path.Combine(Parametres.RepSauvegardes, nom + ".zip");
                Directory.CreateDirectory(Parametres.RepSauvegardes);
                // The backup must report success once the archive is written.
                Assert.True((bool)Appelle(choix, "SauvegardeInstallation", archive));
                // The private deletion handler is called directly, so the list item is removed by
                // hand; the checks below confirm that both the folder and the table row are gone.
                Appelle(choix, "SuppressionInstallation", (Installation)item.Tag);
                item.Remove();
                Assert.False(Directory.Exists(installation.CheminInstallation));
                Assert.Null(SelectionUnique("SELECT Libelle AS V FROM Installations WHERE IdInstallation = ?", installation.Index));

                // Restoring the archive must recreate the base at RepInstallations, then the name,
                // then the name with the .accdb extension.
                Assert.True((bool)Appelle(choix, "Restauration", archive));
                // The path uses the original name nom even though the label was changed above.
                Assert.True(File.Exists(Path.Combine(Parametres.RepInstallations, nom, nom + ".accdb")));

                // Ouvrir l'installation restaurée
                Appelle(choix, "OuvertureInstallation");
                // Opening closes the list with OK and makes the restored installation current,
                // carrying the original label.
                Assert.Equal(DialogResult.OK, choix.DialogResult);
                Assert.Equal(nom, CurrentInstallation.Libelle);
            }
        }

        [Fact]
        public void LaSessionRefuseMauvaisMotDePasseGestionnaireInterditEtHorsValidite()
        {
            // Using sansLimite for both validity bounds means no period applies, as the last
            // assertion shows.
            DateTime jour = DateTime.Today, sansLimite = new DateTime(2000, 1, 1);
            // The lambda builds a manager whose password is secret and varies only the ban flag
            // and the two validity bounds.
            Func<bool, DateTime, DateTime, Gestionnaire> gestionnaire = (interdit, debut, fin) => new Gestionnaire(2, "Martin", "", "secret", false, false, 1, debut, fin, interdit);

            // The password check is case-sensitive: Secret with a capital is refused.
            Assert.Equal("strErreurMotDePasse", FrmSession.Controle(gestionnaire(false, sansLimite, sansLimite), "Secret"));
            Assert.Equal("strGestionnaireInterdit", FrmSession.Controle(gestionnaire(true, sansLimite, sansLimite), "secret"));
            // A period that starts tomorrow, or one that ended yesterday, is refused; one that
            // ends today is accepted, so the end day counts as valid.
            Assert.Equal("strGestionnaireHorsValidite", FrmSession.Controle(gestionnaire(false, jour.AddDays(1), jour.AddDays(9)), "secret"));
            Assert.Equal("strGestionnaireHorsValidite", FrmSession.Controle(gestionnaire(false, jour.AddDays(-9), jour.AddDays(-1)), "secret"));
            Assert.Null(FrmSession.Controle(gestionnaire(false, jour.AddDays(-9), jour), "secret"));
            Assert.Null(FrmSession.Controle(gestionnaire(false, sansLimite, sansLimite), "secret"));
            // Each error key must translate to something other than itself, so the message shown
            // is never the raw key.
            foreach (string cle in new[] { "strErreurMotDePasse", "strGestionnaireInterdit", "strGestionnaireHorsValidite" })
                Assert.NotEqual(cle, Langues.GetTraduction(cle));
        }

        [Fact]
        public void LaFenetrePrincipaleSuitLesDroitsDuGestionnaireDeLaSession()
        {
            // Un gestionnaire d'accueil dont le profil ne voit que les évènements
            var db = new mdlDatabase();
            // The profile receives a single right, on FrmEvenements, with value 1.
            db.RequeteBase("INSERT INTO ProfilsGestionnaires (Libelle) VALUES (?)", "Accueil");
            int profil = db.GetIndex("ProfilsGestionnaires", "IdProfil");
            db.RequeteBase("INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (?,?,?)", profil, "FrmEvenements", 1);
            // The manager's two validity dates are the same value used elsewhere in this class for
            // a manager with no validity period.
            db.RequeteBase("INSERT INTO Gestionnaires (Nom,Prenom,Mdp,DoitChangerMdp,DroitChangerMdp,Interdit,DebutValidite,FinValidite,IdProfil) VALUES (?,?,?,?,?,?,?,?,?)", "Accueil", "", "hall", 0, 0, 0, new DateTime(2000, 1, 1), new DateTime(2000, 1, 1), profil);
            db.Close();

            // Un libellé qui fait passer le titre au-delà des 63 caractères de l'icône de notification
            CurrentInstallation.Installation.Libelle = "Bâtiment administratif principal du site de Lyon";
            // The administrator session is opened before MDIMain is built, so the first display
            // shows every command, including Quitter and Administration.
            Dossier.Session("Administrateur", "admin");
            var main = new MDIMain();
            try
            {
                main.Show();
                Assert.True(Champ<ToolStripMenuItem>(main, "btnQuitter").Enabled);
                Assert.True(Champ<ToolStripSplitButton>(main, "btnAdministration").Available);

                Dossier.Session("Accueil", "hall");
                // MiseAJourDroits is called after the session changes so that the open window
                // applies the new manager's rights.
                Appelle(main, "MiseAJourDroits");

                // Without the rights to close or administer, Quitter is disabled and
                // Administration hidden, while Evenements stays available through the only right
                // granted.
                Assert.False(Champ<ToolStripMenuItem>(main, "btnQuitter").Enabled);
                Assert.False(Champ<ToolStripSplitButton>(main, "btnAdministration").Available);
                Assert.True(Champ<ToolStripSplitButton>(main, "btnEvenements").Available);
            }
            finally
            {
                // Seul un gestionnaire qui a le droit FermetureLogiciel ferme le programme
                Dossier.Session("Administrateur", "admin");
                main.Close();
            }
            // Closing a form shown with Show disposes it, which IsDisposed confirms.
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void UnRaccourciSEnregistreSeModifieEtOuvreSaFenetreDepuisLaBarreEtLaTelecommande()
        {
            Dossier.Session("Administrateur", "admin");
            var main = new MDIMain();
            try
            {
                main.Show();
                var fiche = new FrmRaccourci(new Raccourci());
                Champ<TextBox>(fiche, "txtLibelle").Text = "État";
                // The type is set from the OuvrirFenetre enum value and the window to index 1,
                // which is stored as Parametre1 "1" and opens FrmEtatEquipements further down.
                Champ<ComboBox>(fiche, "cboType").SelectedIndex = (int)Raccourci.Type.OuvrirFenetre;
                Champ<ComboBox>(fiche, "cboFenetre").SelectedIndex = 1;
                Clic(fiche, "btnOK_Click");
                Assert.Equal(DialogResult.OK, fiche.DialogResult);
                Raccourci raccourci = fiche.Raccourci;
                // The saved shortcut is added to the main window, whose button becomes the last
                // item of lstRaccourcis.
                Appelle(main, "AjouteRaccourci", raccourci, true);

                // The edit form is opened on the same Raccourci, so the row with its Index must
                // carry the new label afterwards.
                var modification = new FrmRaccourci(raccourci);
                Champ<TextBox>(modification, "txtLibelle").Text = "Équipements";
                Clic(modification, "btnOK_Click");
                var db = new mdlDatabase();
                db.Requete("SELECT Libelle, Type, Parametre1 FROM Raccourcis WHERE IdRaccourci = ?", raccourci.Index);
                Assert.True(db.Read());
                Assert.Equal("Équipements", db.GetString("Libelle"));
                Assert.Equal("1", db.GetString("Parametre1"));
                db.Close();

                // Le bouton de la barre des raccourcis ouvre l'état des équipements
                ToolStrip barre = Champ<ToolStrip>(main, "lstRaccourcis");
                // The handler receives the last button as sender, as a real click on it would
                // pass.
                Appelle(main, "Raccourci_Click", barre.Items[barre.Items.Count - 1], EventArgs.Empty);
                Assert.Contains(main.MdiChildren, f => f is FrmEtatEquipements);

                // La télécommande, ouverte depuis l'icône, a reçu son propre bouton
                Clic(main, "btnAfficherTelecommande_Click");
                FrmTelecommande telecommande = Champ<FrmTelecommande>(main, "Telecommande");
                Assert.True(telecommande.Visible);
                // The remote's button is matched by holding the very same Raccourci object in its
                // Tag.
                Assert.Contains(ElementsDe(Champ<ToolStrip>(telecommande, "tsRaccourcis")), b => b.Tag == raccourci);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// Clic de la souris en un point d'une barre, tel que la barre le reçoit
        /// </summary>
        static void ClicSouris(ToolStrip barre, int x, int y)
        {
            // The move comes before the press and release so the strip tracks the item under the
            // pointer before it is clicked; the protected On handlers are called through Appelle
            // in place of real mouse input.
            var souris = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string evenement in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                Appelle(barre, evenement, souris);
        }

        [Fact]
        public void LaFlecheDuSecondRaccourciOuvreSonMenuQuiLeModifiePuisLeSupprime()
        {
            var db = new mdlDatabase();
            // Two shortcuts are inserted directly; État, pointing at window 1, becomes the last
            // button and the one under test.
            db.RequeteBase("INSERT INTO Raccourcis (Libelle,Type,Parametre1) VALUES (?,?,?)", "Site", 0, "0");
            db.RequeteBase("INSERT INTO Raccourcis (Libelle,Type,Parametre1) VALUES (?,?,?)", "État", 0, "1");
            db.Close();
            Dossier.Session("Administrateur", "admin");
            var main = new MDIMain();
            try
            {
                main.Show();
                ToolStrip barre = Champ<ToolStrip>(main, "lstRaccourcis");
                var second = (ToolStripSplitButton)barre.Items[barre.Items.Count - 1];
                // The Index is kept to find the row again after the shortcut is edited and after
                // it is deleted.
                int index = ((Raccourci)second.Tag).Index;
                ContextMenuStrip menu = Champ<ContextMenuStrip>(main, "MenuRaccourcis");
                Action clicFleche = () =>
                {
                    // A point three pixels inside the right edge at mid-height falls on the split
                    // button's arrow, not its main part, and must open the context menu.
                    ClicSouris(barre, second.Bounds.Right - 3, second.Bounds.Top + second.Height / 2);
                    Assert.True(menu.Visible);
                };
                // Clic sur l'article du menu ouvert
                Action<string> choix = nom =>
                {
                    ToolStripItem article = Champ<ToolStripMenuItem>(main, nom);
                    // Menu items are clicked ten pixels in from their left edge at mid-height.
                    ClicSouris(menu, article.Bounds.Left + 10, article.Bounds.Top + article.Height / 2);
                };
                clicFleche();
                // Le menu s'ouvre sans lancer le raccourci
                Assert.DoesNotContain(main.MdiChildren, f => f is FrmEtatEquipements);

                // Modifier : la fiche du second raccourci, dont le nouveau libellé s'enregistre
                string libelle = null;
                // The FrmRaccourci opened by Modifier is handled by Traite while it is modal: the
                // label it shows is recorded, replaced and confirmed with OK.
                Reponses(DialogResult.OK, () => choix("btnModifierRaccourci"),
                    Traite<FrmRaccourci>(f =>
                    {
                        libelle = Champ<TextBox>(f, "txtLibelle").Text;
                        Champ<TextBox>(f, "txtLibelle").Text = "Équipements";
                        Clic(f, "btnOK_Click");
                    }));
                // The form showed the old label, the menu closed after the choice, and the bar
                // button's text changed without the bar being reloaded.
                Assert.Equal("État", libelle);
                Assert.False(menu.Visible);
                Assert.Equal("Équipements", second.Text);
                db = new mdlDatabase();
                db.Requete("SELECT Libelle FROM Raccourcis WHERE IdRaccourci = ?", index);
                Assert.True(db.Read());
                Assert.Equal("Équipements", db.GetString("Libelle"));
                db.Close();

                // Supprimer, confirmé : retiré de la barre, de la télécommande et de la table
                clicFleche();
                // Exactly one confirmation box is shown, and it is answered Yes before the
                // removal.
                Assert.Single(Reponses(DialogResult.Yes, () => choix("btnSupprimerRaccourci")));
                Assert.DoesNotContain(second, ElementsDe(barre));
                // Only Site remains, both among the main bar's split buttons and on the remote's
                // strip.
                Assert.Equal(new[] { "Site" }, ElementsDe(barre).OfType<ToolStripSplitButton>().Select(b => b.Text));
                FrmTelecommande telecommande = Champ<FrmTelecommande>(main, "Telecommande");
                Assert.Equal(new[] { "Site" }, ElementsDe(Champ<ToolStrip>(telecommande, "tsRaccourcis")).Select(b => b.Text));
                db = new mdlDatabase();
                db.Requete("SELECT Libelle FROM Raccourcis WHERE IdRaccourci = ?", index);
                Assert.False(db.Read());
                db.Close();
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void LaTelecommandeAfficheLesEvenementsEtSeMasqueAuLieuDeSeFermer()
        {
            TypeEvenements.Chargement();
            using (var telecommande = new FrmTelecommande())
            {
                var raccourci = new Raccourci(41, "Hall", 0, "10", "", null);
                // The button is added by hand with the Raccourci whose index 41 is passed to
                // SupprimeRaccourci below.
                telecommande.AjouteRaccourci(new ToolStripButton(raccourci.Libelle) { Tag = raccourci });
                telecommande.Show();
                // AjoutEvenement is static and reaches the visible remote; the fourth column joins
                // the two name arguments with a space.
                FrmTelecommande.AjoutEvenement(new Evenement(DateTime.Now, 10, 0, 1234, "Martin", "Léa", "", "", "Hall", 7));
                ListView evenements = Champ<ListView>(telecommande, "lstEvenements");
                Assert.Equal("Martin Léa", Assert.Single(evenements.Items.Cast<ListViewItem>()).SubItems[3].Text);

                telecommande.SupprimeRaccourci(41);
                Assert.Empty(Champ<ToolStrip>(telecommande, "tsRaccourcis").Items);

                // Close only hides the remote: the form stays alive and can be shown again.
                telecommande.Close();
                Assert.False(telecommande.Visible);
                Assert.False(telecommande.IsDisposed);
                // Masquée, elle ne reçoit plus d'évènement
                FrmTelecommande.AjoutEvenement(new Evenement(DateTime.Now, 10, 0, 99, "Durand", "", "", "", "Hall", 8));
                // An event sent while the remote is hidden is not added, so the list keeps its
                // single row.
                Assert.Single(evenements.Items);
            }
        }

        [Fact]
        public void LesPreferencesRefusentUnChampVideEtAjoutentPuisRetirentUnChampDesUtilisateurs()
        {
            // The static lists are emptied before loading so that entries left by an earlier test
            // are not doubled.
            Preferences.Champs.Clear();
            Preferences.Mails.Contacts.Clear();
            Preferences.Chargement();
            ChampComp ajoute;
            using (var preferences = new FrmPreferences())
            {
                preferences.Show();
                TextBox champ = Champ<TextBox>(preferences, "txtChamp");
                DataGridView champs = Champ<DataGridView>(preferences, "lstChamps");
                // An empty field name is ignored and adds no row; a named field adds exactly one.
                champ.Text = "";
                Clic(preferences, "btnAjouterChamp_Click");
                Assert.Equal(0, champs.Rows.Count);
                champ.Text = "Matricule";
                Clic(preferences, "btnAjouterChamp_Click");
                Assert.Equal(1, champs.Rows.Count);

                Champ<TextBox>(preferences, "txtSmtp").Text = "smtp.exemple.fr";
                Champ<TextBox>(preferences, "txtExpediteur").Text = "accueil@exemple.fr";
                Champ<TextBox>(preferences, "txtContact").Text = "securite@exemple.fr";
                // The contact typed in txtContact is added to the list and checked later in the
                // Contacts table.
                Clic(preferences, "btnAjouter_Click");
                Champ<CheckBox>(preferences, "chkTelecommande").Checked = true;
                Clic(preferences, "btnOK_Click");
                Assert.Equal(DialogResult.OK, preferences.DialogResult);
                // The added field is kept after the form closes, so its column name can be looked
                // up through GetNom.
                ajoute = Preferences.Champs.Find(c => c.Libelle == "Matricule");
            }
            // Accepting the form must have added a column for the field to the Utilisateurs table
            // of the installation base.
            Assert.Contains(ajoute.GetNom(), ColonnesUtilisateurs());
            var db = new mdlDatabase();
            db.Requete("SELECT Smtp, TelecommandeDemarrage FROM Preferences");
            Assert.True(db.Read());
            Assert.Equal("smtp.exemple.fr", db.GetString("Smtp"));
            Assert.True(db.GetBool("TelecommandeDemarrage"));
            Assert.Equal(1, db.GetNbRecords("SELECT COUNT(*) FROM Contacts WHERE Email = 'securite@exemple.fr'"));
            db.Close();

            using (var preferences = new FrmPreferences())
            {
                preferences.Show();
                DataGridView champs = Champ<DataGridView>(preferences, "lstChamps");
                // Removing the only row and accepting again must drop that column.
                champs.Rows[0].Selected = true;
                Clic(preferences, "btnSupprimerChamp_Click");
                Clic(preferences, "btnOK_Click");
            }
            Assert.DoesNotContain(ajoute.GetNom(), ColonnesUtilisateurs());
        }

        static List<string> ColonnesUtilisateurs()
        {
            var colonnes = new List<string>();
            // Backslashes in the stored path are turned into slashes before the path goes into the
            // SQLite connection string.
            using (var cnx = new SqliteConnection("Data Source=" + CurrentInstallation.CheminBase.Replace('\\', '/')))
            {
                cnx.Open();
                SqliteCommand cmd = cnx.CreateCommand();
                cmd.CommandText = "PRAGMA table_info(Utilisateurs)";
                using (SqliteDataReader lecture = cmd.ExecuteReader())
                    while (lecture.Read())
                        colonnes.Add(lecture.GetString(1));
            }
            return colonnes;
        }

        [Fact]
        public void LeNiveauDeSecuriteSEnregistreMaisPasAvecUnDroitEnLecture()
        {
            Dossier.Session("Administrateur", "admin");
            using (var niveau = new FrmNiveauSecurite())
            {
                niveau.Show();
                Assert.True(Champ<Button>(niveau, "btnOK").Visible);
                // The third radio button is stored as NiveauSecurite 2, one below the number in
                // its name.
                Champ<RadioButton>(niveau, "rdNiveau3").Checked = true;
                Clic(niveau, "btnOK_Click");
            }
            var db = new mdlDatabase();
            Assert.Equal(1, db.GetNbRecords("SELECT COUNT(*) FROM Preferences WHERE NiveauSecurite = 2"));
            db.Close();

            // With only a right of value 2 on FrmNiveauSecurite, the form must open without its OK
            // button.
            Droits.Liste.Clear();
            Droits.Liste.Add(new Droit("FrmNiveauSecurite", 2));
            using (var lecture = new FrmNiveauSecurite())
            {
                lecture.Show();
                Assert.False(Champ<Button>(lecture, "btnOK").Visible);
            }
        }

        [Fact]
        public void LeMotDePasseChangeSeulementAvecLAncienEtUneConfirmationIdentique()
        {
            Dossier.Session("Administrateur", "admin");
            using (var mdp = new FrmModificationMdp())
            {
                // ChampErrone returns the first box holding a wrong value: an old password that
                // differs only in case is rejected.
                TextBox ancien = Champ<TextBox>(mdp, "txtAncienMdp"), nouveau = Champ<TextBox>(mdp, "txtNouveauMdp");
                ancien.Text = "Admin";
                Assert.Same(ancien, Appelle(mdp, "ChampErrone"));
                ancien.Text = "admin";
                nouveau.Text = "n0uveau";
                Champ<TextBox>(mdp, "txtConfirmerMdp").Text = "n0uveaU";
                // A confirmation that differs from the new password only in the case of its last
                // letter points at the new-password box.
                Assert.Same(nouveau, Appelle(mdp, "ChampErrone"));
                Champ<TextBox>(mdp, "txtConfirmerMdp").Text = "n0uveau";
                Clic(mdp, "btnOK_Click");
                Assert.Equal(DialogResult.OK, mdp.DialogResult);
            }
            // La session suivante demande le nouveau mot de passe, relu dans la base
            Gestionnaire administrateur = (Gestionnaire)Champ<ComboBox>(new FrmSession(), "cboGestionnaire").SelectedItem;
            Assert.Equal("strErreurMotDePasse", FrmSession.Controle(administrateur, "admin"));
            Assert.Null(FrmSession.Controle(administrateur, "n0uveau"));
        }

        static ListViewItem[] ElementsDe(ListView liste)
        {
            // Copies the items into an array, giving a snapshot that Array.Find and LINQ can use
            // and that stays valid after items are removed.
            var elements = new ListViewItem[liste.Items.Count];
            liste.Items.CopyTo(elements, 0);
            return elements;
        }
    
        static ToolStripItem[] ElementsDe(ToolStrip barre)
        {
            // Takes the same kind of snapshot of a ToolStrip's items, for use with LINQ and the
            // xUnit collection assertions.
            var elements = new ToolStripItem[barre.Items.Count];
            barre.Items.CopyTo(elements, 0);
            return elements;
        }
    }
}
