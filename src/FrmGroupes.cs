using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des groupes d'accès. En mode popup (CenterScreen), un double-clic renvoie le groupe
    /// choisi dans Groupe au lieu d'ouvrir l'éditeur.
    /// </summary>
    public class FrmGroupes : FormPerso
    {
        private System.ComponentModel.IContainer components = null;
        private ucDataGridView lstGroupes;
        private DataGridViewTextBoxColumn IdGroupe;
        private DataGridViewTextBoxColumn Libelle;
        private Button btnAjouter;
        private Button btnModifier;
        private Button btnSupprimer;

        /// <summary>
        /// Groupe choisi en mode popup
        /// </summary>
        public Groupe Groupe;

        public FrmGroupes()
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
        /// Charge la liste des groupes
        /// </summary>
        private void ChargementListe()
        {
            mdlDatabase db = new mdlDatabase();
            foreach (Groupe groupe in db.GetGroupes())
                lstGroupes.Rows.Add(groupe.Index, groupe.Libelle);
            db.Close();

            UpdateControls();
        }

        /// <summary>
        /// La zone des groupes de la centrale est limitée à MAX_GROUPES
        /// </summary>
        private void UpdateControls()
        {
            btnAjouter.Enabled = lstGroupes.RowCount < Groupe.MAX_GROUPES;
            btnModifier.Enabled = lstGroupes.SelectedRows.Count > 0;
            btnSupprimer.Enabled = lstGroupes.SelectedRows.Count > 0;
        }

        private int GetIdGroupe()
        {
            return (int)lstGroupes.SelectedRows[0].Cells[0].Value;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmGroupe frmGroupe = new FrmGroupe(0);
            if (frmGroupe.ShowDialog() == DialogResult.OK)
            {
                lstGroupes.Rows.Add(frmGroupe.Groupe.Index, frmGroupe.Groupe.Libelle);
                lstGroupes.SelectLastRow();
                UpdateControls();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionGroupe();
        }

        private void EditionGroupe()
        {
            if (lstGroupes.SelectedRows.Count == 0)
                return;

            FrmGroupe frmGroupe = new FrmGroupe(GetIdGroupe());
            if (frmGroupe.ShowDialog() == DialogResult.OK)
                lstGroupes.SelectedRows[0].Cells[1].Value = frmGroupe.Groupe.Libelle;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (lstGroupes.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show(Langues.GetTraduction("strSuppressionGroupe"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int idGroupe = GetIdGroupe();
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Groupes WHERE IdGroupe = ?", idGroupe);
            db.RequeteBase("DELETE FROM GroupeLecteurs WHERE IdGroupe = ?", idGroupe);
            db.Close();
            lstGroupes.Rows.RemoveAt(lstGroupes.SelectedRows[0].Index);

            srvCommunication.MajCentrales();
            UpdateControls();
        }

        private void lstGroupes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (lstGroupes.SelectedRows.Count == 0)
                return;

            if (ModePopup)
            {
                // Le groupe choisi est rendu à l'appelant au lieu d'ouvrir l'éditeur
                Groupe = new Groupe(GetIdGroupe(), lstGroupes.SelectedRows[0].Cells[1].Value.ToString());
                DialogResult = DialogResult.OK;
            }
            else
                EditionGroupe();
        }

        private void lstGroupes_SelectionChanged(object sender, EventArgs e)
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
            this.lstGroupes = new Visor.ucDataGridView();
            this.IdGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstGroupes)).BeginInit();
            this.SuspendLayout();
            // 
            // lstGroupes
            // 
            this.lstGroupes.AllowUserToAddRows = false;
            this.lstGroupes.AllowUserToDeleteRows = false;
            this.lstGroupes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstGroupes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstGroupes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdGroupe,
            this.Libelle});
            this.lstGroupes.Location = new System.Drawing.Point(12, 12);
            this.lstGroupes.MultiSelect = false;
            this.lstGroupes.Name = "lstGroupes";
            this.lstGroupes.ReadOnly = true;
            this.lstGroupes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstGroupes.Size = new System.Drawing.Size(436, 342);
            this.lstGroupes.TabIndex = 0;
            this.lstGroupes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstGroupes_CellDoubleClick);
            this.lstGroupes.SelectionChanged += new System.EventHandler(this.lstGroupes_SelectionChanged);
            // 
            // IdGroupe
            // 
            this.IdGroupe.HeaderText = "N°";
            this.IdGroupe.Name = "IdGroupe";
            this.IdGroupe.ReadOnly = true;
            this.IdGroupe.Width = 60;
            // 
            // Libelle
            // 
            this.Libelle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Libelle.HeaderText = Langues.GetTraduction("strGroupe");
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
            // FrmGroupes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.lstGroupes);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSupprimer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGroupes";
            this.PleinEcran = true;
            this.ShowInTaskbar = false;
            this.Text = Langues.GetTraduction("strGroupes");
            ((System.ComponentModel.ISupportInitialize)(this.lstGroupes)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
