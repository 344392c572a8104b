/*
 * Exercises the database layer against the Access installation that the constructor prepares. It
 * covers opening a base and refusing a missing file, replaying a schema update, parameterised
 * inserts read back, integer counts and index counters, date literals built by Outils, an image
 * round trip and the SQL Server list shown by FrmSqlBrowser. Each test opens its own mdlDatabase
 * and closes it before asserting on data that another connection reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Visor.Tests
{
    public class BaseDeDonneesTests
    {
        /// <summary>
        /// xUnit creates a new instance for every fact, so the installation is prepared again
        /// before each test.
        /// </summary>
        public BaseDeDonneesTests()
        {
            Dossier.InstallationAccess();
        }

        [Fact]
        public void LaBaseDesInstallationsSOuvreEtUnFichierAbsentNon()
        {
            var db = new mdlDatabase(Parametres.CheminBaseInstallations);
            Assert.True(db.Open);
            db.Close();

            // The path points into a freshly prepared folder where no such file exists.
            string absent = Path.Combine(Dossier.Preparer(), "Absent.accdb");
            var dbAbsente = new mdlDatabase(DataBaseTypes.Access, absent, "", "", 0, false, false);
            Assert.False(dbAbsente.Open);
            // A failed open must leave no file behind rather than create an empty base.
            Assert.False(File.Exists(absent));
        }

        [Fact]
        public void LaMiseAJourDUneBaseAJourNeSeRejouePas()
        {
            var db = new mdlDatabase();
            // Reponses answers every message box shown during the action with OK and returns them;
            // an empty result means neither call showed anything, so the second call found the
            // base already current.
            Assert.Empty(Prive.Reponses(DialogResult.OK, () => { db.MiseAJourDatabase(); db.MiseAJourDatabase(); }));
            db.Close();
            // Dossier.Valeur reads column N; after both calls the single version row is expected
            // to hold 2.
            Assert.Equal(2, Dossier.Valeur("SELECT Version AS N FROM Version"));
        }

        [Fact]
        public void UneInsertionParametreeSeRelit()
        {
            var db = new mdlDatabase();
            // The four placeholders are bound in order from the trailing arguments; the label's
            // apostrophe would end a quoted SQL literal if it were concatenated into the text.
            Assert.True(db.RequeteBase("INSERT INTO Raccourcis (Libelle, Type, Parametre1, Parametre2) VALUES (?,?,?,?)", "Porte d'entrée", 3, "12", ""));
            db.Requete("SELECT Libelle, Type FROM Raccourcis WHERE Libelle = ?", "Porte d'entrée");
            Assert.True(db.Read());
            Assert.Equal("Porte d'entrée", db.GetString("Libelle"));
            Assert.Equal(3, db.GetInt("Type"));
            db.Close();
        }

        [Fact]
        public void LesComptesEtLesIndexSontDesEntiers()
        {
            var db = new mdlDatabase();
            // Both the count and the index come back as int; a fresh base is expected to hold at
            // least one manager.
            int avant = db.GetNbRecords("SELECT COUNT(*) FROM Gestionnaires");
            Assert.True(avant >= 1);
            Assert.True(db.GetIndex("Gestionnaires", "IdGestionnaire") >= 1);
            db.Close();

            // The counter named EssaiIndex reads 1 before any increment; IncIndex adds 4, so 1 + 4
            // = 5 is read back.
            Assert.Equal(1, Parametres.GetIndex("EssaiIndex"));
            Parametres.IncIndex("EssaiIndex", 4);
            Assert.Equal(5, Parametres.GetIndex("EssaiIndex"));
        }

        [Fact]
        public void UneConnexionEcritApresLesEcrituresDUneAutre()
        {
            // The insert through db is followed by a counter update through Parametres, and db
            // then writes again; the test passes only if that second insert still succeeds.
            var db = new mdlDatabase();
            Assert.True(db.RequeteBase("INSERT INTO ProfilsGestionnaires (Libelle) VALUES (?)", "Accueil"));
            int idProfil = db.GetIndex("ProfilsGestionnaires", "IdProfil");
            Parametres.IncIndex("ProfilsGestionnaires");
            Assert.True(db.RequeteBase("INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (?,?,?)", idProfil, "FrmGroupes", 2));
            db.Close();
        }

        [Fact]
        public void UneDateEcriteSeRetrouveParLesLitterauxDOutils()
        {
            var db = new mdlDatabase();
            var date = new DateTime(2026, 3, 14, 15, 9, 26);
            // The date is bound as a parameter, with seconds, and read back through string
            // literals instead.
            Assert.True(db.RequeteBase("INSERT INTO Evenements (DateEvenement, Nature) VALUES (?,?)", date, 1));

            // The window runs from one minute before to one minute after the stored value, and the
            // row read must match it to the second.
            db.Requete("SELECT DateEvenement FROM Evenements WHERE DateEvenement >= " + Outils.GetDateTime(date.AddMinutes(-1)) + " AND DateEvenement < " + Outils.GetDateTime(date.AddMinutes(1)));
            Assert.True(db.Read());
            Assert.Equal(date, db.GetDate("DateEvenement"));

            // A lower bound one second after the stored value must find no row, which shows the
            // literal keeps the seconds.
            db.Requete("SELECT DateEvenement FROM Evenements WHERE DateEvenement > " + Outils.GetDateTime(date.AddSeconds(1)));
            Assert.False(db.Read());
            db.Close();
        }

        [Fact]
        public void UneImageEnregistreeSeRelitOctetPourOctet()
        {
            // A 9×7 bitmap with a single coloured pixel at (3,2); any change to the pixel on
            // saving or reloading fails the last assertion.
            var image = new Bitmap(9, 7);
            image.SetPixel(3, 2, Color.FromArgb(200, 130, 140));
            var installation = new Installation("Image", Dossier.Preparer(), image);
            installation.Save();

            // The image is read back from the Installations table of the installations base, by
            // the index Save gave the installation.
            var db = new mdlDatabase(Parametres.CheminBaseInstallations);
            db.Requete("SELECT ImageInstallation FROM Installations WHERE IdInstallation = ?", installation.Index);
            Assert.True(db.Read());
            var relue = (Bitmap)db.GetImage("ImageInstallation");
            db.Close();
            Assert.Equal(9, relue.Width);
            Assert.Equal(Color.FromArgb(200, 130, 140).ToArgb(), relue.GetPixel(3, 2).ToArgb());
        }

        [Fact]
        public void LaListeDesServeursSqlMontreCeuxDuRemplacant()
        {
            // Un serveur « SQL Server » créé sous un nom saisi, puis la recherche de FrmSqlBrowser
            Environment.SetEnvironmentVariable("VISOR_SQLSERVER_DIR", Path.Combine(Dossier.Preparer(), "sqlserver"));
            // The connection is opened while the replacement's directory is set just above, so the
            // server appears as a folder the enumerator lists; only that folder matters, so it is
            // closed at once.
            new mdlDatabase(DataBaseTypes.SQLServer, "SRV-LISTE", "", "", 0, true, false).Close();

            var fenetre = new FrmSqlBrowser();
            ListBox liste = Prive.Champ<ListBox>(fenetre, "lstServeurs");
            // LancerRecherche may show modal forms; every 100 ms the timer sets Cancel on each
            // visible form, which closes it so the call can return.
            using (var minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        f.DialogResult = DialogResult.Cancel;
                };
                minuterie.Start();
                fenetre.LancerRecherche();
            }
            // The enumerator gives back folder names, and the entry expected is the lower-case
            // form of SRV-LISTE.
            Assert.Contains("srv-liste", liste.Items.Cast<string>());
            // Selecting the entry must copy it into the server text box.
            liste.SelectedItem = "srv-liste";
            Assert.Equal("srv-liste", Prive.Champ<ucTextBox>(fenetre, "txtServeur").Text);
        }
    }
}
