/*
 * Exercises users, badges, groups, time ranges and special-day lists by driving the program's own
 * forms through their private handlers, then checking the database through Dossier queries. The
 * constructor gives each fact a seeded install with one group and one reader. Pompe keeps the
 * message loop running for forms that fill their grids from a background thread. Each fact builds
 * its own rows, opens the forms in the order a user would, and answers modal dialogs through
 * Reponses. Forms that are shown are closed in finally blocks. The central-unit fact also stops
 * its server there, so a failed assertion does not leave windows or threads running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Utilisateurs, identifiants, groupes, plages horaires et jours spéciaux, menés par les fenêtres du
    /// programme ; les boîtes modales qu'elles ouvrent sont répondues par Reponses.
    /// </summary>
    public class UtilisateursTests
    {
        /// <summary>
        /// Set once by the constructor and read by every fact: idGroupe is the id given to the
        /// "Personnel" group, and idLecteur is the index that GetIndex returns after the "Entrée"
        /// reader is inserted.
        /// </summary>
        readonly int idGroupe, idLecteur;

        /// <summary>
        /// xUnit builds a new instance for each fact, so this setup runs before every test. Types,
        /// special-day lists and preferences are loaded before any form is opened.
        /// </summary>
        public UtilisateursTests()
        {
            Dossier.InstallationAccess();
            // Comme la fenêtre principale au chargement de l'installation
            TypeIdentifiant.ChargementTypesParDefaut();
            // The facts below treat special-day list 1 as the public holidays list (FrmJoursFeries
            // writes to it), so that default list has to exist first.
            ListeJoursSpeciaux.ChargementListeParDefaut();
            Preferences.Chargement();
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Groupes (IdGroupe,Libelle) VALUES (?,?)", 2, "Personnel");
            // The reader is attached to central 1 at position 1. The central-unit fact later moves
            // every reader to the simulated central.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Entrée", 1, 1, 1);
            idLecteur = db.GetIndex("Lecteurs", "IdLecteur");
            db.Close();
            // Matches the IdGroupe written explicitly in the insert above, so the facts can
            // compare stored group ids against this field.
            idGroupe = 2;
        }

        /// <summary>
        /// Fait tourner la boucle de messages jusqu'à la condition (chargements en thread, Invoke)
        /// </summary>
        static bool Pompe(Func<bool> condition, int secondes = 10)
        {
            // The deadline is computed once, so the total wait is bounded even if each DoEvents
            // call takes time.
            DateTime fin = DateTime.Now.AddSeconds(secondes);
            // The condition is tested before the deadline, so a condition that is already true
            // returns true at once, even when secondes is 0.
            while (!condition())
            {
                if (DateTime.Now > fin) return false;
                // DoEvents runs the queued Invoke callbacks that background loaders use to fill
                // the grids; without it the condition would never change on this thread.
                Application.DoEvents();
                // The short sleep keeps the loop from spinning at full CPU between checks.
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Follows one user from entry to deletion. Martin gets a group and a photo but no badge,
        /// while Durand gets badge 555, so only Martin matches the "without identifier" deletion.
        /// </summary>
        [Fact]
        public void UnUtilisateurSaisiParSaFicheSeListeSeChercheEtSeSupprimeSansBadge()
        {
            var db = new mdlDatabase();
            // IdUtilisateur 0 leaves badge 555 unassigned, so the second form can claim it by its
            // id 1.
            db.RequeteBase("INSERT INTO Identifiants (IdIdentifiant,Numero,Type,IdUtilisateur) VALUES (?,?,?,?)", 1, 555, 1, 0);
            db.Close();

            // Deux fiches : la première avec groupe et photo de la caméra, la seconde avec un badge
            var fiche = new FrmUtilisateur(0);
            Champ<TextBox>(fiche, "txtNom").Text = "Martin";
            Champ<TextBox>(fiche, "txtPrenom").Text = "Paul";
            Champ<DataGridView>(fiche, "lstGroupes").Rows.Add(idGroupe, "Personnel");
            // The photo link opens FrmCapture as a modal dialog; Traite captures a frame and
            // confirms it before Reponses returns.
            Reponses(DialogResult.OK, () => Appelle(fiche, "lnkPrendrePhoto_LinkClicked", null, null),
                Traite<FrmCapture>(c => { Clic(c, "btnCapturer_Click"); Clic(c, "btnOK_Click"); }));
            Assert.NotNull(Champ<PictureBox>(fiche, "photo").Image);
            Clic(fiche, "btnOK_Click");
            Assert.Equal(DialogResult.OK, fiche.DialogResult);

            var fiche2 = new FrmUtilisateur(0);
            Champ<TextBox>(fiche2, "txtNom").Text = "Durand";
            // The row starts with the identifier id 1 and the number 555 as a long. Saving the
            // form must set the owner of that existing badge instead of creating a new one.
            Champ<DataGridView>(fiche2, "lstIdentifiants").Rows.Add(1, 555L, "", "");
            Clic(fiche2, "btnOK_Click");

            // Groupe1 stores the group id taken from the first cell of the lstGroupes row.
            Assert.Equal(idGroupe, Dossier.Valeur("SELECT Groupe1 AS N FROM Utilisateurs WHERE Nom = 'Martin'"));
            Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM Photos WHERE IdUtilisateur = ?", fiche.Utilisateur.Index));
            Assert.Equal(fiche2.Utilisateur.Index, Dossier.Valeur("SELECT IdUtilisateur AS N FROM Identifiants WHERE IdIdentifiant = 1"));

            // Deux passages de Martin : la fiche relue montre le dernier
            db = new mdlDatabase();
            int idBase = Dossier.Valeur("SELECT IdBase AS N FROM Utilisateurs WHERE Nom = 'Martin'");
            // Movements refer to the user by IdBase rather than by the form's Index, which is why
            // IdBase is read first.
            db.RequeteBase("INSERT INTO Mouvements (DateMouvement,IdUtilisateur,IdLecteur) VALUES (?,?,?)", new DateTime(2020, 1, 1, 8, 0, 0), idBase, idLecteur);
            db.RequeteBase("INSERT INTO Mouvements (DateMouvement,IdUtilisateur,IdLecteur) VALUES (?,?,?)", new DateTime(2020, 1, 2, 9, 0, 0), idBase, idLecteur);
            db.Close();
            // A freshly built form reads the movements itself. The text must end with the later of
            // the two passages (2 January, 09:00), not the first.
            Assert.EndsWith("02/01/2020 09:00:00", Champ<TextBox>(new FrmUtilisateur(fiche.Utilisateur.Index), "txtPresence").Text);

            // La liste : les deux, puis la recherche par nom
            var liste = new FrmUtilisateurs();
            liste.Show();
            try
            {
                DataGridView grille = Champ<DataGridView>(liste, "lstUtilisateurs");
                // The grid fills asynchronously after Show, so the row count is polled rather than
                // read once.
                Assert.True(Pompe(() => grille.RowCount == 2));
                Champ<TextBox>(liste, "txtRecherche").Text = "mart";
                // Typing "mart" in lower case finds "Martin", so the search ignores case. Column 1
                // holds the name and column 3 the group label.
                Assert.True(Pompe(() => grille.RowCount == 1 && (string)grille.Rows[0].Cells[1].Value == "Martin"));
                Assert.Equal("Personnel", grille.Rows[0].Cells[3].Value);
                Champ<TextBox>(liste, "txtRecherche").Text = "";
                // Clearing the search text brings both users back.
                Assert.True(Pompe(() => grille.RowCount == 2));

                // Supprimer les utilisateurs sans identifiant : Martin part, Durand reste
                List<string> messages = Reponses(DialogResult.Yes, () => Clic(liste, "btnSupprimer_Click"),
                    Traite<FrmSuppressionUtilisateur>(s => { Champ<RadioButton>(s, "rdSansIdentifiant").Checked = true; Clic(s, "btnOK_Click"); }));
                // Exactly one message box is raised during the deletion, and Reponses answers it
                // with Yes.
                Assert.Single(messages);
                Assert.True(Pompe(() => grille.RowCount == 1 && (string)grille.Rows[0].Cells[1].Value == "Durand"));
                Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM Utilisateurs WHERE Nom = 'Martin'"));
            }
            finally
            {
                liste.Close();
            }
        }

        /// <summary>
        /// Shows a second FrmUtilisateurs under the same MDI parent. The form that is already open
        /// is kept, and the new instance is disposed with its loading thread stopped.
        /// </summary>
        [Fact]
        public void UneFenetreDejaOuverteDemandeeDeNouveauLibereLaNouvelleInstanceEtSonThread()
        {
            using (var parent = new Form { IsMdiContainer = true })
            {
                parent.Show();
                new FrmUtilisateurs().Show(parent);
                var seconde = new FrmUtilisateurs();
                seconde.Show(parent);
                // Libérée, la seconde arrête le thread de chargement lancé par son constructeur
                Assert.True(seconde.IsDisposed);
                // formClosing is the flag the loading thread checks; it is true on the disposed
                // duplicate.
                Assert.True(Champ<bool>(seconde, "formClosing"));
                Assert.Single(parent.MdiChildren.OfType<FrmUtilisateurs>());
            }
        }

        /// <summary>
        /// Searches users by badge number. An unknown number raises exactly one message and leaves
        /// OK disabled, so nothing can be returned.
        /// </summary>
        [Fact]
        public void UnUtilisateurSeTrouveParSonNumeroDeBadgeEtUnNumeroInconnuLeDit()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 4, "Petit", "Anne");
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 5, "Grand", "Luc");
            db.RequeteBase("INSERT INTO Identifiants (IdIdentifiant,Numero,Type,IdUtilisateur) VALUES (?,?,?,?)", 1, 4242, 1, 5);
            db.Close();

            var recherche = new FrmRechercheUtilisateur(false);
            // Index 2 of the search type list is the mode that matches on badge number, as the
            // expected result (user 5, owner of badge 4242) shows.
            Champ<ComboBox>(recherche, "cboTypeRecherche").SelectedIndex = 2;
            Champ<TextBox>(recherche, "txtRecherche").Text = "4242";
            Clic(recherche, "btnRechercher_Click");
            Clic(recherche, "btnOK_Click");
            Assert.Equal(DialogResult.OK, recherche.DialogResult);
            Assert.Equal(5, recherche.Utilisateur.Index);

            var autre = new FrmRechercheUtilisateur(false);
            Champ<ComboBox>(autre, "cboTypeRecherche").SelectedIndex = 2;
            Champ<TextBox>(autre, "txtRecherche").Text = "4243";
            Assert.Single(Reponses(DialogResult.OK, () => Clic(autre, "btnRechercher_Click")));
            // After a failed search no user is selected, so the OK button stays disabled.
            Assert.False(Champ<Button>(autre, "btnOK").Enabled);
        }

        /// <summary>
        /// Uses a simulated central unit. Badges come from a reader event and from manual entry,
        /// and the users created must reach the central's memory.
        /// </summary>
        [Fact]
        public void LAssistantApprendUnBadgeLuAuLecteurEtCreeSesUtilisateursJusquALaCentrale()
        {
            using (var simulee = new CentraleSimulee())
            {
                var serveur = new srvCommunication();
                // LeveArret is called before the server loads its centrals.
                CentraleSimulee.LeveArret();
                TypeEvenements.Chargement();
                var db = new mdlDatabase();
                db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
                // Every reader is moved onto the newly inserted simulated central, so reader
                // events sent by it reach the wizard.
                db.RequeteBase("UPDATE Lecteurs SET IdCentrale = ?", db.GetIndex("Centrales", "IdCentrale"));
                // Badge 1111 already exists in Identifiants; the wizard must reject it as already
                // declared.
                db.RequeteBase("INSERT INTO Identifiants (IdIdentifiant,Numero,Type,IdUtilisateur) VALUES (?,?,?,?)", 1, 1111, 1, 0);
                db.Close();
                Lecteurs.Liste.Clear();
                Lecteurs.Chargement();
                serveur.ChargementCentrales();
                Centrale centrale = srvCommunication.lstCentrales[0];
                var assistant = new FrmAssistantCreationUtilisateurs(true);
                try
                {
                    // The central has to be configured before the wizard starts listening,
                    // otherwise the simulated read would be missed.
                    Assert.True(CentraleSimulee.Configuree(centrale));
                    assistant.Show();
                    ListBox liste = Champ<ListBox>(assistant, "lstIdentifiants");

                    // Un badge lu au lecteur, un saisi, et un déjà déclaré (erreur)
                    simulee.Controle("evt 10 1 7654321");
                    // The number read at the reader appears zero-padded to eight digits: 7654321
                    // becomes "07654321".
                    Assert.True(Pompe(() => liste.Items.Contains("07654321")));
                    foreach (int numero in new[] { 2222, 1111 })
                    {
                        Champ<NumericUpDown>(assistant, "numNumero").Value = numero;
                        Clic(assistant, "btnAjouter_Click");
                    }
                    ComboBox groupes = Champ<ComboBox>(assistant, "cboGroupe");
                    // Index 1 selects the group whose id, idGroupe, the count below expects on
                    // both created users.
                    groupes.SelectedIndex = 1;

                    // The first attempt creates nothing. It shows one message naming the already
                    // declared badges, and drops 1111 from the list, leaving the other two badges
                    // in order.
                    List<string> messages = Reponses(DialogResult.OK, () => Clic(assistant, "btnCreer_Click"));
                    Assert.Contains(Langues.GetTraduction("strDejaDeclares"), messages.Single());
                    Assert.Equal(new[] { "07654321", "00002222" }, liste.Items.Cast<string>());
                    Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM Utilisateurs"));

                    // The second attempt, with only new badges left, creates one user per badge
                    // and closes the wizard with OK.
                    Reponses(DialogResult.OK, () => Clic(assistant, "btnCreer_Click"));
                    Assert.Equal(DialogResult.OK, assistant.DialogResult);
                    Assert.Equal(2, Dossier.Valeur("SELECT COUNT(*) AS N FROM Utilisateurs WHERE Groupe1 = ?", idGroupe));
                    int idBadge = Dossier.Valeur("SELECT IdIdentifiant AS N FROM Identifiants WHERE Numero = 7654321");
                    int idUtilisateur = Dossier.Valeur("SELECT IdUtilisateur AS N FROM IdentifiantsUtilisateurs WHERE IdIdentifiant = ?", idBadge);
                    // The link is written twice: in IdentifiantsUtilisateurs and in the
                    // IdUtilisateur column of Identifiants. Both must name the same user.
                    Assert.Equal(idUtilisateur, Dossier.Valeur("SELECT IdUtilisateur AS N FROM Identifiants WHERE IdIdentifiant = ?", idBadge));

                    // Jusqu'à la centrale : le code du badge et son utilisateur
                    Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("flash " + (763472 + (idBadge - 1) * 4) + " 4") == "B1CB7400"));
                    // The user table uses 2 bytes per badge: the user id as two hex digits, then
                    // "00". For example, user 1 gives "0100".
                    Assert.Equal(idUtilisateur.ToString("X2") + "00", simulee.Controle("flash " + (733472 + (idBadge - 1) * 2) + " 2"));
                }
                finally
                {
                    assistant.Close();
                    // Arret runs in finally so the server and the simulated central are stopped
                    // even when an assertion fails.
                    CentraleSimulee.Arret(serveur);
                }
            }
        }

        /// <summary>
        /// Creates badges by range, refuses an overlapping range, changes one badge's status, then
        /// deletes a range with its users.
        /// </summary>
        [Fact]
        public void DesBadgesSeCreentParPlageSansDoublonSeModifientEtSeSupprimentParPlage()
        {
            var creation = new FrmCreationIdentifiants();
            Champ<NumericUpDown>(creation, "numPremier").Value = 1000;
            Champ<NumericUpDown>(creation, "numQuantite").Value = 3;
            Champ<CheckBox>(creation, "chkCreerUtilisateurs").Checked = true;
            Clic(creation, "btnOK_Click");
            Assert.Equal(DialogResult.OK, creation.DialogResult);
            // Numbers 1000, 1001 and 1002 are created, each with a user, because
            // chkCreerUtilisateurs is checked.
            Assert.Equal(3, Dossier.Valeur("SELECT COUNT(*) AS N FROM Identifiants WHERE Numero >= 1000 AND Numero <= 1002 AND IdUtilisateur > 0"));
            Assert.Equal(3, Dossier.Valeur("SELECT COUNT(*) AS N FROM IdentifiantsUtilisateurs"));

            // Une plage qui chevauche : refusée
            var doublon = new FrmCreationIdentifiants();
            Champ<NumericUpDown>(doublon, "numPremier").Value = 1002;
            // A range starting at 1002 overlaps the existing numbers. It is refused with one
            // message, and DialogResult stays None so the form remains open.
            Assert.Single(Reponses(DialogResult.OK, () => Clic(doublon, "btnOK_Click")));
            Assert.Equal(DialogResult.None, doublon.DialogResult);

            // Le badge 1001 suspendu
            int id = Dossier.Valeur("SELECT IdIdentifiant AS N FROM Identifiants WHERE Numero = 1001");
            var badge = new FrmIdentifiant(id);
            // Index 1 of the status list is stored as Statut 1.
            Champ<ComboBox>(badge, "cboStatut").SelectedIndex = 1;
            Clic(badge, "btnOK_Click");
            Assert.Equal(1, Dossier.Valeur("SELECT Statut AS N FROM Identifiants WHERE IdIdentifiant = ?", id));

            // Suppression de 1000 et 1001 avec leurs utilisateurs, par la liste des badges
            var liste = new FrmIdentifiants();
            liste.Show();
            try
            {
                Assert.True(Pompe(() => Champ<DataGridView>(liste, "lstIdentifiants").RowCount == 3));
                Reponses(DialogResult.Yes, () => Clic(liste, "btnSupprimer_Click"), Traite<FrmSuppressionIdentifiant>(s =>
                {
                    Champ<RadioButton>(s, "rdSuppressionSaisie").Checked = true;
                    Champ<NumericUpDown>(s, "numPremier").Value = 1000;
                    // First 1000, quantity 2: badges 1000 and 1001 are deleted with their users,
                    // leaving 1002 and one user.
                    Champ<NumericUpDown>(s, "numQuantite").Value = 2;
                    Clic(s, "btnOK_Click");
                }));
                Assert.True(Pompe(() => Champ<DataGridView>(liste, "lstIdentifiants").RowCount == 1));
            }
            finally
            {
                liste.Close();
            }
            Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM Identifiants WHERE Numero = 1002"));
            Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM Identifiants"));
            Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM Utilisateurs"));
        }

        /// <summary>
        /// Saves a group whose readers all follow one named time range, reads it back, renames that
        /// range, and then picks the group from the group list.
        /// </summary>
        [Fact]
        public void UnGroupeGardeSesLecteursEtLeurPlageEtSeChoisitDansLaListe()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Plages (IdPlage,Libelle) VALUES (?,?)", 3, "Bureau");
            db.Close();

            var groupe = new FrmGroupe(0);
            Champ<TextBox>(groupe, "txtLibelle").Text = "Parking";
            // All readers are authorised first, so the single seeded reader gets a GroupeLecteurs
            // row carrying the chosen range.
            Clic(groupe, "btnTousAutorises_Click");
            Champ<RadioButton>(groupe, "rdPlageHoraire").Checked = true;
            ComboBox plages = Champ<ComboBox>(groupe, "cboPlage");
            plages.SelectedIndex = plages.FindStringExact("Bureau");
            Clic(groupe, "btnOK_Click");
            int id = groupe.Groupe.Index;
            // The row stores the range id 3 ("Bureau"), not its label.
            Assert.Equal(3, Dossier.Valeur("SELECT Plage AS N FROM GroupeLecteurs WHERE IdGroupe = ? AND IdLecteur = ?", id, idLecteur));

            // Relu : même mode et même plage
            var relu = new FrmGroupe(id);
            Assert.True(Champ<RadioButton>(relu, "rdPlageHoraire").Checked);
            Assert.Equal("Bureau", Champ<ComboBox>(relu, "cboPlage").Text);

            // Par lecteur, la plage renommée par son bouton reste celle du lecteur
            Champ<RadioButton>(relu, "rdHorairesLecteurs").Checked = true;
            // Opening the range from the group form and renaming it keeps its id, so after saving
            // in per-reader mode the reader still points to range 3.
            Reponses(DialogResult.OK, () => Clic(relu, "btnVoirPlage_Click"),
                Traite<FrmPlage>(p => { Champ<TextBox>(p, "txtLibelle").Text = "Bureaux"; Clic(p, "btnOK_Click"); }));
            Clic(relu, "btnOK_Click");
            Assert.Equal(3, Dossier.Valeur("SELECT Plage AS N FROM GroupeLecteurs WHERE IdGroupe = ? AND IdLecteur = ?", id, idLecteur));

            // Choix d'un groupe dans la liste ouverte par la fiche utilisateur
            var choix = new FrmGroupes();
            choix.CenterScreen();
            DataGridView lignes = Champ<DataGridView>(choix, "lstListe");
            // Two groups are listed: "Personnel" from the constructor and "Parking" saved above.
            Assert.Equal(2, lignes.RowCount);
            choix.Show();
            lignes.CurrentCell = lignes.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Parking").Cells[1];
            // Double-clicking uses the current cell to choose the group, so CurrentCell is set on
            // the "Parking" row first.
            Appelle(choix, "lstListe_CellDoubleClick", null, null);
            Assert.Equal(DialogResult.OK, choix.DialogResult);
            Assert.Equal("Parking", choix.Groupe.Libelle);
            choix.Close();
        }

        /// <summary>
        /// Draws Monday's range with the mouse, refuses a label already in use, and checks the
        /// stored text and the bytes built for the central.
        /// </summary>
        [Fact]
        public void UnePlageSeTraceALaSourisRefuseUnLibelleDejaPrisEtArriveEnBcd()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Plages (IdPlage,Libelle) VALUES (?,?)", 1, "Nuit");
            db.Close();

            var plage = new FrmPlage(0);
            // Lundi : glisser de 08:00 à 17:00 (2 minutes par point)
            var ucPlages = Champ<Visor.UserControls.ucPlages>(plage, "ucPlages1");
            var lundi = Champ<List<Visor.UserControls.ucPlage>>(ucPlages, "ListePlages")[0];
            // At 2 minutes per point, x = 240 is 480 minutes (08:00) and x = 510 is 1020 minutes
            // (17:00); down, move and up are sent in that order to complete the drag.
            Appelle(lundi, "pnlPlage_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 240, 5, 0));
            Appelle(lundi, "pnlPlage_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 510, 5, 0));
            Appelle(lundi, "pnlPlage_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 510, 5, 0));
            Assert.Equal("00080017", lundi.Sauvegarde());

            Champ<TextBox>(plage, "txtLibelle").Text = "Nuit";
            // "Nuit" is already the label of range 1, so saving raises one message and
            // DialogResult stays None.
            Assert.Single(Reponses(DialogResult.OK, () => Clic(plage, "btnOK_Click")));
            Assert.Equal(DialogResult.None, plage.DialogResult);

            Champ<TextBox>(plage, "txtLibelle").Text = "Jour";
            Clic(plage, "btnOK_Click");
            Assert.Equal(DialogResult.OK, plage.DialogResult);
            // Range 1 exists, so the new range is stored with IdPlage 2.
            Assert.Equal("00080017", Dossier.Texte("SELECT Lundi AS T FROM Plages WHERE IdPlage = 2"));

            // Dans l'image de la centrale : 00 08 00 17 au début du lundi de la plage 2
            var centrale = new Centrale(1, "Essai", "127.0.0.1", 1, "", true, "", "", 0, 0);
            Appelle(centrale, "CreationImage");
            byte[] image = Champ<byte[]>(centrale, "ImageFuture");
            // The hours are written as bytes whose hex digits match the decimal digits, so
            // 08:00–17:00 becomes 00 08 00 17, the same digits as the saved text.
            Assert.Equal(new byte[] { 0x00, 0x08, 0x00, 0x17 }, image.Skip(6304 + 368 + 8).Take(4).ToArray());
        }

        /// <summary>
        /// A new special-day list may not reuse the label of list 1. The holidays form writes its
        /// days into list 1.
        /// </summary>
        [Fact]
        public void UneListeDeJoursSpeciauxEtLesJoursFeriesSEnregistrent()
        {
            var liste = new FrmListeJoursSpeciaux(0);
            var annee = Champ<Visor.UserControls.ucAnnee>(liste, "ucAnnee1");
            annee.AddDay(DateTime.Today.AddDays(10), Color.Red);
            Champ<TextBox>(liste, "txtLibelle").Text = Dossier.Texte("SELECT Libelle AS T FROM ListesJoursSpeciaux WHERE IdListeJoursSpeciaux = 1");
            // The label is copied from list 1, so saving is refused with one message.
            Assert.Single(Reponses(DialogResult.OK, () => Clic(liste, "btnOK_Click")));
            Champ<TextBox>(liste, "txtLibelle").Text = "Fermetures";
            Clic(liste, "btnOK_Click");
            Assert.Equal(DialogResult.OK, liste.DialogResult);
            // List 1 exists, so the new list is stored as list 2, with a non-empty day string from
            // the added day.
            Assert.Equal(2, liste.ListeJoursSpeciaux.Index);
            Assert.NotEqual("", Dossier.Texte("SELECT ListeJours AS T FROM ListesJoursSpeciaux WHERE IdListeJoursSpeciaux = 2"));

            var feries = new FrmJoursFeries();
            Champ<Visor.UserControls.ucAnnee>(feries, "ucAnnee1").AddDay(DateTime.Today.AddDays(20), Color.Red);
            Clic(feries, "btnOK_Click");
            // The form's ListeJoursFeries property equals the text stored for list 1 after saving.
            Assert.Equal(feries.ListeJoursFeries, Dossier.Texte("SELECT ListeJours AS T FROM ListesJoursSpeciaux WHERE IdListeJoursSpeciaux = 1"));
            Assert.NotEqual("", feries.ListeJoursFeries);
        }

        /// <summary>
        /// Fills special-day lists, time ranges and groups to set counts; each list form must then
        /// disable its Add button.
        /// </summary>
        [Fact]
        public void LesListesSArretentALaTailleDeLaCentrale()
        {
            var db = new mdlDatabase();
            for (int i = 2; i <= 8; i++)
                db.RequeteBase("INSERT INTO ListesJoursSpeciaux (IdListeJoursSpeciaux,Libelle,ListeJours) VALUES (?,?,?)", i, "Liste " + i, "");
            for (int i = 1; i <= 128; i++)
                db.RequeteBase("INSERT INTO Plages (IdPlage,Libelle) VALUES (?,?)", i, "Plage " + i);
            for (int i = 1; i <= 1024; i++)
                if (i != idGroupe) db.RequeteBase("INSERT INTO Groupes (IdGroupe,Libelle) VALUES (?,?)", i, "Groupe " + i);
            db.Close();

            foreach (Form liste in new Form[] { new FrmListesJoursSpeciaux(), new FrmPlages(), new FrmGroupes() })
                Assert.False(Champ<Button>(liste, "btnAjouter").Enabled, liste.Name);
        }

        /// <summary>
        /// Deleting a group clears it from its users: the list shows strNonDefini and the user form
        /// shows no group rows.
        /// </summary>
        [Fact]
        public void UnGroupeSupprimeNEstPlusCeluiDeSesUtilisateurs()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Groupe1) VALUES (?,?,?)", 1, "Martin", idGroupe);
            db.Close();

            var groupes = new FrmGroupes();
            // The only group, "Personnel", is the first row and is selected before deletion; the
            // confirmation is answered with Yes.
            Champ<DataGridView>(groupes, "lstListe").Rows[0].Selected = true;
            Reponses(DialogResult.Yes, () => Clic(groupes, "btnSupprimer_Click"));
            Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM Groupes"));

            // La liste des utilisateurs et la fiche n'ont plus de groupe
            var liste = new FrmUtilisateurs();
            liste.Show();
            try
            {
                DataGridView grille = Champ<DataGridView>(liste, "lstUtilisateurs");
                Assert.True(Pompe(() => grille.RowCount == 1));
                // Column 3 shows strNonDefini once the user's group no longer exists.
                Assert.Equal(Groupe.strNonDefini, grille.Rows[0].Cells[3].Value);
            }
            finally
            {
                liste.Close();
            }
            Assert.Equal(0, Champ<DataGridView>(new FrmUtilisateur(1), "lstGroupes").RowCount);
        }
    }
}
