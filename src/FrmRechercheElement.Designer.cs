namespace Visor
{
    partial class FrmRechercheElement
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRechercheElement));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cboPlans = new System.Windows.Forms.ComboBox();
            this.txtElement = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboElements = new System.Windows.Forms.ComboBox();
            this.btnRechercher = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Visor.Properties.Resources.Rechercher;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // cboPlans
            // 
            this.cboPlans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlans.FormattingEnabled = true;
            resources.ApplyResources(this.cboPlans, "cboPlans");
            this.cboPlans.Name = "cboPlans";
            this.cboPlans.SelectedIndexChanged += new System.EventHandler(this.cboPlans_SelectedIndexChanged);
            // 
            // txtElement
            // 
            resources.ApplyResources(this.txtElement, "txtElement");
            this.txtElement.Name = "txtElement";
            this.txtElement.TextChanged += new System.EventHandler(this.txtElement_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cboElements
            // 
            this.cboElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboElements.FormattingEnabled = true;
            resources.ApplyResources(this.cboElements, "cboElements");
            this.cboElements.Name = "cboElements";
            this.cboElements.SelectedIndexChanged += new System.EventHandler(this.cboElement_SelectedIndexChanged);
            // 
            // btnRechercher
            // 
            resources.ApplyResources(this.btnRechercher, "btnRechercher");
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // FrmRechercheElement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.cboElements);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboPlans);
            this.Controls.Add(this.txtElement);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRechercheElement";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cboPlans;
        private ucTextBox txtElement;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboElements;
        private System.Windows.Forms.Button btnRechercher;
    }
}
