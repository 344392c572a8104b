/*
 * Checks manager profiles and their rights through the program's own forms. A profile is filled in
 * FrmProfil, a manager is created in FrmGestionnaire, and a session is opened as that manager.
 * MDIMain's menus, shortcuts and child windows are then checked against the profile. Each test
 * gets a new Access installation from the constructor, and SaisieGestionnaire fills the manager
 * form and counts the messages answered during OK. The first test restores the administrator
 * session in its finally block before closing MDIMain.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Profils gestionnaires et leurs droits, gestionnaires, et une session d'un profil limité, menés
    /// par les fenêtres du programme (FrmProfil, FrmGestionnaire, FrmSession, MDIMain) sans boîte modale.
    /// </summary>
    public class GestionnairesTests
    {
        public GestionnairesTests()
        {
            // A new installation for each test, so profiles and managers created here stay within
            // it.
            Dossier.InstallationAccess();
        }

        /// <summary>
        /// Saisie d'un gestionnaire dans FrmGestionnaire puis OK ; rend le nombre de messages affichés
        /// </summary>
        static int SaisieGestionnaire(FrmGestionnaire fiche, string nom, string profil, string mdp, string confirmation)
        {
            Champ<TextBox>(fiche, "txtNom").Text = nom;
            ComboBox profils = Champ<ComboBox>(fiche, "cboProfil");
            profils.SelectedIndex = profils.FindStringExact(profil);
            Champ<TextBox>(fiche, "txtMdp").Text = mdp;
            Champ<TextBox>(fiche, "txtConfirmerMdp").Text = confirmation;

            // Les messages du programme sont fermés dès qu'ils s'ouvrent
            return Reponses(DialogResult.OK, () => Clic(fiche, "btnOK_Click")).Count;
        }

        [Fact]
        public void UnProfilLimiteEtSonGestionnaireOuvrentUneSessionQuiSuitSesDroits()
        {
            // MDIMain is created under an administrator session; the manager session opened later
            // changes the rights applied to this same window.
            Dossier.Session("Administrateur", "admin");
            var main = new MDIMain();
            try
            {
                main.Show();

                // Profil : groupes en lecture seule, plages horaires en contrôle total, gestionnaires en lecture
                var profil = new FrmProfil(0);
                Champ<TextBox>(profil, "txtLibelle").Text = "Accueil";
                DataGridView droits = Champ<DataGridView>(profil, "lstDroits");
                // Level choices of the ColNiveau column: index 2 is used for read-only and index 1
                // for total control, as the Droits checks below confirm.
                var niveaux = ((DataGridViewComboBoxColumn)droits.Columns["ColNiveau"]).Items;
                foreach (DataGridViewRow ligne in droits.Rows)
                {
                    // Column 0 holds the right's key and column 1 a different displayed label; the
                    // switch matches on the key.
                    Assert.NotEqual(ligne.Cells[0].Value, ligne.Cells[1].Value);
                    switch ((string)ligne.Cells[0].Value)
                    {
                        case "FrmGroupes": case "FrmGestionnaires": ligne.Cells[2].Value = niveaux[2]; break;
                        case "FrmPlagesHoraires": ligne.Cells[2].Value = niveaux[1]; break;
                    }
                }
                Clic(profil, "btnOK_Click");
                Assert.Equal(DialogResult.OK, profil.DialogResult);

                // Relu par l'éditeur
                DataGridView relus = Champ<DataGridView>(new FrmProfil(profil.Profil.Index), "lstDroits");
                Assert.Equal(niveaux[2], relus.Rows.Cast<DataGridViewRow>().Single(l => (string)l.Cells[0].Value == "FrmGroupes").Cells[2].Value);

                var fiche = new FrmGestionnaire(0);
                // Matching passwords raise no message.
                Assert.Equal(0, SaisieGestionnaire(fiche, "Martin", "Accueil", "hall", "hall"));
                Assert.Equal(DialogResult.OK, fiche.DialogResult);
                Assert.Equal("Accueil", fiche.Gestionnaire.Profil);

                // Session du gestionnaire : ses droits remplacent ceux de l'administrateur
                Dossier.Session("Martin", "hall");
                Assert.True(Droits.Groupes && Droits.IsReadOnly("FrmGroupes"));
                Assert.True(Droits.IsTotalControl("FrmPlagesHoraires"));
                Assert.False(Droits.ConfigurationSite || Droits.Profils || Droits.IsAutorized("FermetureLogiciel"));
                // MiseAJourDroits applies the current session's rights to the menus, which the
                // checks below read through Available.
                Appelle(main, "MiseAJourDroits");

                Assert.True(Champ<ToolStripMenuItem>(main, "btnGroupes").Available);
                Assert.False(Champ<ToolStripMenuItem>(main, "btnJoursFeries").Available);
                Assert.False(Champ<ToolStripSplitButton>(main, "btnTechnique").Available);
                Assert.False(Champ<ToolStripMenuItem>(main, "btnProfils").Available);
                Assert.True(Champ<ToolStripMenuItem>(main, "btnGestionnaires").Available);
                // Un raccourci de création de groupe est refusé, celui d'une plage accepté
                Assert.False((bool)Appelle(main, "GetDroitRaccourciCreation", "0"));
                Assert.True((bool)Appelle(main, "GetDroitRaccourciCreation", "1"));

                // Fenêtres ouvertes depuis la fenêtre principale (une fenêtre plein écran remplace la
                // précédente) : en lecture, ni ajout ni suppression
                Func<string, Form> ouvre = bouton => { Clic(main, bouton); return main.MdiChildren.Last(); };
                Form groupes = Assert.IsType<FrmGroupes>(ouvre("btnGroupes_Click"));
                Assert.True(Champ<Button>(groupes, "btnModifier").Visible);
                Assert.False(Champ<Button>(groupes, "btnAjouter").Visible || Champ<Button>(groupes, "btnSupprimer").Visible);
                Form gestionnaires = Assert.IsType<FrmGestionnaires>(ouvre("btnGestionnaires_Click"));
                Assert.False(Champ<Button>(gestionnaires, "btnAjouter").Visible || Champ<Button>(gestionnaires, "btnSupprimer").Visible);
                Assert.True(Champ<Button>(Assert.IsType<FrmPlages>(ouvre("btnPlagesHoraires_Click")), "btnAjouter").Visible);
                // Under a read-only right on managers, an existing manager opens with the OK
                // button hidden.
                using (var lecture = new FrmGestionnaire(fiche.Gestionnaire.Index))
                {
                    lecture.Show();
                    Assert.False(Champ<Button>(lecture, "btnOK").Visible);
                }
            }
            finally
            {
                // Seul un gestionnaire qui a le droit FermetureLogiciel ferme le programme
                Dossier.Session("Administrateur", "admin");
                main.Close();
            }
        }

        [Fact]
        public void UnClicDansLaCelluleDUnNiveauSansChoixGardeCeNiveau()
        {
            // The profile is inserted directly with level 2 on FrmCentrale, so the form starts
            // from a stored value.
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO ProfilsGestionnaires (Libelle) VALUES (?)", "Technique");
            int idProfil = db.GetIndex("ProfilsGestionnaires", "IdProfil");
            db.RequeteBase("INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (?,?,?)", idProfil, "FrmCentrale", 2);
            db.Close();
            using (var profil = new FrmProfil(idProfil))
            {
                profil.Show();
                // La cellule du niveau entre en édition à l'entrée, puis une autre cellule est choisie
                DataGridView droits = Champ<DataGridView>(profil, "lstDroits");
                // Entering the level cell starts editing, and moving to row 0 ends the edit with
                // no choice made.
                droits.CurrentCell = droits.Rows.Cast<DataGridViewRow>().Single(l => (string)l.Cells[0].Value == "FrmCentrale").Cells[2];
                droits.CurrentCell = droits.Rows[0].Cells[2];
                Clic(profil, "btnOK_Click");
            }
            // The stored level is still 2 after OK.
            Assert.Equal(2, Dossier.Valeur("SELECT Droit AS N FROM DroitsProfilsGestionnaires WHERE IdProfil = ? AND TypeDroit = ?", idProfil, "FrmCentrale"));
        }

        [Fact]
        public void DesMotsDePasseDifferentsSontRefusesEtRienNEstEnregistre()
        {
            Dossier.Session("Administrateur", "admin");
            var fiche = new FrmGestionnaire(0);
            // The confirmation differs only in case, and exactly one message is shown.
            Assert.Equal(1, SaisieGestionnaire(fiche, "Durand", "Administrateur", "secret", "secreT"));
            Assert.NotEqual(DialogResult.OK, fiche.DialogResult);
            // The password box is emptied after the refusal.
            Assert.Equal("", Champ<TextBox>(fiche, "txtMdp").Text);

            var db = new mdlDatabase();
            // No manager named Durand was written.
            Assert.Equal(0, db.GetNbRecords("SELECT COUNT(*) FROM Gestionnaires WHERE Nom = 'Durand'"));
            db.Close();
        }
    }
}
