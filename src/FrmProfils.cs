using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des profils gestionnaires. Le profil 1 (administrateur) et les profils attribués à un
    /// gestionnaire ne peuvent pas être supprimés.
    /// </summary>
    public class FrmProfils : FormPerso
    {
        private System.ComponentModel.IContainer components = null;
        private ucDataGridView lstProfils;
        private DataGridViewTextBoxColumn IdProfil;
        private DataGridViewTextBoxColumn Libelle;
        private Button btnAjouter;
        private Button btnModifier;
        private Button btnSupprimer;

        public FrmProfils()
        {
            InitializeComponent();

            if (Droits.IsReadOnly("FrmProfilsGestionnaires"))
            {
                btnAjouter.Visible = false;
                btnSupprimer.Visible = false;
                btnModifier.Location = btnAjouter.Location;
            }

            ChargementListe();
        }

        /// <summary>
        /// Charge la liste des profils
        /// </summary>
        private void ChargementListe()
        {
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT IdProfil, Libelle FROM ProfilsGestionnaires ORDER BY IdProfil");
            while (db.Read())
                lstProfils.Rows.Add(db.GetInt("IdProfil"), db.GetString("Libelle"));
            db.Close();

            UpdateControls();
        }

        private void UpdateControls()
        {
            btnModifier.Enabled = lstProfils.SelectedRows.Count > 0;
            btnSupprimer.Enabled = lstProfils.SelectedRows.Count > 0 && GetIdProfil() != 1;
        }

        private int GetIdProfil()
        {
            return (int)lstProfils.SelectedRows[0].Cells[0].Value;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmProfil frmProfil = new FrmProfil(0);
            if (frmProfil.ShowDialog() == DialogResult.OK)
            {
                lstProfils.Rows.Add(frmProfil.Profil.Index, frmProfil.Profil.Libelle);
                lstProfils.SelectLastRow();
                UpdateControls();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionProfil();
        }

        private void EditionProfil()
        {
            if (lstProfils.SelectedRows.Count == 0)
                return;

            FrmProfil frmProfil = new FrmProfil(GetIdProfil());
            if (frmProfil.ShowDialog() == DialogResult.OK)
                lstProfils.SelectedRows[0].Cells[1].Value = frmProfil.Profil.Libelle;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (lstProfils.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show(Langues.GetTraduction("strSuppressionProfil"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int idProfil = GetIdProfil();
            mdlDatabase db = new mdlDatabase();
            try
            {
                // Un gestionnaire sans profil n'aurait plus aucun droit
                db.Requete("SELECT IdGestionnaire FROM Gestionnaires WHERE IdProfil = ?", idProfil);
                if (db.Read())
                {
                    MessageBox.Show("Ce profil est attribué à au moins un gestionnaire.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                db.RequeteBase("DELETE FROM DroitsProfilsGestionnaires WHERE IdProfil = ?", idProfil);
                db.RequeteBase("DELETE FROM ProfilsGestionnaires WHERE IdProfil = ?", idProfil);
            }
            finally
            {
                db.Close();
            }
            lstProfils.Rows.RemoveAt(lstProfils.SelectedRows[0].Index);

            UpdateControls();
        }

        private void lstProfils_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditionProfil();
        }

        private void lstProfils_SelectionChanged(object sender, EventArgs e)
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
            this.lstProfils = new Visor.ucDataGridView();
            this.IdProfil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstProfils)).BeginInit();
            this.SuspendLayout();
            // 
            // lstProfils
            // 
            this.lstProfils.AllowUserToAddRows = false;
            this.lstProfils.AllowUserToDeleteRows = false;
            this.lstProfils.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProfils.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstProfils.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdProfil,
            this.Libelle});
            this.lstProfils.Location = new System.Drawing.Point(12, 12);
            this.lstProfils.MultiSelect = false;
            this.lstProfils.Name = "lstProfils";
            this.lstProfils.ReadOnly = true;
            this.lstProfils.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstProfils.Size = new System.Drawing.Size(436, 342);
            this.lstProfils.TabIndex = 0;
            this.lstProfils.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstProfils_CellDoubleClick);
            this.lstProfils.SelectionChanged += new System.EventHandler(this.lstProfils_SelectionChanged);
            // 
            // IdProfil
            // 
            this.IdProfil.HeaderText = "N°";
            this.IdProfil.Name = "IdProfil";
            this.IdProfil.ReadOnly = true;
            this.IdProfil.Width = 60;
            // 
            // Libelle
            // 
            this.Libelle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Libelle.HeaderText = Langues.GetTraduction("strProfilGestionnaire");
            this.Libelle.Name = "Libelle";
            this.Libelle.ReadOnly = true;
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
            // FrmProfils
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.lstProfils);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSupprimer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProfils";
            this.PleinEcran = true;
            this.ShowInTaskbar = false;
            this.Text = "Profils gestionnaires";
            ((System.ComponentModel.ISupportInitialize)(this.lstProfils)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
