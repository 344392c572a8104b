namespace Visor
{
    partial class FrmRaccourci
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRaccourci));
            this.txtLibelle = new ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.panelOuvrir = new System.Windows.Forms.Panel();
            this.cboPlan = new System.Windows.Forms.ComboBox();
            this.lblPlan = new System.Windows.Forms.Label();
            this.cboFenetre = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelCreer = new System.Windows.Forms.Panel();
            this.cboCreer = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelHistorique = new System.Windows.Forms.Panel();
            this.cboRequeteListing = new System.Windows.Forms.ComboBox();
            this.panelExportation = new System.Windows.Forms.Panel();
            this.cboFormatFichier = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelFichier = new System.Windows.Forms.Panel();
            this.cboContacts = new System.Windows.Forms.ComboBox();
            this.chkCompresserFichier = new System.Windows.Forms.CheckBox();
            this.chkSupprimerFichier = new System.Windows.Forms.CheckBox();
            this.lblDestinataire = new System.Windows.Forms.Label();
            this.chkEnvoyerFichier = new System.Windows.Forms.CheckBox();
            this.btnChemin = new System.Windows.Forms.Button();
            this.txtChemin = new ucTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkChoixEmplacement = new System.Windows.Forms.CheckBox();
            this.cboResultatsRequete = new System.Windows.Forms.ComboBox();
            this.cboRequete = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panelSauvegarde = new System.Windows.Forms.Panel();
            this.chkChoixEmplacementSauvegarde = new System.Windows.Forms.CheckBox();
            this.panelFichierSauvegarde = new System.Windows.Forms.Panel();
            this.btnCheminSauvegarde = new System.Windows.Forms.Button();
            this.txtFichierSauvegarde = new ucTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.panelCommandeLecteur = new System.Windows.Forms.Panel();
            this.lstLecteurs = new System.Windows.Forms.CheckedListBox();
            this.cboTypeCommande = new System.Windows.Forms.ComboBox();
            this.cboLecteurs = new System.Windows.Forms.ComboBox();
            this.btnModifierImage = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDefaut = new System.Windows.Forms.Button();
            this.btnSupprimerImage = new System.Windows.Forms.Button();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.panelOuvrir.SuspendLayout();
            this.panelCreer.SuspendLayout();
            this.panelHistorique.SuspendLayout();
            this.panelExportation.SuspendLayout();
            this.panelFichier.SuspendLayout();
            this.panelSauvegarde.SuspendLayout();
            this.panelFichierSauvegarde.SuspendLayout();
            this.panelCommandeLecteur.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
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
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            resources.GetString("cboType.Items"),
            resources.GetString("cboType.Items1"),
            resources.GetString("cboType.Items2"),
            resources.GetString("cboType.Items3"),
            resources.GetString("cboType.Items4"),
            resources.GetString("cboType.Items5"),
            resources.GetString("cboType.Items6")});
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.Name = "cboType";
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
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
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // panelOuvrir
            // 
            this.panelOuvrir.Controls.Add(this.cboPlan);
            this.panelOuvrir.Controls.Add(this.lblPlan);
            this.panelOuvrir.Controls.Add(this.cboFenetre);
            this.panelOuvrir.Controls.Add(this.label3);
            resources.ApplyResources(this.panelOuvrir, "panelOuvrir");
            this.panelOuvrir.Name = "panelOuvrir";
            // 
            // cboPlan
            // 
            this.cboPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlan.FormattingEnabled = true;
            resources.ApplyResources(this.cboPlan, "cboPlan");
            this.cboPlan.Name = "cboPlan";
            // 
            // lblPlan
            // 
            resources.ApplyResources(this.lblPlan, "lblPlan");
            this.lblPlan.Name = "lblPlan";
            // 
            // cboFenetre
            // 
            this.cboFenetre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFenetre.FormattingEnabled = true;
            this.cboFenetre.Items.AddRange(new object[] {
            resources.GetString("cboFenetre.Items"),
            resources.GetString("cboFenetre.Items1"),
            resources.GetString("cboFenetre.Items2"),
            resources.GetString("cboFenetre.Items3"),
            resources.GetString("cboFenetre.Items4"),
            resources.GetString("cboFenetre.Items5"),
            resources.GetString("cboFenetre.Items6"),
            resources.GetString("cboFenetre.Items7"),
            resources.GetString("cboFenetre.Items8"),
            resources.GetString("cboFenetre.Items9"),
            resources.GetString("cboFenetre.Items10"),
            resources.GetString("cboFenetre.Items11"),
            resources.GetString("cboFenetre.Items12"),
            resources.GetString("cboFenetre.Items13"),
            resources.GetString("cboFenetre.Items14"),
            resources.GetString("cboFenetre.Items15"),
            resources.GetString("cboFenetre.Items16")});
            resources.ApplyResources(this.cboFenetre, "cboFenetre");
            this.cboFenetre.Name = "cboFenetre";
            this.cboFenetre.SelectedIndexChanged += new System.EventHandler(this.cboFenetre_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelCreer
            // 
            this.panelCreer.Controls.Add(this.cboCreer);
            this.panelCreer.Controls.Add(this.label6);
            resources.ApplyResources(this.panelCreer, "panelCreer");
            this.panelCreer.Name = "panelCreer";
            // 
            // cboCreer
            // 
            this.cboCreer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCreer.FormattingEnabled = true;
            this.cboCreer.Items.AddRange(new object[] {
            resources.GetString("cboCreer.Items"),
            resources.GetString("cboCreer.Items1"),
            resources.GetString("cboCreer.Items2"),
            resources.GetString("cboCreer.Items3"),
            resources.GetString("cboCreer.Items4"),
            resources.GetString("cboCreer.Items5"),
            resources.GetString("cboCreer.Items6")});
            resources.ApplyResources(this.cboCreer, "cboCreer");
            this.cboCreer.Name = "cboCreer";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelHistorique
            // 
            this.panelHistorique.Controls.Add(this.cboRequeteListing);
            this.panelHistorique.Controls.Add(this.panelExportation);
            this.panelHistorique.Controls.Add(this.cboResultatsRequete);
            this.panelHistorique.Controls.Add(this.cboRequete);
            this.panelHistorique.Controls.Add(this.label5);
            resources.ApplyResources(this.panelHistorique, "panelHistorique");
            this.panelHistorique.Name = "panelHistorique";
            // 
            // cboRequeteListing
            // 
            this.cboRequeteListing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequeteListing.FormattingEnabled = true;
            resources.ApplyResources(this.cboRequeteListing, "cboRequeteListing");
            this.cboRequeteListing.Name = "cboRequeteListing";
            // 
            // panelExportation
            // 
            this.panelExportation.Controls.Add(this.cboFormatFichier);
            this.panelExportation.Controls.Add(this.label9);
            this.panelExportation.Controls.Add(this.panelFichier);
            this.panelExportation.Controls.Add(this.chkChoixEmplacement);
            resources.ApplyResources(this.panelExportation, "panelExportation");
            this.panelExportation.Name = "panelExportation";
            // 
            // cboFormatFichier
            // 
            this.cboFormatFichier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormatFichier.FormattingEnabled = true;
            this.cboFormatFichier.Items.AddRange(new object[] {
            resources.GetString("cboFormatFichier.Items"),
            resources.GetString("cboFormatFichier.Items1"),
            resources.GetString("cboFormatFichier.Items2"),
            resources.GetString("cboFormatFichier.Items3"),
            resources.GetString("cboFormatFichier.Items4")});
            resources.ApplyResources(this.cboFormatFichier, "cboFormatFichier");
            this.cboFormatFichier.Name = "cboFormatFichier";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panelFichier
            // 
            this.panelFichier.Controls.Add(this.cboContacts);
            this.panelFichier.Controls.Add(this.chkCompresserFichier);
            this.panelFichier.Controls.Add(this.chkSupprimerFichier);
            this.panelFichier.Controls.Add(this.lblDestinataire);
            this.panelFichier.Controls.Add(this.chkEnvoyerFichier);
            this.panelFichier.Controls.Add(this.btnChemin);
            this.panelFichier.Controls.Add(this.txtChemin);
            this.panelFichier.Controls.Add(this.label7);
            resources.ApplyResources(this.panelFichier, "panelFichier");
            this.panelFichier.Name = "panelFichier";
            // 
            // cboContacts
            // 
            this.cboContacts.FormattingEnabled = true;
            resources.ApplyResources(this.cboContacts, "cboContacts");
            this.cboContacts.Name = "cboContacts";
            // 
            // chkCompresserFichier
            // 
            resources.ApplyResources(this.chkCompresserFichier, "chkCompresserFichier");
            this.chkCompresserFichier.Name = "chkCompresserFichier";
            this.chkCompresserFichier.UseVisualStyleBackColor = true;
            // 
            // chkSupprimerFichier
            // 
            resources.ApplyResources(this.chkSupprimerFichier, "chkSupprimerFichier");
            this.chkSupprimerFichier.Name = "chkSupprimerFichier";
            this.chkSupprimerFichier.UseVisualStyleBackColor = true;
            // 
            // lblDestinataire
            // 
            resources.ApplyResources(this.lblDestinataire, "lblDestinataire");
            this.lblDestinataire.Name = "lblDestinataire";
            // 
            // chkEnvoyerFichier
            // 
            resources.ApplyResources(this.chkEnvoyerFichier, "chkEnvoyerFichier");
            this.chkEnvoyerFichier.Name = "chkEnvoyerFichier";
            this.chkEnvoyerFichier.UseVisualStyleBackColor = true;
            this.chkEnvoyerFichier.CheckedChanged += new System.EventHandler(this.chkEnvoyerFichier_CheckedChanged);
            // 
            // btnChemin
            // 
            resources.ApplyResources(this.btnChemin, "btnChemin");
            this.btnChemin.Name = "btnChemin";
            this.btnChemin.UseVisualStyleBackColor = true;
            this.btnChemin.Click += new System.EventHandler(this.btnChemin_Click);
            // 
            // txtChemin
            // 
            resources.ApplyResources(this.txtChemin, "txtChemin");
            this.txtChemin.Name = "txtChemin";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkChoixEmplacement
            // 
            resources.ApplyResources(this.chkChoixEmplacement, "chkChoixEmplacement");
            this.chkChoixEmplacement.Name = "chkChoixEmplacement";
            this.chkChoixEmplacement.UseVisualStyleBackColor = true;
            this.chkChoixEmplacement.CheckedChanged += new System.EventHandler(this.chkChoixEmplacement_CheckedChanged);
            // 
            // cboResultatsRequete
            // 
            this.cboResultatsRequete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResultatsRequete.FormattingEnabled = true;
            this.cboResultatsRequete.Items.AddRange(new object[] {
            resources.GetString("cboResultatsRequete.Items"),
            resources.GetString("cboResultatsRequete.Items1"),
            resources.GetString("cboResultatsRequete.Items2")});
            resources.ApplyResources(this.cboResultatsRequete, "cboResultatsRequete");
            this.cboResultatsRequete.Name = "cboResultatsRequete";
            this.cboResultatsRequete.SelectedIndexChanged += new System.EventHandler(this.cboResultatsRequete_SelectedIndexChanged);
            // 
            // cboRequete
            // 
            this.cboRequete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequete.FormattingEnabled = true;
            resources.ApplyResources(this.cboRequete, "cboRequete");
            this.cboRequete.Name = "cboRequete";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panelSauvegarde
            // 
            this.panelSauvegarde.Controls.Add(this.chkChoixEmplacementSauvegarde);
            this.panelSauvegarde.Controls.Add(this.panelFichierSauvegarde);
            resources.ApplyResources(this.panelSauvegarde, "panelSauvegarde");
            this.panelSauvegarde.Name = "panelSauvegarde";
            // 
            // chkChoixEmplacementSauvegarde
            // 
            resources.ApplyResources(this.chkChoixEmplacementSauvegarde, "chkChoixEmplacementSauvegarde");
            this.chkChoixEmplacementSauvegarde.Name = "chkChoixEmplacementSauvegarde";
            this.chkChoixEmplacementSauvegarde.UseVisualStyleBackColor = true;
            this.chkChoixEmplacementSauvegarde.CheckedChanged += new System.EventHandler(this.chkChoixEmplacementSauvegarde_CheckedChanged);
            // 
            // panelFichierSauvegarde
            // 
            this.panelFichierSauvegarde.Controls.Add(this.btnCheminSauvegarde);
            this.panelFichierSauvegarde.Controls.Add(this.txtFichierSauvegarde);
            this.panelFichierSauvegarde.Controls.Add(this.label13);
            resources.ApplyResources(this.panelFichierSauvegarde, "panelFichierSauvegarde");
            this.panelFichierSauvegarde.Name = "panelFichierSauvegarde";
            // 
            // btnCheminSauvegarde
            // 
            resources.ApplyResources(this.btnCheminSauvegarde, "btnCheminSauvegarde");
            this.btnCheminSauvegarde.Name = "btnCheminSauvegarde";
            this.btnCheminSauvegarde.UseVisualStyleBackColor = true;
            this.btnCheminSauvegarde.Click += new System.EventHandler(this.btnCheminSauvegarde_Click);
            // 
            // txtFichierSauvegarde
            // 
            resources.ApplyResources(this.txtFichierSauvegarde, "txtFichierSauvegarde");
            this.txtFichierSauvegarde.Name = "txtFichierSauvegarde";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // panelCommandeLecteur
            // 
            this.panelCommandeLecteur.Controls.Add(this.lstLecteurs);
            this.panelCommandeLecteur.Controls.Add(this.cboTypeCommande);
            this.panelCommandeLecteur.Controls.Add(this.cboLecteurs);
            resources.ApplyResources(this.panelCommandeLecteur, "panelCommandeLecteur");
            this.panelCommandeLecteur.Name = "panelCommandeLecteur";
            // 
            // lstLecteurs
            // 
            this.lstLecteurs.CheckOnClick = true;
            resources.ApplyResources(this.lstLecteurs, "lstLecteurs");
            this.lstLecteurs.FormattingEnabled = true;
            this.lstLecteurs.Name = "lstLecteurs";
            // 
            // cboTypeCommande
            // 
            this.cboTypeCommande.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeCommande.FormattingEnabled = true;
            this.cboTypeCommande.Items.AddRange(new object[] {
            resources.GetString("cboTypeCommande.Items"),
            resources.GetString("cboTypeCommande.Items1"),
            resources.GetString("cboTypeCommande.Items2"),
            resources.GetString("cboTypeCommande.Items3")});
            resources.ApplyResources(this.cboTypeCommande, "cboTypeCommande");
            this.cboTypeCommande.Name = "cboTypeCommande";
            // 
            // cboLecteurs
            // 
            this.cboLecteurs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLecteurs.FormattingEnabled = true;
            this.cboLecteurs.Items.AddRange(new object[] {
            resources.GetString("cboLecteurs.Items"),
            resources.GetString("cboLecteurs.Items1")});
            resources.ApplyResources(this.cboLecteurs, "cboLecteurs");
            this.cboLecteurs.Name = "cboLecteurs";
            this.cboLecteurs.SelectedIndexChanged += new System.EventHandler(this.cboLecteurs_SelectedIndexChanged);
            // 
            // btnModifierImage
            // 
            resources.ApplyResources(this.btnModifierImage, "btnModifierImage");
            this.btnModifierImage.Name = "btnModifierImage";
            this.btnModifierImage.UseVisualStyleBackColor = true;
            this.btnModifierImage.Click += new System.EventHandler(this.btnModifierImage_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDefaut);
            this.groupBox1.Controls.Add(this.btnSupprimerImage);
            this.groupBox1.Controls.Add(this.btnModifierImage);
            this.groupBox1.Controls.Add(this.picImage);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnDefaut
            // 
            resources.ApplyResources(this.btnDefaut, "btnDefaut");
            this.btnDefaut.Name = "btnDefaut";
            this.btnDefaut.UseVisualStyleBackColor = true;
            this.btnDefaut.Click += new System.EventHandler(this.btnDefaut_Click);
            // 
            // btnSupprimerImage
            // 
            resources.ApplyResources(this.btnSupprimerImage, "btnSupprimerImage");
            this.btnSupprimerImage.Name = "btnSupprimerImage";
            this.btnSupprimerImage.UseVisualStyleBackColor = true;
            this.btnSupprimerImage.Click += new System.EventHandler(this.btnSupprimerImage_Click);
            // 
            // picImage
            // 
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Image = global::Visor.Properties.Resources.Raccourci;
            resources.ApplyResources(this.picImage, "picImage");
            this.picImage.Name = "picImage";
            this.picImage.TabStop = false;
            // 
            // FrmRaccourci
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelHistorique);
            this.Controls.Add(this.panelSauvegarde);
            this.Controls.Add(this.panelCommandeLecteur);
            this.Controls.Add(this.panelCreer);
            this.Controls.Add(this.panelOuvrir);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRaccourci";
            this.ShowInTaskbar = false;
            this.panelOuvrir.ResumeLayout(false);
            this.panelOuvrir.PerformLayout();
            this.panelCreer.ResumeLayout(false);
            this.panelCreer.PerformLayout();
            this.panelHistorique.ResumeLayout(false);
            this.panelHistorique.PerformLayout();
            this.panelExportation.ResumeLayout(false);
            this.panelExportation.PerformLayout();
            this.panelFichier.ResumeLayout(false);
            this.panelFichier.PerformLayout();
            this.panelSauvegarde.ResumeLayout(false);
            this.panelSauvegarde.PerformLayout();
            this.panelFichierSauvegarde.ResumeLayout(false);
            this.panelFichierSauvegarde.PerformLayout();
            this.panelCommandeLecteur.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ucTextBox txtLibelle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Panel panelOuvrir;
        private System.Windows.Forms.ComboBox cboFenetre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboPlan;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.Panel panelCreer;
        private System.Windows.Forms.ComboBox cboCreer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelHistorique;
        private System.Windows.Forms.ComboBox cboRequete;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboResultatsRequete;
        private System.Windows.Forms.Panel panelExportation;
        private System.Windows.Forms.CheckBox chkChoixEmplacement;
        private System.Windows.Forms.Panel panelFichier;
        private System.Windows.Forms.CheckBox chkSupprimerFichier;
        private System.Windows.Forms.Label lblDestinataire;
        private System.Windows.Forms.CheckBox chkEnvoyerFichier;
        private System.Windows.Forms.Button btnChemin;
        private ucTextBox txtChemin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelSauvegarde;
        private System.Windows.Forms.CheckBox chkChoixEmplacementSauvegarde;
        private System.Windows.Forms.Panel panelCommandeLecteur;
        private System.Windows.Forms.Panel panelFichierSauvegarde;
        private System.Windows.Forms.Button btnCheminSauvegarde;
        private ucTextBox txtFichierSauvegarde;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboLecteurs;
        private System.Windows.Forms.ComboBox cboTypeCommande;
        private System.Windows.Forms.CheckedListBox lstLecteurs;
        private System.Windows.Forms.Button btnModifierImage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSupprimerImage;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Button btnDefaut;
        private System.Windows.Forms.ComboBox cboFormatFichier;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboContacts;
        private System.Windows.Forms.CheckBox chkCompresserFichier;
        private System.Windows.Forms.ComboBox cboRequeteListing;
    }
}
