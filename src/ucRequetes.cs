/*
 * Lists the saved queries of one type in a combo box, lets the user create, edit or delete them
 * through FrmRequete, and runs the selected one into the result grid, which can then be printed or
 * exported. Initialisation has to run before any execution, since it stores the table, join text
 * and row callback that Execution relies on. Execution rewrites the stored SQL with the join,
 * fills rows through the callback and shows only the chosen result columns. ExecutionRequete is
 * the one-shot path for shortcuts: it shows, prints or exports a result and disposes the hosting
 * window unless it shows it.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Requêtes enregistrées d'un type (table Requetes) et grille de leurs résultats, commun à
    /// FrmHistorique (Type 0, Evenements) et FrmListing (Type 1, Utilisateurs) : création,
    /// modification et suppression par FrmRequete, exécution, impression et exportation.
    /// </summary>
    public class ucRequetes : UserControl
    {
        /// <summary>
        /// Ajoute à la grille la ligne de l'enregistrement courant
        /// </summary>
        internal delegate void AjoutLigneHandler(ucDataGridView liste, mdlDatabase db);

        /// <summary>
        /// Extensions des formats d'exportation de ucDataGridView (0 texte, 1 CSV, 2 Access, 3 Excel, 4 XML)
        /// </summary>
        private static readonly string[] Extensions = { ".txt", ".csv", ".accdb", ".xls", ".xml" };

        /// <summary>
        /// Filters the combo box and is given to each new Requete created here.
        /// </summary>
        private int TypeRequete;
        /// <summary>
        /// Both the prefix "SELECT * FROM " + Table that Jointure replaces and the qualifier added
        /// to the ORDER BY column.
        /// </summary>
        private string Table;
        private string Jointure;
        private AjoutLigneHandler AjoutLigne;
        /// <summary>
        /// Null until the first execution, which keeps Print and Export disabled through
        /// UpdateControls.
        /// </summary>
        private Requete RequeteExecutee;

        public ucRequetes()
        {
            InitializeComponent();
        }

        public ucDataGridView Liste
        {
            get { return lstResultats; }
        }

        /// <param name="typeRequete">Requetes.Type</param>
        /// <param name="table">Table de la requête enregistrée ("SELECT * FROM table ...")</param>
        /// <param name="jointure">Sélection qui remplace "SELECT * FROM table" à l'exécution</param>
        internal void Initialisation(int typeRequete, string table, string jointure, AjoutLigneHandler ajoutLigne, bool modeExecution, bool lectureSeule)
        {
            TypeRequete = typeRequete;
            Table = table;
            Jointure = jointure;
            AjoutLigne = ajoutLigne;

            // Raccourci : résultat d'une seule requête, sans la gestion des requêtes
            cboRequetes.Visible = btnExecuter.Visible = separateur1.Visible = !modeExecution;
            // Management buttons need both the management view and write access; read-only still
            // allows selecting and running queries.
            btnCreer.Visible = btnModifier.Visible = btnSupprimer.Visible = !modeExecution && !lectureSeule;
            if (!modeExecution)
            {
                // Selects the query whose id is 0 if there is one, otherwise the first query by
                // label.
                ChargementRequetes(0);
            }
            // In execution mode the combo stays empty, so Modify, Delete and Execute stay
            // disabled.
            UpdateControls();
        }

        /// <summary>
        /// Ajoute une colonne de résultat : "Champ_Type" pour un champ filtrable (FrmRequete),
        /// un nom sans "_" pour une colonne technique jamais affichée
        /// </summary>
        public void AjouteColonne(string nom, string entete)
        {
            DataGridViewTextBoxColumn colonne = new DataGridViewTextBoxColumn();
            colonne.Name = nom;
            colonne.HeaderText = entete;
            colonne.ReadOnly = true;
            // Columns with "_" are the ones Execution counts against the chosen results; the
            // others are hidden here and again at each run.
            colonne.Visible = (nom.IndexOf("_") != -1);
            lstResultats.Columns.Add(colonne);
        }

        #region Requêtes

        /// <summary>
        /// Refills the combo with every query of TypeRequete in label order and selects the one
        /// whose IdRequete equals index, else the first; with no rows SelectedIndex stays -1.
        /// </summary>
        private void ChargementRequetes(int index)
        {
            cboRequetes.Items.Clear();
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT IdRequete, Libelle, Type, Resultats, RequeteSQL, Tri FROM Requetes WHERE Type = ? ORDER BY Libelle", TypeRequete);
            while (db.Read())
            {
                Requete requete = LectureRequete(db);
                cboRequetes.Items.Add(requete);
                if (requete.Index == index)
                {
                    cboRequetes.SelectedItem = requete;
                }
            }
            db.Close();
            if (cboRequetes.SelectedIndex == -1 && cboRequetes.Items.Count > 0)
            {
                cboRequetes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Requête relue dans la table : son texte enregistré est celui qu'attend Requete.GetRequeteSQL
        /// </summary>
        private Requete LectureRequete(int index)
        {
            Requete requete = null;
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT IdRequete, Libelle, Type, Resultats, RequeteSQL, Tri FROM Requetes WHERE IdRequete = ?", index);
            if (db.Read())
            {
                requete = LectureRequete(db);
            }
            db.Close();
            // Null when no row has that id, which ExecutionRequete treats as nothing to run.
            return requete;
        }

        private Requete LectureRequete(mdlDatabase db)
        {
            // The current row must carry the six columns read by both SELECTs above.
            return new Requete(db.GetInt("IdRequete"), db.GetString("Libelle"), db.GetString("RequeteSQL"), db.GetInt("Type"), db.GetString("Resultats"), db.GetString("Tri"));
        }

        private Requete GetRequete()
        {
            // Null when the combo is empty; the buttons that call this are disabled then.
            return (Requete)cboRequetes.SelectedItem;
        }

        private void EditionRequete(Requete requete)
        {
            FrmRequete frmRequete = new FrmRequete(requete, lstResultats.Columns);
            frmRequete.ShowDialog();
            // Rechargée même après Annuler : FrmRequete a pu modifier l'objet sans l'enregistrer
            ChargementRequetes(frmRequete.Requete.Index);
            UpdateControls();
        }

        private void btnCreer_Click(object sender, EventArgs e)
        {
            EditionRequete(new Requete(TypeRequete));
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionRequete(GetRequete());
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Langues.GetTraduction("strSuppressionRequete"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            mdlDatabase db = new mdlDatabase();
            // Filter rows of the query are deleted before the query row, so none is left pointing
            // to a removed id.
            db.RequeteBase("DELETE FROM FiltresRequetes WHERE IdRequete = ?", GetRequete().Index);
            db.RequeteBase("DELETE FROM Requetes WHERE IdRequete = ?", GetRequete().Index);
            db.Close();
            // Reloading with 0 selects the first remaining query, if any.
            ChargementRequetes(0);
            UpdateControls();
        }

        private void btnExecuter_Click(object sender, EventArgs e)
        {
            Execution(GetRequete());
        }

        private void cboRequetes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        #endregion

        #region Exécution

        private void Execution(Requete requete)
        {
            Cursor = Cursors.WaitCursor;
            // Cleared first so the grid holds only this result.
            lstResultats.Rows.Clear();
            // Les critères qualifient les colonnes communes (Evenements.[IdLecteur]...) ; le tri aussi
            string req = requete.GetRequeteSQL().Replace("SELECT * FROM " + Table, Jointure).Replace(" ORDER BY ", " ORDER BY " + Table + ".");
            mdlDatabase db = new mdlDatabase();
            db.Requete(req);
            // The cap counts grid rows, so it relies on AjoutLigne adding one row per record; user
            // queries are cut at Evenements.MAX_EVENEMENTS too.
            while (lstResultats.RowCount < Evenements.MAX_EVENEMENTS && db.Read())
            {
                AjoutLigne(lstResultats, db);
            }
            db.Close();

            // La k-ième colonne "Champ_Type" est affichée si k fait partie des résultats choisis
            int k = 0;
            foreach (DataGridViewColumn colonne in lstResultats.Columns)
            {
                // k counts only "_" columns in grid order, so the first such column is result 0
                // and the second result 1, whatever technical columns sit between them.
                colonne.Visible = false;
                if (colonne.Name.IndexOf("_") != -1)
                {
                    colonne.Visible = Outils.IndexOf(requete.Resultats, k);
                    k++;
                }
            }
            lstResultats.AutoResizeColumns();
            RequeteExecutee = requete;
            lblNbLignes.Text = lstResultats.RowCount + " lignes";
            Cursor = Cursors.Default;
            UpdateControls();
        }

        /// <summary>
        /// Requête d'un raccourci (FrmRaccourci) : affichage, impression ou exportation du résultat
        /// </summary>
        /// <param name="parametre1">"IdRequete,Resultat,Format[,Dossier,Compresser]"</param>
        /// <param name="parametre2">"Contact,Compresser,Supprimer" ou "" (pas d'envoi)</param>
        public void ExecutionRequete(string parametre1, string parametre2, Form parent)
        {
            // This control has to sit inside a FormPerso; that window is shown for mode "0" and
            // disposed in every other case.
            FormPerso fenetre = (FormPerso)FindForm();
            string[] parametres = parametre1.Split(',');
            // An empty parametre1 or an id with no row disposes the window without running
            // anything.
            Requete requete = (parametre1 == "") ? null : LectureRequete(int.Parse(parametres[0]));
            if (requete == null)
            {
                fenetre.Dispose();
                return;
            }
            Execution(requete);

            // parametres[1]: "0" shows the result, "1" prints it, any other value exports in
            // format parametres[2].
            switch (parametres[1])
            {
                case "0":
                    // Nom propre au raccourci : FormPerso.Show ne montre pas deux fenêtres de même nom
                    fenetre.Name += requete.Index;
                    fenetre.Text = requete.Libelle;
                    fenetre.Show(parent);
                    return;
                case "1":
                    lstResultats.Impression(requete.Libelle);
                    break;
                default:
                    int format = int.Parse(parametres[2]);
                    // Example: "5,2,1" gives format 1, so the file is "<Libelle> dd_MM_yyyy
                    // HH_mm.csv" in Parametres.RepExportations; a fourth field names the folder
                    // instead.
                    string fichier = (parametres.Length > 3 ? parametres[3] : Parametres.RepExportations) + "\\" + requete.Libelle + " " + DateTime.Now.ToString("dd_MM_yyyy HH_mm") + Extensions[format];
                    if (parametre2 == "")
                    {
                        lstResultats.Exportation(format, fichier, requete.Libelle, true);
                    }
                    else
                    {
                        string[] envoi = parametre2.Split(',');
                        // Both flags are true only for exactly "1".
                        lstResultats.ExportationMail(format, fichier, envoi[0], envoi[1] == "1", envoi[2] == "1", false);
                    }
                    break;
            }
            // Print and export leave the window unused, so it is released here.
            fenetre.Dispose();
        }

        private void btnImprimer_Click(object sender, EventArgs e)
        {
            // The button is enabled only after a run, so RequeteExecutee is set here.
            lstResultats.Impression(RequeteExecutee.Libelle);
        }

        private void btnExporter_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialogue = new SaveFileDialog();
            dialogue.Filter = "Texte|*.txt|CSV|*.csv|Access|*.accdb|Excel|*.xls|XML|*.xml";
            dialogue.InitialDirectory = Parametres.RepExportations;
            dialogue.FileName = RequeteExecutee.Libelle;
            if (dialogue.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex starts at 1 and the filter order matches Extensions, so it maps to
                // export formats 0 to 4.
                lstResultats.Exportation(dialogue.FilterIndex - 1, dialogue.FileName, RequeteExecutee.Libelle, true);
            }
        }

        #endregion

        private void UpdateControls()
        {
            // Print and export follow the last run, even if another query has been selected since.
            btnModifier.Enabled = btnSupprimer.Enabled = btnExecuter.Enabled = (cboRequetes.SelectedIndex != -1);
            btnImprimer.Enabled = btnExporter.Enabled = (RequeteExecutee != null);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.tsRequetes = new System.Windows.Forms.ToolStrip();
            this.cboRequetes = new System.Windows.Forms.ToolStripComboBox();
            this.btnCreer = new System.Windows.Forms.ToolStripButton();
            this.btnModifier = new System.Windows.Forms.ToolStripButton();
            this.btnSupprimer = new System.Windows.Forms.ToolStripButton();
            this.btnExecuter = new System.Windows.Forms.ToolStripButton();
            this.separateur1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnImprimer = new System.Windows.Forms.ToolStripButton();
            this.btnExporter = new System.Windows.Forms.ToolStripButton();
            this.lblNbLignes = new System.Windows.Forms.ToolStripLabel();
            this.lstResultats = new Visor.ucDataGridView();
            this.tsRequetes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstResultats)).BeginInit();
            this.SuspendLayout();
            // 
            // tsRequetes
            // 
            this.tsRequetes.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRequetes.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsRequetes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cboRequetes,
            this.btnCreer,
            this.btnModifier,
            this.btnSupprimer,
            this.btnExecuter,
            this.separateur1,
            this.btnImprimer,
            this.btnExporter,
            this.lblNbLignes});
            this.tsRequetes.Name = "tsRequetes";
            // 
            // cboRequetes
            // 
            this.cboRequetes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequetes.Name = "cboRequetes";
            this.cboRequetes.Size = new System.Drawing.Size(250, 31);
            this.cboRequetes.SelectedIndexChanged += new System.EventHandler(this.cboRequetes_SelectedIndexChanged);
            // 
            // btnCreer
            // 
            this.btnCreer.Image = global::Visor.Properties.Resources.CreerRequete;
            this.btnCreer.Name = "btnCreer";
            this.btnCreer.Text = "Créer";
            this.btnCreer.Click += new System.EventHandler(this.btnCreer_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Image = global::Visor.Properties.Resources.ModifierRequete;
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Text = Langues.GetTraduction("strModifier");
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Image = global::Visor.Properties.Resources.SupprimerRequete;
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Text = Langues.GetTraduction("strSupprimer");
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnExecuter
            // 
            this.btnExecuter.Image = global::Visor.Properties.Resources.ExecuterRequete;
            this.btnExecuter.Name = "btnExecuter";
            this.btnExecuter.Text = "Exécuter";
            this.btnExecuter.Click += new System.EventHandler(this.btnExecuter_Click);
            // 
            // separateur1
            // 
            this.separateur1.Name = "separateur1";
            // 
            // btnImprimer
            // 
            this.btnImprimer.Image = global::Visor.Properties.Resources.Imprimer;
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Text = "Imprimer";
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // btnExporter
            // 
            this.btnExporter.Name = "btnExporter";
            this.btnExporter.Text = "Exporter";
            this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
            // 
            // lblNbLignes
            // 
            this.lblNbLignes.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblNbLignes.Name = "lblNbLignes";
            // 
            // lstResultats
            // 
            this.lstResultats.AllowUserToAddRows = false;
            this.lstResultats.AllowUserToDeleteRows = false;
            this.lstResultats.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.lstResultats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResultats.MultiSelect = false;
            this.lstResultats.Name = "lstResultats";
            this.lstResultats.ReadOnly = true;
            this.lstResultats.RowHeadersVisible = false;
            this.lstResultats.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ucRequetes
            // 
            this.Controls.Add(this.lstResultats);
            this.Controls.Add(this.tsRequetes);
            this.Name = "ucRequetes";
            this.Size = new System.Drawing.Size(800, 500);
            this.tsRequetes.ResumeLayout(false);
            this.tsRequetes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstResultats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private ToolStrip tsRequetes;
        private ToolStripComboBox cboRequetes;
        private ToolStripButton btnCreer;
        private ToolStripButton btnModifier;
        private ToolStripButton btnSupprimer;
        private ToolStripButton btnExecuter;
        private ToolStripSeparator separateur1;
        private ToolStripButton btnImprimer;
        private ToolStripButton btnExporter;
        private ToolStripLabel lblNbLignes;
        private ucDataGridView lstResultats;
    }
}
