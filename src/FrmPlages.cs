using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des plages horaires
    /// </summary>
    public class FrmPlages : FormPerso
    {
        private System.ComponentModel.IContainer components = null;
        private ucDataGridView lstPlages;
        private DataGridViewTextBoxColumn IdPlage;
        private DataGridViewTextBoxColumn Libelle;
        private Button btnAjouter;
        private Button btnModifier;
        private Button btnSupprimer;

        public FrmPlages()
        {
            InitializeComponent();

            if (Droits.IsReadOnly("FrmPlagesHoraires"))
            {
                btnAjouter.Visible = false;
                btnSupprimer.Visible = false;
                btnModifier.Location = btnAjouter.Location;
            }

            ChargementListe();
        }

        /// <summary>
        /// Charge la liste des plages horaires
        /// </summary>
        private void ChargementListe()
        {
            mdlDatabase db = new mdlDatabase();
            foreach (PlageHoraire plage in db.GetPlagesHoraires())
                lstPlages.Rows.Add(plage.Index, plage.Libelle);
            db.Close();

            UpdateControls();
        }

        /// <summary>
        /// La zone des plages de la centrale est limitée à MAX_PLAGES
        /// </summary>
        private void UpdateControls()
        {
            btnAjouter.Enabled = lstPlages.RowCount < PlageHoraire.MAX_PLAGES;
            btnModifier.Enabled = lstPlages.SelectedRows.Count > 0;
            btnSupprimer.Enabled = lstPlages.SelectedRows.Count > 0;
        }

        private int GetIdPlage()
        {
            return (int)lstPlages.SelectedRows[0].Cells[0].Value;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmPlage frmPlage = new FrmPlage(0);
            if (frmPlage.ShowDialog() == DialogResult.OK)
            {
                lstPlages.Rows.Add(frmPlage.PlageHoraire.Index, frmPlage.PlageHoraire.Libelle);
                lstPlages.SelectLastRow();
                UpdateControls();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionPlage();
        }

        private void EditionPlage()
        {
            if (lstPlages.SelectedRows.Count == 0)
                return;

            FrmPlage frmPlage = new FrmPlage(GetIdPlage());
            if (frmPlage.ShowDialog() == DialogResult.OK)
                lstPlages.SelectedRows[0].Cells[1].Value = frmPlage.PlageHoraire.Libelle;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (lstPlages.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show(Langues.GetTraduction("strSuppressionPlage"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int idPlage = GetIdPlage();
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Plages WHERE IdPlage = ?", idPlage);
            db.Close();
            lstPlages.Rows.RemoveAt(lstPlages.SelectedRows[0].Index);

            srvCommunication.MajCentrales();
            UpdateControls();
        }

        private void lstPlages_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditionPlage();
        }

        private void lstPlages_SelectionChanged(object sender, EventArgs e)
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
            this.lstPlages = new Visor.ucDataGridView();
            this.IdPlage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstPlages)).BeginInit();
            this.SuspendLayout();
            // 
            // lstPlages
            // 
            this.lstPlages.AllowUserToAddRows = false;
            this.lstPlages.AllowUserToDeleteRows = false;
            this.lstPlages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPlages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstPlages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdPlage,
            this.Libelle});
            this.lstPlages.Location = new System.Drawing.Point(12, 12);
            this.lstPlages.MultiSelect = false;
            this.lstPlages.Name = "lstPlages";
            this.lstPlages.ReadOnly = true;
            this.lstPlages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstPlages.Size = new System.Drawing.Size(436, 342);
            this.lstPlages.TabIndex = 0;
            this.lstPlages.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstPlages_CellDoubleClick);
            this.lstPlages.SelectionChanged += new System.EventHandler(this.lstPlages_SelectionChanged);
            // 
            // IdPlage
            // 
            this.IdPlage.HeaderText = "N°";
            this.IdPlage.Name = "IdPlage";
            this.IdPlage.ReadOnly = true;
            this.IdPlage.Width = 60;
            // 
            // Libelle
            // 
            this.Libelle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Libelle.HeaderText = Langues.GetTraduction("strPlage");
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
            // FrmPlages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.lstPlages);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSupprimer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPlages";
            this.PleinEcran = true;
            this.ShowInTaskbar = false;
            this.Text = "Plages horaires";
            ((System.ComponentModel.ISupportInitialize)(this.lstPlages)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
