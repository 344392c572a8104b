namespace Visor
{
    partial class FrmMajCentrales
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMajCentrales));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.txtFichier = new ucTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstCentrales = new ucDataGridView();
            this.IdCentrale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Maj = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Centrale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Progression = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cboTypeMaj = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lstCentrales)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // btnParcourir
            // 
            resources.ApplyResources(this.btnParcourir, "btnParcourir");
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // txtFichier
            // 
            resources.ApplyResources(this.txtFichier, "txtFichier");
            this.txtFichier.Name = "txtFichier";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lstCentrales
            // 
            this.lstCentrales.AllowUserToAddRows = false;
            this.lstCentrales.AllowUserToDeleteRows = false;
            this.lstCentrales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstCentrales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdCentrale,
            this.Maj,
            this.Centrale,
            this.Progression});
            resources.ApplyResources(this.lstCentrales, "lstCentrales");
            this.lstCentrales.MultiSelect = false;
            this.lstCentrales.Name = "lstCentrales";
            this.lstCentrales.RowHeadersVisible = false;
            this.lstCentrales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // IdCentrale
            // 
            resources.ApplyResources(this.IdCentrale, "IdCentrale");
            this.IdCentrale.Name = "IdCentrale";
            // 
            // Maj
            // 
            resources.ApplyResources(this.Maj, "Maj");
            this.Maj.Name = "Maj";
            // 
            // Centrale
            // 
            resources.ApplyResources(this.Centrale, "Centrale");
            this.Centrale.Name = "Centrale";
            this.Centrale.ReadOnly = true;
            // 
            // Progression
            // 
            resources.ApplyResources(this.Progression, "Progression");
            this.Progression.Name = "Progression";
            this.Progression.ReadOnly = true;
            // 
            // cboTypeMaj
            // 
            this.cboTypeMaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeMaj.FormattingEnabled = true;
            this.cboTypeMaj.Items.AddRange(new object[] {
            resources.GetString("cboTypeMaj.Items"),
            resources.GetString("cboTypeMaj.Items1")});
            resources.ApplyResources(this.cboTypeMaj, "cboTypeMaj");
            this.cboTypeMaj.Name = "cboTypeMaj";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmMajCentrales
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboTypeMaj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstCentrales);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.txtFichier);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMajCentrales";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.lstCentrales)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Button btnParcourir;
        private ucTextBox txtFichier;
        private System.Windows.Forms.Label label2;
        private ucDataGridView lstCentrales;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdCentrale;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Maj;
        private System.Windows.Forms.DataGridViewTextBoxColumn Centrale;
        private System.Windows.Forms.DataGridViewTextBoxColumn Progression;
        private System.Windows.Forms.ComboBox cboTypeMaj;
        private System.Windows.Forms.Label label1;
    }
}
