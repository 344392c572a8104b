/*
 * Exercises the synoptic plan editor and the live view through the program's own windows, calling
 * their private handlers by reflection instead of real mouse input. The constructor copies the
 * icons shipped next to the test assembly into the prepared folder's Icons directory, empties
 * ImagesPlans.Liste and opens an administrator session. FichePlan and Depose replace the file
 * dialog and a drag from the element grid. Editing tests build a plan, close the editor so it
 * saves, then open a second editor to read the stored state back; the last test connects to the
 * simulated controller and watches a reader and a counter change live.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Synoptique : édition des plans (FrmEditionSynoptique, FrmPlan, ucPlan) puis visualisation en direct
    /// (FrmSynoptique) contre la centrale simulée, par les fenêtres et classes du programme, sans boîte modale.
    /// </summary>
    public class SynoptiqueTests
    {
        public SynoptiqueTests()
        {
            Dossier.InstallationAccess();
            // Les images importées au premier chargement : les icônes copiées à côté des tests
            string icones = Path.Combine(Path.GetDirectoryName(typeof(SynoptiqueTests).Assembly.Location), "Icons");
            // CreateDirectory does nothing if the folder exists, and File.Copy with true
            // overwrites icons left by an earlier test.
            Directory.CreateDirectory(Path.Combine(Dossier.Preparer(), "Icons"));
            foreach (string fichier in Directory.GetFiles(icones))
                File.Copy(fichier, Path.Combine(Dossier.Preparer(), "Icons", Path.GetFileName(fichier)), true);
            // The static image list is emptied so no images from another test remain in it.
            ImagesPlans.Liste.Clear();
            // Session de l'administrateur : droits complets sur le synoptique
            Dossier.Session("Administrateur", "admin");
        }

        /// <summary>
        /// FrmPlan d'un nouveau plan sans sa boîte de choix de fichier : l'image est celle que le dialogue aurait chargée
        /// </summary>
        static FrmPlan FichePlan(ucPlan plan, string libelle, Image image)
        {
            // The form is built on a throwaway ucPlan with index -1, then Plan is replaced by the
            // plan under test.
            var fiche = new FrmPlan(new ucPlan(-1, "", null, true));
            fiche.Plan = plan;
            // The bitmap goes straight into the picture box that the file dialog would have
            // filled.
            Champ<PictureBox>(fiche, "picPlan").Image = image;
            Champ<TextBox>(fiche, "txtLibelle").Text = libelle;
            return fiche;
        }

        /// <summary>
        /// Glisser-déposer de la dernière ligne de la liste du type choisi (0 lecteurs, 1 automatismes, 2 compteurs,
        /// 3 plans) au point du plan donné : appui sur la ligne, que la grille (Mono) clique et sélectionne après
        /// CellMouseDown, puis le dépôt des données que l'éditeur prépare
        /// </summary>
        static void Depose(FrmEditionSynoptique editeur, ucPlan plan, int type, Point point)
        {
            Champ<ComboBox>(editeur, "cboElements").SelectedIndex = type;
            DataGridView liste = Champ<DataGridView>(editeur, "lstElements");
            // Always the last row: a drop removes its row, so repeated calls empty a list from the
            // end.
            int ligne = liste.Rows.Count - 1;
            liste.Rows[ligne].Selected = true;
            // Mouse down on column 0 of that row, at 5,5 inside the cell, as the start of a drag.
            Appelle(editeur, "lstElements_CellMouseDown", liste, new DataGridViewCellMouseEventArgs(0, ligne, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Appelle(liste, "OnCellClick", new DataGridViewCellEventArgs(0, ligne));
            // Queued messages are processed before the editor is asked for the selected element.
            Application.DoEvents();
            // The drag data is rebuilt from the editor's own getters: id, type, label and row
            // index of the selected row.
            var param = new DragDropParam((int)Appelle(editeur, "GetIdElement"), (string)Appelle(editeur, "GetTypeElement"), (string)Appelle(editeur, "GetLibelle"), (int)Appelle(editeur, "GetRowIndex"));
            // The drop handler takes screen coordinates, so the plan point is converted; (40,50)
            // becomes the plan's screen origin plus (40,50).
            Point ecran = plan.PointToScreen(point);
            Appelle(plan, "ucPlan_DragDrop", plan, new DragEventArgs(new DataObject(param), 0, ecran.X, ecran.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void UnPlanConstruitSeRouvreAvecSesElementsDeplacesEtSesImagesParDefaut()
        {
            var db = new mdlDatabase();
            // No controller row is inserted: the reader and counter point at IdCentrale 1.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale) VALUES (?,?,?)", "Entrée", 1, 1);
            // The counter's value 7 shows later in its label as "Parking : 7".
            db.RequeteBase("INSERT INTO Compteurs (IdCompteurCentrale,IdCentrale,Libelle,Valeur) VALUES (?,?,?,?)", 1, 1, "Parking", 7);
            db.Close();

            using (var editeur = new FrmEditionSynoptique())
            {
                editeur.Show();
                // Le premier chargement importe les icônes : les aspects par défaut les reprennent
                Assert.Equal("ModeAuto", FrmEditionSynoptique.LecteurDefaut.Normal.Libelle);
                Assert.Equal("AutoON", FrmEditionSynoptique.AutomatismeDefaut.AutoON.Libelle);

                var plan = new ucPlan(0, "", null, true);
                FrmPlan fiche = FichePlan(plan, "RDC", new Bitmap(400, 300));
                // OK must accept a blank 400x300 bitmap labelled RDC.
                Appelle(fiche, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, fiche.DialogResult);
                // The plan is added, then selected, so it becomes the drop target for Depose.
                Appelle(editeur, "AjoutePlan", plan);
                Appelle(editeur, "SelectionPlan", plan);

                // Type 0 drops the reader at (40,50), type 2 the counter at (200,120).
                Depose(editeur, plan, 0, new Point(40, 50));
                Depose(editeur, plan, 2, new Point(200, 120));
                // Un élément posé quitte la liste
                Assert.Equal(0, Champ<DataGridView>(editeur, "lstElements").Rows.Count);
                Assert.Equal(2, plan.ListeElements.Count);
                ucElement lecteur = plan.ListeElements[0];
                Assert.Equal("ModeAuto", lecteur.Image1.Libelle);
                // Déplacé puis renommé dans la grille : enregistré à la fermeture
                lecteur.Location = new Point(lecteur.Left + 30, lecteur.Top);
                lecteur.Texte = "Porte d'entrée";
                editeur.Close();
            }
            // Le lecteur par défaut, inséré à la première fermeture, garde ses évènements en bas à droite
            Assert.Equal((int)ContentAlignment.BottomRight, Dossier.Valeur("SELECT PositionFrmEvenement AS N FROM ElementsPlans WHERE IdPlan = 0 AND Type = 'Lecteur'"));

            using (var editeur = new FrmEditionSynoptique())
            {
                // A new editor reads the plan back from the database; index 0 is the only plan.
                ucPlan plan = Champ<List<ucPlan>>(editeur, "ListePlans")[0];
                Assert.Equal("RDC", plan.Libelle);
                ucElement lecteur = plan.ListeElements.Find(e => e.Name == "Lecteur");
                // X is 40 + 30 = 70, Y unchanged at 50.
                Assert.Equal(new Point(70, 50), new Point(lecteur.X, lecteur.Y));
                Assert.Equal("Porte d'entrée", lecteur.Texte);
                Assert.Equal("Parking : 7", Champ<Label>(plan.ListeElements.Find(e => e.Name == "Compteur"), "lblTexte").Text);

                // Recherche d'un élément, puis suppression par le menu du plan
                var recherche = new FrmRechercheElement(Champ<List<ucPlan>>(editeur, "ListePlans"));
                // "entrée" occurs inside the renamed text "Porte d'entrée".
                Champ<TextBox>(recherche, "txtElement").Text = "entrée";
                Appelle(recherche, "btnRechercher_Click", null, EventArgs.Empty);
                // Selecting the found element puts it in the editor's property grid; the delete
                // menu then acts on it.
                plan.SelectionElement(recherche.SelectedItem);
                Assert.Same(lecteur, Champ<PropertyGrid>(editeur, "propertyGrid1").SelectedObject);
                Appelle(plan, "MenuSupprimer_Click", null, EventArgs.Empty);
                Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM ElementsPlans WHERE Type = 'Lecteur' AND IdPlan > 0"));
            }
        }

        [Fact]
        public void UnPlanPrendChaqueElementDeChaqueListeJusquAuDernierEtLesGardeALaFermeture()
        {
            var db = new mdlDatabase();
            // Two readers, two automations and two counters, one of each per label.
            foreach (string libelle in new[] { "Entrée", "Sortie" })
            {
                db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale) VALUES (?,?,?)", libelle, 1, 1);
                db.RequeteBase("INSERT INTO Automatismes (Libelle,IdCentrale) VALUES (?,?)", "Éclairage " + libelle, 1);
                db.RequeteBase("INSERT INTO Compteurs (IdCompteurCentrale,IdCentrale,Libelle,Valeur) VALUES (?,?,?,?)", 1, 1, "Parking " + libelle, 0);
            }
            // Three plans: ListePlans[0] receives the drops, and the test expects two plan rows to
            // drop as links.
            foreach (string libelle in new[] { "RDC", "Étage", "Sous-sol" })
                db.RequeteBase("INSERT INTO Plans (Libelle,IdImage) VALUES (?,?)", libelle, 0);
            db.Close();

            using (var editeur = new FrmEditionSynoptique())
            {
                editeur.Show();
                ucPlan plan = Champ<List<ucPlan>>(editeur, "ListePlans")[0];
                Appelle(editeur, "SelectionPlan", plan);
                // Chaque liste vidée en déposant toujours sa dernière ligne
                for (int type = 0; type < 4; type++)
                    for (int i = 0; i < 2; i++)
                        Depose(editeur, plan, type, new Point(20 + 60 * i, 20 + 60 * type));
                // The grid now shows the last type selected, plans, and it must be empty.
                Assert.Equal(0, Champ<DataGridView>(editeur, "lstElements").Rows.Count);
                // 4 types times 2 drops.
                Assert.Equal(8, plan.ListeElements.Count);
                editeur.Close();
            }

            using (var editeur = new FrmEditionSynoptique())
            {
                ucPlan plan = Champ<List<ucPlan>>(editeur, "ListePlans")[0];
                Assert.Equal(8, plan.ListeElements.Count);
                // Each of the four element types is found twice on the reopened plan.
                foreach (string type in new[] { "Lecteur", "Automatisme", "Compteur", "Plan" })
                    Assert.Equal(2, plan.ListeElements.FindAll(e => e.Name == type).Count);
            }
        }

        [Fact]
        public void UnElementRetireParLeMenuDuPlanRevientDansLaListe()
        {
            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale) VALUES (?,?,?)", "Entrée", 1, 1);
            // A second reader at position 2, the one removed below.
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale) VALUES (?,?,?)", "Sortie", 1, 2);
            db.RequeteBase("INSERT INTO Plans (Libelle,IdImage) VALUES (?,?)", "RDC", 0);
            db.Close();

            using (var editeur = new FrmEditionSynoptique())
            {
                editeur.Show();
                ucPlan plan = Champ<List<ucPlan>>(editeur, "ListePlans")[0];
                Appelle(editeur, "SelectionPlan", plan);
                Depose(editeur, plan, 0, new Point(40, 50));
                Depose(editeur, plan, 0, new Point(200, 50));
                ucElement sortie = plan.ListeElements.Find(e => e.Texte == "Sortie");

                // Clic droit sur l'élément, puis sur le fond du plan : le menu du plan s'ouvre sur l'élément
                Appelle(sortie, "Element_MouseDown", sortie, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Appelle(plan, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 300, 250, 0));
                var ouverture = new System.ComponentModel.CancelEventArgs();
                // Opening must not be cancelled: the menu still has Sortie to act on.
                Appelle(plan.ContextMenuStrip, "OnOpening", ouverture);
                Assert.False(ouverture.Cancel);
                Appelle(plan, "MenuSupprimer_Click", null, EventArgs.Empty);

                Assert.DoesNotContain(sortie, plan.ListeElements);
                // One element is left on the plan, and none is labelled Sortie.
                Assert.Equal(1, Dossier.Valeur("SELECT COUNT(*) AS N FROM ElementsPlans WHERE IdPlan = ?", plan.Index));
                Assert.Equal(0, Dossier.Valeur("SELECT COUNT(*) AS N FROM ElementsPlans WHERE IdPlan = ? AND Libelle = ?", plan.Index, "Sortie"));
                DataGridView liste = Champ<DataGridView>(editeur, "lstElements");
                // Sortie is back in the grid, its label in column 1, as the only row.
                Assert.Equal("Sortie", liste.Rows[0].Cells[1].Value);
                Assert.Equal(1, liste.Rows.Count);
                editeur.Close();
            }
        }

        [Fact]
        public void UnLecteurChangeDEtatEnDirectEtLesCommandesDuPlanArriventALaCentrale()
        {
            using (var simulee = new CentraleSimulee())
            {
                var serveur = new srvCommunication();
                // The same reset as the hardware tests' constructor, done here because only this
                // test needs the simulator.
                CentraleSimulee.LeveArret();
                TypeEvenements.Chargement();
                var db = new mdlDatabase();
                db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
                int idCentrale = db.GetIndex("Centrales", "IdCentrale");
                db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Entrée", idCentrale, 1, 1);
                int idLecteur = db.GetIndex("Lecteurs", "IdLecteur");
                // Counter number 2 on the controller, read below at EEPROM 66; counter 1 in the
                // hardware tests is read at 64.
                db.RequeteBase("INSERT INTO Compteurs (IdCompteurCentrale,IdCentrale,Libelle,Valeur) VALUES (?,?,?,?)", 2, idCentrale, "Parking", 0);
                int idCompteur = db.GetIndex("Compteurs", "IdCompteur");
                db.RequeteBase("INSERT INTO Plans (Libelle,IdImage) VALUES (?,?)", "RDC", 0);
                int idPlan = db.GetIndex("Plans", "IdPlan");
                db.RequeteBase("INSERT INTO Plans (Libelle,IdImage) VALUES (?,?)", "Étage", 0);
                int idEtage = db.GetIndex("Plans", "IdPlan");
                // Three elements on RDC: the reader, the counter and a link to Étage, each with
                // the same font and a 32x32 image.
                foreach (object[] e in new[] { new object[] { "Lecteur", idLecteur }, new object[] { "Compteur", idCompteur }, new object[] { "Plan", idEtage } })
                    db.RequeteBase("INSERT INTO ElementsPlans (IdPlan,Type,IndexElement,Libelle,Police,TaillePolice,LargeurImage,HauteurImage) VALUES (?,?,?,?,?,?,?,?)", idPlan, e[0], e[1], e[0], "DejaVu Sans", 8, 32, 32);
                db.Close();
                // The static reader list is cleared before loading so only this test's reader is
                // in it.
                Lecteurs.Liste.Clear();
                Lecteurs.Chargement();
                serveur.ChargementCentrales();
                try
                {
                    Centrale centrale = srvCommunication.lstCentrales[0];
                    Assert.True(CentraleSimulee.Configuree(centrale));

                    // Ouverture sur le plan RDC, comme un raccourci vers ce plan
                    using (var synoptique = new FrmSynoptique(idPlan))
                    {
                        synoptique.Show();
                        List<ucPlan> plans = Champ<List<ucPlan>>(synoptique, "ListePlans");
                        ucPlan rdc = plans.Find(p => p.Index == idPlan);
                        Assert.True(rdc.Visible);
                        var lecteur = (ucLecteur)rdc.ListeElements.Find(e => e.Name == "Lecteur");
                        // Before any event the reader shows the normal state text.
                        Assert.Equal(Langues.GetTraduction("strNormal"), lecteur.GetEtat());

                        simulee.Controle("evt 40 1 0");
                        // The predicate pumps messages with DoEvents so the live change can reach
                        // the reader control before its state is read.
                        Assert.True(CentraleSimulee.Attendre(() => { Application.DoEvents(); return lecteur.GetEtat() == Langues.GetTraduction("strEffraction"); }));

                        // Commandes : ouverture de la porte du lecteur, valeur du compteur
                        Appelle(lecteur, "MenuOuverture_Click", null, EventArgs.Empty);
                        Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("etat").Contains("ouvertures=[1]")));
                        var compteur = (ucCompteur)rdc.ListeElements.Find(e => e.Name == "Compteur");
                        // 300 is 0x012C, read back low byte first as "2C01", and the counter
                        // control then shows "300".
                        compteur.ModificationValeur(300);
                        Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("eeprom 66 2") == "2C01"));
                        Assert.Equal("300", compteur.GetEtat());

                        // Le lien vers l'autre plan l'affiche
                        rdc.ListeElements.Find(e => e.Name == "Plan").GetType().GetMethod("ucRaccourciPlan_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(rdc.ListeElements.Find(e => e.Name == "Plan"), new object[] { null, EventArgs.Empty });
                        // The link shows Étage and hides RDC.
                        Assert.True(plans.Find(p => p.Index == idEtage).Visible);
                        Assert.False(rdc.Visible);
                        synoptique.Close();
                    }
                }
                finally
                {
                    // In finally, so the server is stopped even after a failed assertion and
                    // before the using block disposes the simulator.
                    CentraleSimulee.Arret(serveur);
                }
            }
        }
    }
}
