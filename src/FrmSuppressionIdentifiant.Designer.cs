namespace Visor
{
    partial class FrmSuppressionIdentifiant
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSuppressionIdentifiant));
            this.rdSuppressionSelection = new System.Windows.Forms.RadioButton();
            this.rdSuppressionSaisie = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.rdSuppressionNonAttribue = new System.Windows.Forms.RadioButton();
            this.rdSuppressionType = new System.Windows.Forms.RadioButton();
            this.numQuantite = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numPremier = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.rdSupprimerTout = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremier)).BeginInit();
            this.SuspendLayout();
            // 
            // rdSuppressionSelection
            // 
            resources.ApplyResources(this.rdSuppressionSelection, "rdSuppressionSelection");
            this.rdSuppressionSelection.Name = "rdSuppressionSelection";
            this.rdSuppressionSelection.TabStop = true;
            this.rdSuppressionSelection.UseVisualStyleBackColor = true;
            // 
            // rdSuppressionSaisie
            // 
            resources.ApplyResources(this.rdSuppressionSaisie, "rdSuppressionSaisie");
            this.rdSuppressionSaisie.Name = "rdSuppressionSaisie";
            this.rdSuppressionSaisie.TabStop = true;
            this.rdSuppressionSaisie.UseVisualStyleBackColor = true;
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
            // rdSuppressionNonAttribue
            // 
            resources.ApplyResources(this.rdSuppressionNonAttribue, "rdSuppressionNonAttribue");
            this.rdSuppressionNonAttribue.Name = "rdSuppressionNonAttribue";
            this.rdSuppressionNonAttribue.TabStop = true;
            this.rdSuppressionNonAttribue.UseVisualStyleBackColor = true;
            // 
            // rdSuppressionType
            // 
            resources.ApplyResources(this.rdSuppressionType, "rdSuppressionType");
            this.rdSuppressionType.Name = "rdSuppressionType";
            this.rdSuppressionType.TabStop = true;
            this.rdSuppressionType.UseVisualStyleBackColor = true;
            // 
            // numQuantite
            // 
            resources.ApplyResources(this.numQuantite, "numQuantite");
            this.numQuantite.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numQuantite.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantite.Name = "numQuantite";
            this.numQuantite.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantite.Enter += new System.EventHandler(this.numQuantite_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numPremier
            // 
            resources.ApplyResources(this.numPremier, "numPremier");
            this.numPremier.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numPremier.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPremier.Name = "numPremier";
            this.numPremier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPremier.Enter += new System.EventHandler(this.numPremier_Enter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboType
            // 
            this.cboType.DisplayMember = "0";
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.Name = "cboType";
            this.cboType.ValueMember = "0";
            this.cboType.Enter += new System.EventHandler(this.cboType_Enter);
            // 
            // rdSupprimerTout
            // 
            resources.ApplyResources(this.rdSupprimerTout, "rdSupprimerTout");
            this.rdSupprimerTout.Name = "rdSupprimerTout";
            this.rdSupprimerTout.TabStop = true;
            this.rdSupprimerTout.UseVisualStyleBackColor = true;
            // 
            // FrmSuppressionIdentifiant
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.Controls.Add(this.rdSupprimerTout);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.numQuantite);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numPremier);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdSuppressionType);
            this.Controls.Add(this.rdSuppressionNonAttribue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.rdSuppressionSaisie);
            this.Controls.Add(this.rdSuppressionSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSuppressionIdentifiant";
            ((System.ComponentModel.ISupportInitialize)(this.numQuantite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPremier)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdSuppressionSelection;
        private System.Windows.Forms.RadioButton rdSuppressionSaisie;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.RadioButton rdSuppressionNonAttribue;
        private System.Windows.Forms.RadioButton rdSuppressionType;
        private System.Windows.Forms.NumericUpDown numQuantite;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numPremier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.RadioButton rdSupprimerTout;
    }
}
