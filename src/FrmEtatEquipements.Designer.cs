namespace Visor
{
    partial class FrmEtatEquipements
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtatEquipements));
            this.lstCentrales = new System.Windows.Forms.DataGridView();
            this.IdCentrale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Centrale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdresseIP_DNS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Etat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPU1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPU2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lstCentrales)).BeginInit();
            this.SuspendLayout();
            // 
            // lstCentrales
            // 
            this.lstCentrales.AllowUserToAddRows = false;
            this.lstCentrales.AllowUserToDeleteRows = false;
            this.lstCentrales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstCentrales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdCentrale,
            this.Centrale,
            this.AdresseIP_DNS,
            this.Etat,
            this.CPU1,
            this.CPU2,
            this.NumeroSerie});
            resources.ApplyResources(this.lstCentrales, "lstCentrales");
            this.lstCentrales.Name = "lstCentrales";
            this.lstCentrales.ReadOnly = true;
            this.lstCentrales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCentrales_KeyDown);
            // 
            // IdCentrale
            // 
            resources.ApplyResources(this.IdCentrale, "IdCentrale");
            this.IdCentrale.Name = "IdCentrale";
            this.IdCentrale.ReadOnly = true;
            // 
            // Centrale
            // 
            resources.ApplyResources(this.Centrale, "Centrale");
            this.Centrale.Name = "Centrale";
            this.Centrale.ReadOnly = true;
            // 
            // AdresseIP_DNS
            // 
            resources.ApplyResources(this.AdresseIP_DNS, "AdresseIP_DNS");
            this.AdresseIP_DNS.Name = "AdresseIP_DNS";
            this.AdresseIP_DNS.ReadOnly = true;
            // 
            // Etat
            // 
            resources.ApplyResources(this.Etat, "Etat");
            this.Etat.Name = "Etat";
            this.Etat.ReadOnly = true;
            // 
            // CPU1
            // 
            resources.ApplyResources(this.CPU1, "CPU1");
            this.CPU1.Name = "CPU1";
            this.CPU1.ReadOnly = true;
            // 
            // CPU2
            // 
            resources.ApplyResources(this.CPU2, "CPU2");
            this.CPU2.Name = "CPU2";
            this.CPU2.ReadOnly = true;
            // 
            // NumeroSerie
            // 
            resources.ApplyResources(this.NumeroSerie, "NumeroSerie");
            this.NumeroSerie.Name = "NumeroSerie";
            this.NumeroSerie.ReadOnly = true;
            // 
            // FrmEtatEquipements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstCentrales);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEtatEquipements";
            this.PleinEcran = true;
            this.Load += new System.EventHandler(this.frmEtatEquipements_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstCentrales)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView lstCentrales;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdCentrale;
        private System.Windows.Forms.DataGridViewTextBoxColumn Centrale;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdresseIP_DNS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Etat;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPU1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPU2;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroSerie;
    }
}
