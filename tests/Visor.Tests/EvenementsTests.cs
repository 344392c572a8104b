/*
 * Tests that drive the program's event windows, the history and listing query windows, grid
 * printing and shortcut exports. Each test gets its own instance, so the constructor runs every
 * time. It opens a fresh copy of the Access installation, reloads the event types and creates a
 * central named "Hall". Test rows are inserted through Evenement and tied to that central. Queries
 * are saved through the real FrmRequete by Enregistre, and print pages are rendered to PNG by
 * Pages. The mail test also starts a local SMTP server as a child process and reads what it
 * prints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Mono.Data.Sqlite;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Évènements : fenêtre en direct, types et purge, historique et listing par les requêtes
    /// enregistrées, impression et exportations, menés par les fenêtres du programme sans boîte modale.
    /// </summary>
    public class EvenementsTests
    {
        /// <summary>
        /// Identifier of the "Hall" central created by the constructor; every row inserted by
        /// Evenement carries it, which is why the history grid shows "Hall" in its
        /// IdCentrale_Centrale column.
        /// </summary>
        int IdCentrale;

        public EvenementsTests()
        {
            // A new installation file per test keeps rows inserted by one test out of the others.
            Dossier.InstallationAccess();
            // Types are reloaded from this new base, since a test may have renamed a type or
            // changed its purge delay in memory.
            TypeEvenements.Chargement();
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Centrales (Libelle) VALUES (?)", "Hall");
            // Read right after the insert, to take the identifier of the central just added.
            IdCentrale = db.GetIndex("Centrales", "IdCentrale");
            db.Close();
        }

        void Evenement(DateTime date, int nature, long badge, string nom = "")
        {
            var db = new mdlDatabase();
            // DateEvenement gets the full date, while HeureEvenement gets only the time of day
            // added to 1899-12-30, the zero date of Access date/time values; for example, 14:05
            // today is stored as 1899-12-30 14:05. Reader, user and group are 0 and the first name
            // is empty.
            db.RequeteBase("INSERT INTO Evenements (DateEvenement,HeureEvenement,Nature,Identifiant,IdLecteur,IdCentrale,Nom,Prenom,IdUtilisateur,IdGroupe) VALUES (?,?,?,?,?,?,?,?,?,?)",
                date, new DateTime(1899, 12, 30) + date.TimeOfDay, nature, badge, 0, IdCentrale, nom, "", 0, 0);
            db.Close();
        }

        /// <summary>
        /// Requête enregistrée par FrmRequete sur les colonnes de la grille des résultats ; le
        /// filtre coché est réglé dans FrmCriteresRequete par le traitement donné
        /// </summary>
        static Requete Enregistre(ucRequetes requetes, int type, string libelle, string filtre, Action<FrmCriteresRequete> critere)
        {
            var edition = new FrmRequete(new Requete(type), requetes.Liste.Columns);
            Champ<TextBox>(edition, "txtLibelle").Text = libelle;
            // Show raises the form's Load event before the filter list is read.
            edition.Show();
            CheckedListBox filtres = Champ<CheckedListBox>(edition, "lstFiltres");
            // Checking the filter runs inside Reponses, with a handler for FrmCriteresRequete that
            // applies the caller's setting and then clicks that window's OK.
            Reponses(DialogResult.OK, () => filtres.SetItemChecked(filtres.Items.IndexOf(filtre), true), Traite<FrmCriteresRequete>(f => { critere(f); Clic(f, "btnOK_Click"); }));
            Clic(edition, "btnOK_Click");
            Assert.Equal(DialogResult.OK, edition.DialogResult);
            edition.Dispose();
            // Choisie et exécutée comme après sa création dans la fenêtre
            Appelle(requetes, "ChargementRequetes", edition.Requete.Index);
            // The returned query's Index is what the shortcut strings of the export tests refer
            // to.
            return edition.Requete;
        }

        /// <summary>
        /// Polls the condition and pumps the message queue with DoEvents between checks, so that
        /// work queued to the UI thread can run. Returns true at once if the condition already
        /// holds, and false once 10 seconds have passed.
        /// </summary>
        static bool Attendre(Func<bool> condition)
        {
            var chrono = Stopwatch.StartNew();
            while (!condition())
            {
                if (chrono.Elapsed.TotalSeconds > 10) return false;
                Application.DoEvents();
            }
            return true;
        }

        [Fact]
        public void LaFenetreDesEvenementsChargeLaBasePuisAjouteEnTeteUnEvenementRecu()
        {
            Evenement(DateTime.Now.AddMinutes(-5), 10, 1234, "Martin");
            using (var fenetre = new FrmEvenements())
            {
                fenetre.Show();
                DataGridView liste = Champ<DataGridView>(fenetre, "lstEvenements");
                // Waited for rather than read at once, because the base rows may reach the grid
                // after Show returns.
                Assert.True(Attendre(() => liste.RowCount == 1));

                // No wait is needed here: the count is 2 right after Add, and the new event is at
                // row 0, above the older one. Column 4 holds the name and column 1 the type label.
                Evenements.Add(new Evenement(DateTime.Now, 11, 0, 5678, "Durand", "", "", "Hall", "", 0));
                Assert.Equal(2, liste.RowCount);
                Assert.Equal("Durand", liste.Rows[0].Cells[4].Value);
                Assert.Equal(TypeEvenements.GetLibelle(11), liste.Rows[0].Cells[1].Value);
                fenetre.Close();
            }
        }

        [Fact]
        public void LeParametrageDUnTypeSEnregistreEtSAppliqueAuxEvenements()
        {
            using (var fenetre = new FrmTypeEvenement())
            {
                fenetre.Show();
                // Typing type 10's label in the search box is what brings type 10 into the edited
                // fields; the base check below confirms that Numero 10 was the row changed.
                Champ<TextBox>(fenetre, "txtRecherche").Text = TypeEvenements.GetLibelle(10);
                Champ<TextBox>(fenetre, "txtLibelle").Text = "Entrée";
                Champ<NumericUpDown>(fenetre, "numDelaiPurge").Value = 30;
                Champ<CheckBox>(fenetre, "chkAfficherListe").Checked = false;
                Clic(fenetre, "btnOK_Click");
                Assert.Equal(DialogResult.OK, fenetre.DialogResult);
            }
            // The unchecked box is stored as AfficherListe = 0.
            Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM TypeEvenements WHERE Numero = 10 AND Libelle = ? AND DelaiPurge = 30 AND AfficherListe = 0", "Entrée"));
            // Reloading makes the label and flag read next come from what the window wrote to the
            // base.
            TypeEvenements.Chargement();
            Assert.Equal("Entrée", TypeEvenements.GetLibelle(10));
            Assert.False(TypeEvenements.Liste[10].AfficherListe);
        }

        [Fact]
        public void LaPurgeSupprimeLesEvenementsPlusAnciensQueLeDelaiDeLeurType()
        {
            var db = new mdlDatabase();
            db.RequeteBase("UPDATE TypeEvenements SET DelaiPurge = ? WHERE Numero = 10", 30);
            // A delay of 0 is set for nature 11, while nature 12 keeps the value already in the
            // template base.
            db.RequeteBase("UPDATE TypeEvenements SET DelaiPurge = ? WHERE Numero = 11", 0);
            db.Close();
            TypeEvenements.Chargement();
            Evenement(DateTime.Now.AddDays(-40), 10, 1);
            Evenement(DateTime.Now.AddDays(-20), 10, 2);
            Evenement(DateTime.Now.AddDays(-400), 11, 3);
            Evenement(DateTime.Now.AddDays(-400), 12, 4);

            // Traced by badge: 1 is 40 days old against 30 and is removed; 2 is 20 days old and
            // stays; 3 is nature 11 and stays; 4 is 400 days old against 365 and is removed.
            Evenements.PurgeEvenements();

            var db2 = new mdlDatabase();
            // Sorted by badge, so the result can be compared with { 2, 3 } whatever order the rows
            // come back in.
            db2.Requete("SELECT Identifiant FROM Evenements ORDER BY Identifiant");
            var restants = new List<long>();
            while (db2.Read()) restants.Add(db2.GetLong("Identifiant"));
            db2.Close();
            // 30 jours pour la nature 10, jamais pour la 11, 365 par défaut pour la 12
            Assert.Equal(new long[] { 2, 3 }, restants);
        }

        [Fact]
        public void LHistoriqueEnregistreUneRequeteSurLaNatureEtNAfficheQueSesEvenements()
        {
            Evenement(DateTime.Now.AddMinutes(-3), 10, 1234, "Martin");
            Evenement(DateTime.Now.AddMinutes(-2), 11, 5678, "Durand");
            Evenement(DateTime.Now.AddMinutes(-1), 10, 999, "Petit");
            using (var historique = new FrmHistorique())
            {
                var requetes = Champ<ucRequetes>(historique, "lstRequetes");
                // Type 0 is the history query; its filter is the translated "strEvenement" column,
                // restricted below to nature 10.
                Requete requete = Enregistre(requetes, 0, "Passages", Langues.GetTraduction("strEvenement"), f =>
                {
                    CheckedListBox natures = Champ<CheckedListBox>(f, "Liste");
                    // Items are matched on their ToString text, since the list holds objects whose
                    // text is the type label.
                    natures.SetItemChecked(natures.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == TypeEvenements.GetLibelle(10)), true);
                });
                Assert.Equal("Passages", requete.Libelle);

                Clic(requetes, "btnExecuter_Click");
                DataGridView resultats = requetes.Liste;
                // Durand, the only nature 11 event, is left out; the two nature 10 events come
                // back as Martin then Petit.
                Assert.Equal(new[] { "Martin", "Petit" }, resultats.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nom_Texte"].Value));
                Assert.Equal("Hall", resultats.Rows[0].Cells["IdCentrale_Centrale"].Value);
            }
        }

        [Fact]
        public void LeListingDemandeLeNomALExecutionRefuseUnTexteVideEtListeLesUtilisateurs()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 1, "Dupont", "Jean");
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 2, "Martin", "Léa");
            db.Close();
            using (var listing = new FrmListing())
            {
                var requetes = Champ<ucRequetes>(listing, "lstRequetes");
                // With chkDemanderTexte checked, the name to filter on is not stored in the query
                // but asked for each time it runs.
                Enregistre(requetes, 1, "Par nom", Langues.GetTraduction("strNom"), f => Champ<CheckBox>(f, "chkDemanderTexte").Checked = true);

                var refus = new List<bool>();
                // Executing opens FrmSaisie. Its handler first clicks OK with an empty text and
                // records whether the window stayed open, then enters "Dup" and confirms.
                Reponses(DialogResult.OK, () => Clic(requetes, "btnExecuter_Click"), Traite<FrmSaisie>(f =>
                {
                    // Texte vide : la saisie reste ouverte
                    Clic(f, "btnOK_Click");
                    refus.Add(f.DialogResult == DialogResult.None);
                    Champ<TextBox>(f, "txtSaisie").Text = "Dup";
                    Clic(f, "btnOK_Click");
                }));
                Assert.Equal(new[] { true }, refus);
                // Only Dupont matches "Dup", so Martin is not listed.
                Assert.Equal("Dupont", Assert.Single(requetes.Liste.Rows.Cast<DataGridViewRow>()).Cells["Nom_Texte"].Value);
            }
        }

        [Fact]
        public void LeListingFiltreSurDesTextesAvecVirguleOuPointVirguleEtLesRelit()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 1, "Dupont, Jean", "");
            db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom) VALUES (?,?,?)", 2, "Dupontel", "");
            db.Close();
            using (var listing = new FrmListing())
            {
                var requetes = Champ<ucRequetes>(listing, "lstRequetes");
                Requete requete = Enregistre(requetes, 1, "Par nom", Langues.GetTraduction("strNom"), f =>
                {
                    foreach (var texte in new[] { "Dupont, J", "A;B" })
                    {
                        // The text type index is 2 for "A;B" and 0 for "Dupont, J"; each text is
                        // added to the criterion separately.
                        Champ<ComboBox>(f, "cboTypeTexte").SelectedIndex = texte == "A;B" ? 2 : 0;
                        Champ<TextBox>(f, "txtTexte").Text = texte;
                        Clic(f, "btnAjouterTexte_Click");
                    }
                });

                // No text is asked for at execution, so no dialog is answered; Dupontel is not in
                // the result.
                Assert.Empty(Reponses(DialogResult.OK, () => Clic(requetes, "btnExecuter_Click")));
                Assert.Equal("Dupont, Jean", Assert.Single(requetes.Liste.Rows.Cast<DataGridViewRow>()).Cells["Nom_Texte"].Value);
                // Relus : le critère affiché, puis sa fiche
                using (var edition = new FrmRequete(requete, requetes.Liste.Columns))
                {
                    // Reopening the saved query shows a single criterion holding both texts, so
                    // neither the comma nor the semicolon split a text when it was saved and read
                    // back.
                    ucCritere critere = Assert.Single(Champ<ucCriteres>(edition, "lstCriteres").ListeCriteres);
                    // Each text is shown after its type label and in quotes; the link label puts
                    // one text per line.
                    string[] attendus = { CritereTexte.GetType(0) + "\"Dupont, J\"", CritereTexte.GetType(2) + "\"A;B\"" };
                    Assert.Equal(string.Join("\n", attendus), Champ<LinkLabel>(critere, "LnkCritere").Text);
                    using (var fiche = new FrmCriteresRequete(critere.Critere))
                        Assert.Equal(attendus, Champ<ListBox>(fiche, "lstTextes").Items.Cast<object>().Select(i => i.ToString()));
                }
            }
        }

        /// <summary>
        /// Requête de l'historique sur toutes les natures, enregistrée comme le fait FrmRequete
        /// </summary>
        int RequeteHistorique(ucRequetes requetes)
        {
            Evenement(DateTime.Now.AddMinutes(-2), 10, 1234, "Martin");
            Evenement(DateTime.Now.AddMinutes(-1), 11, 5678, "D'Aubigné");
            // The second name contains an apostrophe, so each export format has to keep it.
            // Selecting every nature makes both events appear in the result.
            return Enregistre(requetes, 0, "Tout", Langues.GetTraduction("strEvenement"), f => Appelle(f, "lnkSelectionnerTout_LinkClicked", null, null)).Index;
        }

        /// <summary>
        /// Pages dessinées par l'impression de la grille, chacune en PNG
        /// </summary>
        static List<byte[]> Pages(ucDataGridView liste, PrintDocument document)
        {
            // BeginPrint is called first, as a real print job would, so the grid's print position
            // starts again from the top.
            Appelle(liste, "printDocument1_BeginPrint", document, new PrintEventArgs());
            var pages = new List<byte[]>();
            bool suite;
            do
                using (var image = new Bitmap(1100, 850))
                using (var png = new MemoryStream())
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        // The page bounds and the margin bounds both cover the whole 1100 by 850
                        // bitmap.
                        var page = new PrintPageEventArgs(g, new Rectangle(0, 0, 1100, 850), new Rectangle(0, 0, 1100, 850), null);
                        Appelle(liste, "printDocument1_PrintPage", document, page);
                        // HasMorePages decides whether another page follows; the limit of 5 stops
                        // the loop if it never turns false.
                        suite = page.HasMorePages;
                    }
                    image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    // Pages are kept as PNG bytes, so two print runs can be compared byte for
                    // byte.
                    pages.Add(png.ToArray());
                }
            while (suite && pages.Count < 5);
            return pages;
        }

        [Fact]
        public void LImpressionMetQuaranteHuitLignesParPageEtSeRefaitDepuisLApercuCelluleVideComprise()
        {
            using (var historique = new FrmHistorique())
            {
                var requetes = Champ<ucRequetes>(historique, "lstRequetes");
                ucDataGridView liste = requetes.Liste;
                // La sixième colonne sans valeur (null)
                for (int i = 0; i < 60; i++)
                    liste.Rows.Add("01/01/2024", "08:00", "Passage", "Hall", "Lecteur " + i, null, "", "", "");
                // Ce que fait Impression avant l'aperçu, qui demande une imprimante
                PrintDocument document = Champ<PrintDocument>(liste, "printDocument1");
                // The same page range is used for both runs below.
                document.PrinterSettings.FromPage = 1;
                document.PrinterSettings.ToPage = 2;
                Champ<PrintPreviewDialog>(liste, "printPreviewDialog1").Document = document;

                List<byte[]> apercu = Pages(liste, document);
                // 60 rows at 48 per page give two pages: 48 rows, then 12.
                Assert.Equal(2, apercu.Count);
                // PrintIndex at 60 shows that every row was printed.
                Assert.Equal(60, Champ<int>(liste, "PrintIndex"));
                // Colonnes placées à la première page, les unes après les autres
                Assert.True((int)liste.Columns["Nature_Nature"].Tag > (int)liste.Columns["HeureEvenement_Heure"].Tag);
                // L'impression lancée depuis l'aperçu dessine les mêmes pages
                Assert.Equal(apercu, Pages(liste, document));

                string fichier = Path.Combine(Dossier.Preparer(), "Grille" + Guid.NewGuid().ToString("N") + ".txt");
                // Format 0 writes the text file; the one message answered is the success notice.
                Assert.Contains(Langues.GetTraduction("strSuccesExportation"), Assert.Single(Reponses(DialogResult.OK, () => liste.Exportation(0, fichier, "", false))));
                // 61 lines: one more than the 60 rows.
                Assert.Equal(61, File.ReadAllLines(fichier).Length);
            }
        }

        [Fact]
        public void UnRaccourciExporteLeResultatDansLesCinqFormats()
        {
            string dossier = Path.Combine(Dossier.Preparer(), "Export" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            int index;
            using (var historique = new FrmHistorique())
                index = RequeteHistorique(Champ<ucRequetes>(historique, "lstRequetes"));

            for (int format = 0; format < 5; format++)
                Reponses(DialogResult.OK, () => new FrmHistorique(true).ExecutionRequete(index + ",2," + format + "," + dossier + ",0", "", null));

            // ToDictionary would throw on a repeated extension, so this also checks that exactly
            // one file is written per format.
            Dictionary<string, string> fichiers = Directory.GetFiles(dossier).ToDictionary(f => Path.GetExtension(f), f => f);
            Assert.Equal(new[] { ".accdb", ".csv", ".txt", ".xls", ".xml" }, fichiers.Keys.OrderBy(e => e));
            string[] csv = File.ReadAllLines(fichiers[".csv"]);
            Assert.StartsWith("Date;Heure;", csv[0]);
            Assert.Contains(csv, l => l.Contains(";D'Aubigné;"));
            // Three lines: one more than the two events.
            Assert.Equal(3, File.ReadAllLines(fichiers[".txt"]).Length);
            // The .xls file is read as tab-separated text; after its first line, column 6 holds
            // the names in event order.
            Assert.Equal(new[] { "Martin", "D'Aubigné" }, File.ReadAllLines(fichiers[".xls"]).Skip(1).Select(l => l.Split('\t')[6]));
            var xml = new XmlDocument();
            xml.Load(fichiers[".xml"]);
            Assert.Contains("D'Aubigné", xml.InnerText);
            // La base Access est une copie de Template.accdb avec une table du nom du fichier
            using (var access = new SqliteConnection("Data Source=" + fichiers[".accdb"]))
            {
                access.Open();
                var commande = access.CreateCommand();
                commande.CommandText = "SELECT COUNT(*) FROM \"" + Path.GetFileNameWithoutExtension(fichiers[".accdb"]).Replace(" ", "_") + "\"";
                Assert.Equal(2L, commande.ExecuteScalar());
            }
        }

        [Fact]
        public void UnRaccourciEnvoieLExportationCompresseeParCourrierPuisLaSupprime()
        {
            string dossier = Path.Combine(Dossier.Preparer(), "Mail" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            // Le 7z.exe de remplacement, à côté du programme
            string source = Path.Combine(Path.GetDirectoryName(typeof(EvenementsTests).Assembly.Location), "7z.exe");
            // Copied only when absent, since File.Copy throws if the target already exists.
            if (!File.Exists(Path.Combine(Parametres.CurrentDirectory, "7z.exe")))
                File.Copy(source, Path.Combine(Parametres.CurrentDirectory, "7z.exe"));
            int port = CentraleSimulee.PortsLibres(1)[0];
            // A local aiosmtpd server is started on a free port. What it prints on standard output
            // is the only way the test sees the received mail.
            var serveur = new Process
            {
                StartInfo = new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true }
            };
            var recu = new System.Text.StringBuilder();
            // Output arrives on another thread, so every access to recu takes a lock.
            serveur.OutputDataReceived += (s, e) => { if (e.Data != null) lock (recu) recu.AppendLine(e.Data); };
            serveur.Start();
            serveur.BeginOutputReadLine();
            try
            {
                // Sending waits until the server accepts TCP connections.
                Assert.True(CentraleSimulee.Attendre(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch (System.Net.Sockets.SocketException) { return false; } }));
                Preferences.Mails.Smtp = "127.0.0.1";
                Preferences.Mails.PortSmtp = port;
                Preferences.Mails.Authentification = false;
                Preferences.Mails.Expediteur = "visor@localhost";
                int index;
                using (var historique = new FrmHistorique())
                    index = RequeteHistorique(Champ<ucRequetes>(historique, "lstRequetes"));

                // The last shortcut field is 1 here, and the second argument names the recipient.
                Reponses(DialogResult.OK, () => new FrmHistorique(true).ExecutionRequete(index + ",2,1," + dossier + ",1", "dest@localhost,1,1", null));

                // The message counts as complete once the server has printed its "MESSAGE FOLLOWS"
                // marker and a MIME boundary, and the output ends with "--", the closing boundary.
                Assert.True(CentraleSimulee.Attendre(() => { lock (recu) return recu.ToString().Contains("MESSAGE FOLLOWS") && recu.ToString().Contains("--boundary") && recu.ToString().TrimEnd().EndsWith("--"); }));
                string message;
                lock (recu) message = recu.ToString();
                Assert.Contains("To: dest@localhost", message);
                Assert.Contains("application/zip", message);
                // Envoyé puis supprimé, l'exportation comme son archive
                Assert.Empty(Directory.GetFiles(dossier));
            }
            finally
            {
                // Kill throws InvalidOperationException when the process has already exited; that
                // case is ignored, so the finally block still disposes the process.
                try { serveur.Kill(); serveur.WaitForExit(5000); } catch (InvalidOperationException) { }
                serveur.Dispose();
            }
        }
    }
}
