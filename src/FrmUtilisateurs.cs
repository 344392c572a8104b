/*
 * Shows the users in a grid that a background thread fills, while the UI thread only posts SQL
 * text into RequeteActuelle. The thread polls that field every 50 ms, takes the query and clears
 * the field, then clears the grid and adds rows one at a time through Invoke delegates. It drops a
 * read as soon as a newer query is posted or the form is closing. The add, edit and search dialogs
 * patch rows in place, and deletion offers three modes before notifying the control units. In
 * popup mode a double-click returns the chosen user; unless ModeAccompagnateur is set, the list
 * then shows only users with no identifiers.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Visor
{
    public class FrmUtilisateurs : FormPerso
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboTypeRecherche;
        private ucTextBox txtRecherche;
        private System.Windows.Forms.Button btnAjouter;
        private System.Windows.Forms.Button btnModifier;
        private System.Windows.Forms.Button btnSupprimer;
        private System.Windows.Forms.Button btnRechercher;
        private ucDataGridView lstUtilisateurs;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdUtilisateur;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nom;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prenom;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupeAccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlageHoraire;
        private System.Windows.Forms.DataGridViewTextBoxColumn Statut;
        private System.Windows.Forms.DataGridViewTextBoxColumn LstIdentifiants;

        /// <summary>
        /// Set only by a popup double-click, with id, name and first name, for the caller to read
        /// after DialogResult.OK.
        /// </summary>
        public Utilisateur Utilisateur;

        /// <summary>
        /// Stays true while Initialisation sets the combo to index 0, so that change posts no
        /// query; the first query comes from the Load handler.
        /// </summary>
        private bool Chargement = true;
        /// <summary>
        /// Handoff between the UI thread and the loader thread. Empty means no query is pending; a
        /// non-empty value read by the loader is a query it has not yet run.
        /// </summary>
        private string RequeteActuelle = "";

        /// <summary>
        /// Stays false when the parameterless constructor is used.
        /// </summary>
        private bool ModeAccompagnateur;

        #region Delegate
        private delegate void AddRowDelagateHandler(Utilisateur utilisateur);
        private delegate void ClearRowDelagateHandler();
        #endregion
        /// <summary>
        /// The loader thread cannot touch the grid, so it passes these delegates to InvokeMethod,
        /// which runs them on the UI thread.
        /// </summary>
        private AddRowDelagateHandler AddRowDelagate;
        private ClearRowDelagateHandler ClearRowDelagate;

        public FrmUtilisateurs(bool modeAccompagnateur)
        {
            ModeAccompagnateur = modeAccompagnateur;
            Initialisation();
        }

        public FrmUtilisateurs()
        {
            Initialisation();
        }

        #region Initialisation / Disposal
        private void Initialisation()
        {
            InitializeComponent();

            AddRowDelagate = new AddRowDelagateHandler(AddRow);
            ClearRowDelagate = new ClearRowDelagateHandler(ClearRow);

            cboTypeRecherche.SelectedIndex = 0;

            // When access is read-only, the add and delete buttons are hidden. The two remaining
            // buttons each move one slot left: search takes edit's place, and edit takes add's.
            if(Droits.IsReadOnly("FrmUtilisateurs"))
            {
                btnAjouter.Visible = false;
                btnSupprimer.Visible = false;
                btnRechercher.Location = btnModifier.Location;
                btnModifier.Location = btnAjouter.Location;
            }

            Chargement = false;

            // Démarrage du thread de chargement
            Thread Thread_Chargement = new Thread(new ThreadStart(Thread_ChargementListe));
            // The thread starts before the form is shown and idles until the Load handler posts
            // the first query.
            Thread_Chargement.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// The column order here sets the cell indexes used by the rest of the form: 0 id, 1 last
        /// name, 2 first name, 3 group, 4 time range, 5 status, 6 identifiers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUtilisateurs));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cboTypeRecherche = new System.Windows.Forms.ComboBox();
            this.txtRecherche = new ucTextBox();
            this.lstUtilisateurs = new ucDataGridView();
            this.IdUtilisateur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupeAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlageHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Statut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LstIdentifiants = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnAjouter = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstUtilisateurs)).BeginInit();
            this.SuspendLayout();
            // 
            // cboTypeRecherche
            // 
            this.cboTypeRecherche.DisplayMember = "0";
            this.cboTypeRecherche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeRecherche.FormattingEnabled = true;
            this.cboTypeRecherche.Items.AddRange(new object[] {
            resources.GetString("cboTypeRecherche.Items"),
            resources.GetString("cboTypeRecherche.Items1")});
            resources.ApplyResources(this.cboTypeRecherche, "cboTypeRecherche");
            this.cboTypeRecherche.Name = "cboTypeRecherche";
            this.cboTypeRecherche.ValueMember = "0";
            this.cboTypeRecherche.SelectedIndexChanged += new System.EventHandler(this.cboTypeRecherche_SelectedIndexChanged);
            // 
            // txtRecherche
            // 
            resources.ApplyResources(this.txtRecherche, "txtRecherche");
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.TextChanged += new System.EventHandler(this.txtRecherche_TextChanged);
            // 
            // lstUtilisateurs
            // 
            this.lstUtilisateurs.AllowUserToAddRows = false;
            this.lstUtilisateurs.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.lstUtilisateurs, "lstUtilisateurs");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstUtilisateurs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.lstUtilisateurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstUtilisateurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdUtilisateur,
            this.Nom,
            this.Prenom,
            this.GroupeAccess,
            this.PlageHoraire,
            this.Statut,
            this.LstIdentifiants});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.lstUtilisateurs.DefaultCellStyle = dataGridViewCellStyle2;
            this.lstUtilisateurs.MultiSelect = false;
            this.lstUtilisateurs.Name = "lstUtilisateurs";
            this.lstUtilisateurs.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstUtilisateurs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.lstUtilisateurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstUtilisateurs.DoubleClick += new System.EventHandler(this.lstUtilisateurs_DoubleClick);
            // 
            // IdUtilisateur
            // 
            resources.ApplyResources(this.IdUtilisateur, "IdUtilisateur");
            this.IdUtilisateur.Name = "IdUtilisateur";
            this.IdUtilisateur.ReadOnly = true;
            // 
            // Nom
            // 
            resources.ApplyResources(this.Nom, "Nom");
            this.Nom.Name = "Nom";
            this.Nom.ReadOnly = true;
            // 
            // Prenom
            // 
            resources.ApplyResources(this.Prenom, "Prenom");
            this.Prenom.Name = "Prenom";
            this.Prenom.ReadOnly = true;
            // 
            // GroupeAccess
            // 
            resources.ApplyResources(this.GroupeAccess, "GroupeAccess");
            this.GroupeAccess.Name = "GroupeAccess";
            this.GroupeAccess.ReadOnly = true;
            // 
            // PlageHoraire
            // 
            resources.ApplyResources(this.PlageHoraire, "PlageHoraire");
            this.PlageHoraire.Name = "PlageHoraire";
            this.PlageHoraire.ReadOnly = true;
            // 
            // Statut
            // 
            resources.ApplyResources(this.Statut, "Statut");
            this.Statut.Name = "Statut";
            this.Statut.ReadOnly = true;
            // 
            // LstIdentifiants
            // 
            resources.ApplyResources(this.LstIdentifiants, "LstIdentifiants");
            this.LstIdentifiants.Name = "LstIdentifiants";
            this.LstIdentifiants.ReadOnly = true;
            // 
            // btnRechercher
            // 
            resources.ApplyResources(this.btnRechercher, "btnRechercher");
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // btnSupprimer
            // 
            resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnModifier
            // 
            resources.ApplyResources(this.btnModifier, "btnModifier");
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnAjouter
            // 
            resources.ApplyResources(this.btnAjouter, "btnAjouter");
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.UseVisualStyleBackColor = true;
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // FrmUtilisateurs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstUtilisateurs);
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.cboTypeRecherche);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUtilisateurs";
            this.PleinEcran = true;
            this.Load += new System.EventHandler(this.FrmUtilisateurs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstUtilisateurs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Id 0 opens the dialog for a new user. The new row gets six values, so its identifiers
        /// cell stays empty until the list reloads.
        /// </summary>
        private void btnAjouter_Click(object sender, EventArgs e)
        {
            // on teste s'il reste des places disponibles
            if(!VerifPlaceDisponible())
                return;

            FrmUtilisateur FU = new FrmUtilisateur(0);

            if(FU.ShowDialog() == DialogResult.OK)
            {
                lstUtilisateurs.Rows.Add(FU.Utilisateur.Index, FU.Utilisateur.GetNom(), FU.Utilisateur.Prenom, FU.Utilisateur.GetGroupe(), FU.Utilisateur.GetPlage(), FU.Utilisateur.GetStatut());
                lstUtilisateurs.SelectLastRow();
            }
            UpdateControls();
        }

        /// <summary>
        /// Returns false, which blocks adding, when the user count equals 15000 or when the count
        /// query throws. The connection is closed in both cases.
        /// </summary>
        private bool VerifPlaceDisponible()
        {
            mdlDatabase BDD = new mdlDatabase();
            try
            {
                // on regarde dans la base combien d'utilisateurs sont présents
                if(BDD.GetNbRecords("SELECT COUNT(*) FROM Utilisateurs") == 15000)
                {
                    MessageBox.Show(Langues.GetTraduction("strDepassementUtilisateurs"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                BDD.Close();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionUtilisateur();
        }

        /// <summary>
        /// In popup mode a double-click picks the user and closes the dialog with OK; otherwise it
        /// edits the user like the edit button does.
        /// </summary>
        private void lstUtilisateurs_DoubleClick(object sender, EventArgs e)
        {
            if(lstUtilisateurs.SelectedRows.Count == 0)
                return;

            if(ModePopup)
            {
                Utilisateur = new Utilisateur(GetIdUtilisateur(), GetNom(), GetPrenom());
                DialogResult = DialogResult.OK;
            }
            else
            {
                EditionUtilisateur();
            }
        }

        /// <summary>
        /// Reads column 0 of the first selected row as an int. Callers must first make sure a row
        /// is selected.
        /// </summary>
        private int GetIdUtilisateur()
        {
            return (int)lstUtilisateurs.SelectedRows[0].Cells[0].Value;
        }

        private string GetNom()
        {
            return lstUtilisateurs.SelectedRows[0].Cells[1].Value.ToString();
        }

        private string GetPrenom()
        {
            return lstUtilisateurs.SelectedRows[0].Cells[2].Value.ToString();
        }

        /// <summary>
        /// After OK, every column except the id is rewritten from the edited user, including the
        /// identifiers list.
        /// </summary>
        private void EditionUtilisateur()
        {
            if(lstUtilisateurs.SelectedRows.Count == 0)
                return;

            FrmUtilisateur FU = new FrmUtilisateur(GetIdUtilisateur());

            if(FU.ShowDialog() == DialogResult.OK)
            {
                lstUtilisateurs.SelectedRows[0].Cells[1].Value = FU.Utilisateur.GetNom();
                lstUtilisateurs.SelectedRows[0].Cells[2].Value = FU.Utilisateur.Prenom;
                lstUtilisateurs.SelectedRows[0].Cells[3].Value = FU.Utilisateur.GetGroupe();
                lstUtilisateurs.SelectedRows[0].Cells[4].Value = FU.Utilisateur.GetPlage();
                lstUtilisateurs.SelectedRows[0].Cells[5].Value = FU.Utilisateur.GetStatut();
                lstUtilisateurs.SelectedRows[0].Cells[6].Value = FU.Utilisateur.Identifiants;
            }
        }

        /// <summary>
        /// Each keystroke posts a new query. The loader then abandons the read in progress and
        /// reloads with the new filter.
        /// </summary>
        private void txtRecherche_TextChanged(object sender, EventArgs e)
        {
            ChargementListeUtilisateurs();
        }

        private void ChargementListeUtilisateurs()
        {
            // The RIGHT JOINs keep every user even when no time range or group matches, in which
            // case the label columns come back null.
            RequeteActuelle = "SELECT Utilisateurs.IdUtilisateur, Utilisateurs.Nom, Utilisateurs.Prenom, Utilisateurs.Statut, Utilisateurs.Plage, Groupes.Libelle AS LibelleGroupe, Plages.Libelle AS LibellePlage FROM Groupes RIGHT JOIN (Plages RIGHT JOIN Utilisateurs ON Plages.[IdPlage] = Utilisateurs.[Plage]) ON Groupes.[IdGroupe] = Utilisateurs.[Groupe1] " + GetFiltre();
        }

        /// <summary>
        /// Builds the WHERE clause. In popup mode without ModeAccompagnateur, with search text
        /// O'Neil and index 0, it yields "WHERE NOT EXISTS (...) AND Nom LIKE '%O''Neil%'". Index 0
        /// searches last names, and any other index searches first names.
        /// </summary>
        private string GetFiltre()
        {
            string Retour = "";

            if(ModePopup && !ModeAccompagnateur)
            {
                Retour = "WHERE NOT EXISTS (SELECT IdUtilisateur FROM IdentifiantsUtilisateurs WHERE Utilisateurs.IdUtilisateur = IdentifiantsUtilisateurs.IdUtilisateur)";
            }

            if(txtRecherche.Text == "")
                return Retour;

            // Quotes are doubled so that a name with an apostrophe stays inside the SQL string
            // literal.
            string Texte = txtRecherche.Text.Replace("'", "''");

            if(cboTypeRecherche.SelectedIndex == 0)
            {
                if(Retour == "")
                    Retour += "WHERE Nom LIKE '%" + Texte + "%'";
                else
                    Retour += " AND Nom LIKE '%" + Texte + "%'";
            }
            else
            {
                if(Retour == "")
                    Retour += "WHERE Prenom LIKE '%" + Texte + "%'";
                else
                    Retour += " AND Prenom LIKE '%" + Texte + "%'";
            }
            return Retour;
        }

        private void cboTypeRecherche_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(Chargement)
                return;

            ChargementListeUtilisateurs();
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // The dialog is told whether a row is selected, so it can offer deleting that one
            // user.
            FrmSuppressionUtilisateur FSU = new FrmSuppressionUtilisateur(lstUtilisateurs.SelectedRows.Count > 0);

            if(FSU.ShowDialog() != DialogResult.OK)
                return;
            // FSU.Type picks the mode: 1 deletes the selected user, 2 deletes every user and 3
            // deletes users without identifiers. Any other value deletes nothing, but the control
            // units are still updated below.
            switch(FSU.Type)
            {
                case 1:
                    SuppressionUtilisateurSelectionne();
                    break;
                case 2:
                    SuppressionTousUtilisateurs();
                    break;
                case 3:
                    SuppressionUtilisateursSansIdentifiant();
                    break;
            }
            srvCommunication.MajCentrales();
            UpdateControls();
        }

        /// <summary>
        /// Removes the user, then its identifier links, then sets the user reference on matching
        /// Identifiants to 0 so they become unassigned. Finally it drops the selected grid row.
        /// </summary>
        private void SuppressionUtilisateurSelectionne()
        {
            int IdUtilisateur = GetIdUtilisateur();

            mdlDatabase BDD = new mdlDatabase();
            BDD.RequeteBase("DELETE FROM Utilisateurs WHERE IdUtilisateur = " + IdUtilisateur);
            BDD.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdUtilisateur = " + IdUtilisateur);
            BDD.RequeteBase("UPDATE Identifiants SET IdUtilisateur = 0 WHERE IdUtilisateur = " + IdUtilisateur);
            BDD.Close();
            lstUtilisateurs.Rows.RemoveAt(lstUtilisateurs.SelectedRows[0].Index);
        }

        /// <summary>
        /// Same three steps for every user at once. The grid is cleared directly, with no reload.
        /// </summary>
        private void SuppressionTousUtilisateurs()
        {
            mdlDatabase BDD = new mdlDatabase();
            BDD.RequeteBase("DELETE FROM Utilisateurs");
            BDD.RequeteBase("DELETE FROM IdentifiantsUtilisateurs");
            BDD.RequeteBase("UPDATE Identifiants SET IdUtilisateur = 0");
            BDD.Close();
            lstUtilisateurs.Rows.Clear();
        }

        /// <summary>
        /// Deletes the matching users one id at a time, then posts a fresh query so the loader
        /// rebuilds the grid.
        /// </summary>
        private void SuppressionUtilisateursSansIdentifiant()
        {
            mdlDatabase BDD = new mdlDatabase();
            BDD.Requete("SELECT IdUtilisateur FROM Utilisateurs WHERE IdUtilisateur NOT IN (SELECT IdUtilisateur FROM IdentifiantsUtilisateurs)");

            while(BDD.Read())
            {
                int IdUtilisateur1 = BDD.GetInt("IdUtilisateur");

                BDD.RequeteBase("DELETE FROM Utilisateurs WHERE IdUtilisateur = " + IdUtilisateur1);
                BDD.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdUtilisateur = " + IdUtilisateur1);
                BDD.RequeteBase("UPDATE Identifiants SET IdUtilisateur = 0 WHERE IdUtilisateur = " + IdUtilisateur1);
            }
            BDD.Close();
            
            ChargementListeUtilisateurs();
        }

        /// <summary>
        /// After the search dialog returns a user, the grid row with the same id gets fresh values
        /// for columns 1 to 5 and becomes selected. Column 6, the identifiers, is left as it was.
        /// </summary>
        private void btnRechercher_Click(object sender, EventArgs e)
        {
            FrmRechercheUtilisateur FRU = new FrmRechercheUtilisateur(true);
            if(FRU.ShowDialog() == DialogResult.OK)
            {
                foreach(DataGridViewRow LigneActuelle in lstUtilisateurs.Rows)
                {
                    if((int)LigneActuelle.Cells[0].Value == FRU.Utilisateur.Index)
                    {
                        LigneActuelle.Cells[1].Value = FRU.Utilisateur.GetNom();
                        LigneActuelle.Cells[2].Value = FRU.Utilisateur.Prenom;
                        LigneActuelle.Cells[3].Value = FRU.Utilisateur.GetGroupe();
                        LigneActuelle.Cells[4].Value = FRU.Utilisateur.GetPlage();
                        LigneActuelle.Cells[5].Value = FRU.Utilisateur.GetStatut();
                        lstUtilisateurs.SelectRow(LigneActuelle.Index);
                        break;
                    }
                }
            }
        }

        #region Thread_ChargementListe
        /// <summary>
        /// Runs until formClosing is set. If InvokeMethod returns false, the thread exits at once.
        /// Any exception during a load is swallowed, so a failing query just leaves the grid partly
        /// filled, and the connection is closed in every case.
        /// </summary>
        private void Thread_ChargementListe()
        {
            while(!formClosing)
            {
                if(RequeteActuelle != "")
                {
                    if(! InvokeMethod(ClearRowDelagate))
                        return;

                    mdlDatabase BDD = new mdlDatabase();
                    try
                    {
                        Identifiants Ids = null;
                        if (! ModePopup)
                        {
                            // Outside popup mode, the identifier list is loaded once per query so
                            // each row can be filled from memory without extra queries.
                            Ids = new Identifiants(BDD.GetIdentifiants());
                        }

                        // Taken and cleared in one step so that any non-empty value seen inside
                        // the loop must be a newer query.
                        BDD.Requete(Interlocked.Exchange(ref RequeteActuelle, ""));
                        while(BDD.Read())
                        {
                            // A non-empty RequeteActuelle here means the user posted a new query.
                            // Breaking out lets the outer loop clear the grid and start over.
                            if(RequeteActuelle != "" || formClosing)
                                break;

                            Utilisateur Current = new Utilisateur(BDD.GetInt("IdUtilisateur"), BDD.GetString("Nom"), BDD.GetString("Prenom"), BDD.GetString("LibelleGroupe"), BDD.GetString("LibellePlage"), BDD.GetInt("Plage"), BDD.GetInt("Statut"));
                            if (ModePopup)
                            {
                                // Popup rows show "-" in place of their identifiers.
                                Current.Identifiants = "-";
                            }
                            else
                            {
                                Current.Identifiants = Ids.GetListeIdentifiants(Current.Index);
                            }                          

                            if(! InvokeMethod(AddRowDelagate, Current))
                                return;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        BDD.Close();
                    }
                }
                else
                {
                    Thread.Sleep(50);
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread. Button states are refreshed after each row so they match the rows
        /// loaded so far.
        /// </summary>
        private void AddRow(Utilisateur utilisateur)
        {
            lstUtilisateurs.Rows.Add(utilisateur.Index, utilisateur.GetNom(), utilisateur.Prenom, utilisateur.GetGroupe(), utilisateur.GetPlage(), utilisateur.GetStatut(), utilisateur.Identifiants);            
            UpdateControls();
        }

        private void ClearRow()
        {
            lstUtilisateurs.Rows.Clear();
            UpdateControls();
        }

        /// <summary>
        /// Editing needs a selected row. Deleting and searching only need the grid to have at least
        /// one row.
        /// </summary>
        private void UpdateControls()
        {
            btnModifier.Enabled = (lstUtilisateurs.SelectedRows.Count > 0);
            btnSupprimer.Enabled = (lstUtilisateurs.RowCount > 0);
            btnRechercher.Enabled = btnSupprimer.Enabled;
        }

        private void FrmUtilisateurs_Load(object sender, EventArgs e)
        {
            // Posts the first query; the loader thread started in Initialisation picks it up.
            ChargementListeUtilisateurs();
        }
    }
}
