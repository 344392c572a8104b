using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des gestionnaires. Le gestionnaire 1 (administrateur) et le gestionnaire connecté ne
    /// peuvent pas être supprimés.
    /// </summary>
    public class FrmGestionnaires : FormPerso
    {
        private System.ComponentModel.IContainer components = null;
        private ucDataGridView lstGestionnaires;
        private DataGridViewTextBoxColumn IdGestionnaire;
        private DataGridViewTextBoxColumn Nom;
        private DataGridViewTextBoxColumn Prenom;
        private DataGridViewTextBoxColumn Profil;
        private Button btnAjouter;
        private Button btnModifier;
        private Button btnSupprimer;

        public FrmGestionnaires()
        {
            InitializeComponent();

            if (Droits.IsReadOnly(this.Name))
            {
                btnAjouter.Visible = false;
                btnSupprimer.Visible = false;
                btnModifier.Location = btnAjouter.Location;
            }

            ChargementListe();
        }

        /// <summary>
        /// Charge la liste des gestionnaires
        /// </summary>
        private void ChargementListe()
        {
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT Gestionnaires.IdGestionnaire, Gestionnaires.Nom, Gestionnaires.Prenom, ProfilsGestionnaires.Libelle FROM Gestionnaires LEFT JOIN ProfilsGestionnaires ON Gestionnaires.IdProfil = ProfilsGestionnaires.IdProfil ORDER BY Gestionnaires.Nom");
            while (db.Read())
                lstGestionnaires.Rows.Add(db.GetInt("IdGestionnaire"), db.GetString("Nom"), db.GetString("Prenom"), db.GetString("Libelle"));
            db.Close();

            UpdateControls();
        }

        private void UpdateControls()
        {
            btnModifier.Enabled = lstGestionnaires.SelectedRows.Count > 0;
            btnSupprimer.Enabled = lstGestionnaires.SelectedRows.Count > 0 && GetIdGestionnaire() != 1
                && (CurrentInstallation.Gestionnaire == null || GetIdGestionnaire() != CurrentInstallation.Gestionnaire.Index);
        }

        private int GetIdGestionnaire()
        {
            return (int)lstGestionnaires.SelectedRows[0].Cells[0].Value;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmGestionnaire frmGestionnaire = new FrmGestionnaire(0);
            if (frmGestionnaire.ShowDialog() == DialogResult.OK)
            {
                Gestionnaire gestionnaire = frmGestionnaire.Gestionnaire;
                lstGestionnaires.Rows.Add(gestionnaire.Index, gestionnaire.Nom, gestionnaire.Prenom, gestionnaire.Profil);
                lstGestionnaires.SelectLastRow();
                UpdateControls();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionGestionnaire();
        }

        private void EditionGestionnaire()
        {
            if (lstGestionnaires.SelectedRows.Count == 0)
                return;

            FrmGestionnaire frmGestionnaire = new FrmGestionnaire(GetIdGestionnaire());
            if (frmGestionnaire.ShowDialog() == DialogResult.OK)
            {
                lstGestionnaires.SelectedRows[0].Cells[1].Value = frmGestionnaire.Gestionnaire.Nom;
                lstGestionnaires.SelectedRows[0].Cells[2].Value = frmGestionnaire.Gestionnaire.Prenom;
                lstGestionnaires.SelectedRows[0].Cells[3].Value = frmGestionnaire.Gestionnaire.Profil;
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (lstGestionnaires.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show(Langues.GetTraduction("strSuppressionGestionnaire"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int idGestionnaire = GetIdGestionnaire();
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Gestionnaires WHERE IdGestionnaire = ?", idGestionnaire);
            db.Close();
            lstGestionnaires.Rows.RemoveAt(lstGestionnaires.SelectedRows[0].Index);

            UpdateControls();
        }

        private void lstGestionnaires_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditionGestionnaire();
        }

        private void lstGestionnaires_SelectionChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.lstGestionnaires = new Visor.ucDataGridView();
            this.IdGestionnaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Profil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstGestionnaires)).BeginInit();
            this.SuspendLayout();
            // 
            // lstGestionnaires
            // 
            this.lstGestionnaires.AllowUserToAddRows = false;
            this.lstGestionnaires.AllowUserToDeleteRows = false;
            this.lstGestionnaires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstGestionnaires.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstGestionnaires.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdGestionnaire,
            this.Nom,
            this.Prenom,
            this.Profil});
            this.lstGestionnaires.Location = new System.Drawing.Point(12, 12);
            this.lstGestionnaires.MultiSelect = false;
            this.lstGestionnaires.Name = "lstGestionnaires";
            this.lstGestionnaires.ReadOnly = true;
            this.lstGestionnaires.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstGestionnaires.Size = new System.Drawing.Size(436, 342);
            this.lstGestionnaires.TabIndex = 0;
            this.lstGestionnaires.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstGestionnaires_CellDoubleClick);
            this.lstGestionnaires.SelectionChanged += new System.EventHandler(this.lstGestionnaires_SelectionChanged);
            // 
            // IdGestionnaire
            // 
            this.IdGestionnaire.HeaderText = "N°";
            this.IdGestionnaire.Name = "IdGestionnaire";
            this.IdGestionnaire.ReadOnly = true;
            this.IdGestionnaire.Width = 60;
            // 
            // Nom
            // 
            this.Nom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nom.HeaderText = Langues.GetTraduction("strNom");
            this.Nom.Name = "Nom";
            this.Nom.ReadOnly = true;
            // 
            // Prenom
            // 
            this.Prenom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Prenom.HeaderText = Langues.GetTraduction("strPrenom");
            this.Prenom.Name = "Prenom";
            this.Prenom.ReadOnly = true;
            // 
            // Profil
            // 
            this.Profil.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Profil.HeaderText = Langues.GetTraduction("strProfilGestionnaire");
            this.Profil.Name = "Profil";
            this.Profil.ReadOnly = true;
            // 
            // btnAjouter
            // 
            this.btnAjouter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAjouter.Location = new System.Drawing.Point(12, 364);
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.Size = new System.Drawing.Size(90, 25);
            this.btnAjouter.TabIndex = 1;
            this.btnAjouter.Text = "Ajouter";
            this.btnAjouter.UseVisualStyleBackColor = true;
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModifier.Location = new System.Drawing.Point(108, 364);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(90, 25);
            this.btnModifier.TabIndex = 2;
            this.btnModifier.Text = Langues.GetTraduction("strModifier");
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSupprimer.Location = new System.Drawing.Point(204, 364);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(90, 25);
            this.btnSupprimer.TabIndex = 3;
            this.btnSupprimer.Text = Langues.GetTraduction("strSupprimer");
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // FrmGestionnaires
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.lstGestionnaires);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSupprimer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGestionnaires";
            this.PleinEcran = true;
            this.ShowInTaskbar = false;
            this.Text = "Gestionnaires";
            ((System.ComponentModel.ISupportInitialize)(this.lstGestionnaires)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
