namespace Visor
{
    partial class FrmWiegand
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWiegand));
            this.grpCodeSite = new System.Windows.Forms.GroupBox();
            this.btnCodesSites = new System.Windows.Forms.Button();
            this.chkCodeSite = new System.Windows.Forms.CheckBox();
            this.grpCodeDistributeur = new System.Windows.Forms.GroupBox();
            this.btnCodesDistributeurs = new System.Windows.Forms.Button();
            this.chkCodeDistributeur = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.grpCodeSite.SuspendLayout();
            this.grpCodeDistributeur.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCodeSite
            // 
            this.grpCodeSite.Controls.Add(this.btnCodesSites);
            this.grpCodeSite.Controls.Add(this.chkCodeSite);
            resources.ApplyResources(this.grpCodeSite, "grpCodeSite");
            this.grpCodeSite.Name = "grpCodeSite";
            this.grpCodeSite.TabStop = false;
            // 
            // btnCodesSites
            // 
            resources.ApplyResources(this.btnCodesSites, "btnCodesSites");
            this.btnCodesSites.Name = "btnCodesSites";
            this.btnCodesSites.UseVisualStyleBackColor = true;
            this.btnCodesSites.Click += new System.EventHandler(this.btnCodesSites_Click);
            // 
            // chkCodeSite
            // 
            resources.ApplyResources(this.chkCodeSite, "chkCodeSite");
            this.chkCodeSite.Name = "chkCodeSite";
            this.chkCodeSite.UseVisualStyleBackColor = true;
            // 
            // grpCodeDistributeur
            // 
            this.grpCodeDistributeur.Controls.Add(this.btnCodesDistributeurs);
            this.grpCodeDistributeur.Controls.Add(this.chkCodeDistributeur);
            resources.ApplyResources(this.grpCodeDistributeur, "grpCodeDistributeur");
            this.grpCodeDistributeur.Name = "grpCodeDistributeur";
            this.grpCodeDistributeur.TabStop = false;
            // 
            // btnCodesDistributeurs
            // 
            resources.ApplyResources(this.btnCodesDistributeurs, "btnCodesDistributeurs");
            this.btnCodesDistributeurs.Name = "btnCodesDistributeurs";
            this.btnCodesDistributeurs.UseVisualStyleBackColor = true;
            this.btnCodesDistributeurs.Click += new System.EventHandler(this.btnCodesDistributeurs_Click);
            // 
            // chkCodeDistributeur
            // 
            resources.ApplyResources(this.chkCodeDistributeur, "chkCodeDistributeur");
            this.chkCodeDistributeur.Name = "chkCodeDistributeur";
            this.chkCodeDistributeur.UseVisualStyleBackColor = true;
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
            // FrmWiegand
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.grpCodeDistributeur);
            this.Controls.Add(this.grpCodeSite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWiegand";
            this.ShowInTaskbar = false;
            this.grpCodeSite.ResumeLayout(false);
            this.grpCodeSite.PerformLayout();
            this.grpCodeDistributeur.ResumeLayout(false);
            this.grpCodeDistributeur.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpCodeSite;
        private System.Windows.Forms.Button btnCodesSites;
        private System.Windows.Forms.CheckBox chkCodeSite;
        private System.Windows.Forms.GroupBox grpCodeDistributeur;
        private System.Windows.Forms.Button btnCodesDistributeurs;
        private System.Windows.Forms.CheckBox chkCodeDistributeur;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
    }
}
