namespace Visor
{
    partial class FrmCondition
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCondition));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.panelPlage = new System.Windows.Forms.Panel();
			this.cboPlageActive = new System.Windows.Forms.ComboBox();
			this.cboPlage = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panelEntree = new System.Windows.Forms.Panel();
			this.cboEntreeActive = new System.Windows.Forms.ComboBox();
			this.cboEntree = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panelEntreesExt = new System.Windows.Forms.Panel();
			this.cboEntreeExtActive = new System.Windows.Forms.ComboBox();
			this.cboEntreeExt = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panelAutomatismes = new System.Windows.Forms.Panel();
			this.cboAutomatismeActif = new System.Windows.Forms.ComboBox();
			this.cboAutomatisme = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panelEvenement = new System.Windows.Forms.Panel();
			this.cboLecteur = new System.Windows.Forms.ComboBox();
			this.cboGroupe = new System.Windows.Forms.ComboBox();
			this.numIdentifiant = new System.Windows.Forms.NumericUpDown();
			this.cboAssociation = new System.Windows.Forms.ComboBox();
			this.cboEvenement = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panelCompteur = new System.Windows.Forms.Panel();
			this.numCompteur = new System.Windows.Forms.NumericUpDown();
			this.cboParamCompteur = new System.Windows.Forms.ComboBox();
			this.cboCompteur = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panelNiveauSecurite = new System.Windows.Forms.Panel();
			this.numNiveauSecu = new System.Windows.Forms.NumericUpDown();
			this.cboParamNiveauSecu = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.panelHeure = new System.Windows.Forms.Panel();
			this.Heure = new System.Windows.Forms.DateTimePicker();
			this.cboParamHeure = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.panelDate = new System.Windows.Forms.Panel();
			this.Date = new System.Windows.Forms.DateTimePicker();
			this.cboParamDate = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnSupprimer = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelPlage.SuspendLayout();
			this.panelEntree.SuspendLayout();
			this.panelEntreesExt.SuspendLayout();
			this.panelAutomatismes.SuspendLayout();
			this.panelEvenement.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIdentifiant)).BeginInit();
			this.panelCompteur.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCompteur)).BeginInit();
			this.panelNiveauSecurite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNiveauSecu)).BeginInit();
			this.panelHeure.SuspendLayout();
			this.panelDate.SuspendLayout();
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
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = global::Visor.Properties.Resources.Raccourci;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// cboType
			// 
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			resources.ApplyResources(this.cboType, "cboType");
			this.cboType.Name = "cboType";
			this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
			// 
			// panelPlage
			// 
			this.panelPlage.Controls.Add(this.cboPlageActive);
			this.panelPlage.Controls.Add(this.cboPlage);
			this.panelPlage.Controls.Add(this.label2);
			resources.ApplyResources(this.panelPlage, "panelPlage");
			this.panelPlage.Name = "panelPlage";
			// 
			// cboPlageActive
			// 
			this.cboPlageActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlageActive.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlageActive, "cboPlageActive");
			this.cboPlageActive.Name = "cboPlageActive";
			// 
			// cboPlage
			// 
			this.cboPlage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlage.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlage, "cboPlage");
			this.cboPlage.Name = "cboPlage";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// panelEntree
			// 
			this.panelEntree.Controls.Add(this.cboEntreeActive);
			this.panelEntree.Controls.Add(this.cboEntree);
			this.panelEntree.Controls.Add(this.label3);
			resources.ApplyResources(this.panelEntree, "panelEntree");
			this.panelEntree.Name = "panelEntree";
			// 
			// cboEntreeActive
			// 
			this.cboEntreeActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntreeActive.FormattingEnabled = true;
			resources.ApplyResources(this.cboEntreeActive, "cboEntreeActive");
			this.cboEntreeActive.Name = "cboEntreeActive";
			// 
			// cboEntree
			// 
			this.cboEntree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntree.FormattingEnabled = true;
			resources.ApplyResources(this.cboEntree, "cboEntree");
			this.cboEntree.Name = "cboEntree";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// panelEntreesExt
			// 
			this.panelEntreesExt.Controls.Add(this.cboEntreeExtActive);
			this.panelEntreesExt.Controls.Add(this.cboEntreeExt);
			this.panelEntreesExt.Controls.Add(this.label4);
			resources.ApplyResources(this.panelEntreesExt, "panelEntreesExt");
			this.panelEntreesExt.Name = "panelEntreesExt";
			// 
			// cboEntreeExtActive
			// 
			this.cboEntreeExtActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntreeExtActive.FormattingEnabled = true;
			resources.ApplyResources(this.cboEntreeExtActive, "cboEntreeExtActive");
			this.cboEntreeExtActive.Name = "cboEntreeExtActive";
			// 
			// cboEntreeExt
			// 
			this.cboEntreeExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntreeExt.FormattingEnabled = true;
			resources.ApplyResources(this.cboEntreeExt, "cboEntreeExt");
			this.cboEntreeExt.Name = "cboEntreeExt";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// panelAutomatismes
			// 
			this.panelAutomatismes.Controls.Add(this.cboAutomatismeActif);
			this.panelAutomatismes.Controls.Add(this.cboAutomatisme);
			this.panelAutomatismes.Controls.Add(this.label5);
			resources.ApplyResources(this.panelAutomatismes, "panelAutomatismes");
			this.panelAutomatismes.Name = "panelAutomatismes";
			// 
			// cboAutomatismeActif
			// 
			this.cboAutomatismeActif.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAutomatismeActif.FormattingEnabled = true;
			resources.ApplyResources(this.cboAutomatismeActif, "cboAutomatismeActif");
			this.cboAutomatismeActif.Name = "cboAutomatismeActif";
			// 
			// cboAutomatisme
			// 
			this.cboAutomatisme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAutomatisme.FormattingEnabled = true;
			resources.ApplyResources(this.cboAutomatisme, "cboAutomatisme");
			this.cboAutomatisme.Name = "cboAutomatisme";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// panelEvenement
			// 
			this.panelEvenement.Controls.Add(this.cboLecteur);
			this.panelEvenement.Controls.Add(this.cboGroupe);
			this.panelEvenement.Controls.Add(this.numIdentifiant);
			this.panelEvenement.Controls.Add(this.cboAssociation);
			this.panelEvenement.Controls.Add(this.cboEvenement);
			this.panelEvenement.Controls.Add(this.label6);
			resources.ApplyResources(this.panelEvenement, "panelEvenement");
			this.panelEvenement.Name = "panelEvenement";
			// 
			// cboLecteur
			// 
			this.cboLecteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLecteur.FormattingEnabled = true;
			this.cboLecteur.Items.AddRange(new object[] {
            resources.GetString("cboLecteur.Items")});
			resources.ApplyResources(this.cboLecteur, "cboLecteur");
			this.cboLecteur.Name = "cboLecteur";
			// 
			// cboGroupe
			// 
			this.cboGroupe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroupe.FormattingEnabled = true;
			resources.ApplyResources(this.cboGroupe, "cboGroupe");
			this.cboGroupe.Name = "cboGroupe";
			// 
			// numIdentifiant
			// 
			resources.ApplyResources(this.numIdentifiant, "numIdentifiant");
			this.numIdentifiant.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
			this.numIdentifiant.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numIdentifiant.Name = "numIdentifiant";
			this.numIdentifiant.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// cboAssociation
			// 
			this.cboAssociation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAssociation.FormattingEnabled = true;
			this.cboAssociation.Items.AddRange(new object[] {
            resources.GetString("cboAssociation.Items"),
            resources.GetString("cboAssociation.Items1"),
            resources.GetString("cboAssociation.Items2")});
			resources.ApplyResources(this.cboAssociation, "cboAssociation");
			this.cboAssociation.Name = "cboAssociation";
			this.cboAssociation.SelectedIndexChanged += new System.EventHandler(this.cboAssociation_SelectedIndexChanged);
			// 
			// cboEvenement
			// 
			this.cboEvenement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEvenement.FormattingEnabled = true;
			resources.ApplyResources(this.cboEvenement, "cboEvenement");
			this.cboEvenement.Name = "cboEvenement";
			this.cboEvenement.SelectedIndexChanged += new System.EventHandler(this.cboEvenement_SelectedIndexChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// panelCompteur
			// 
			this.panelCompteur.Controls.Add(this.numCompteur);
			this.panelCompteur.Controls.Add(this.cboParamCompteur);
			this.panelCompteur.Controls.Add(this.cboCompteur);
			this.panelCompteur.Controls.Add(this.label7);
			resources.ApplyResources(this.panelCompteur, "panelCompteur");
			this.panelCompteur.Name = "panelCompteur";
			// 
			// numCompteur
			// 
			resources.ApplyResources(this.numCompteur, "numCompteur");
			this.numCompteur.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numCompteur.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCompteur.Name = "numCompteur";
			this.numCompteur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// cboParamCompteur
			// 
			this.cboParamCompteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParamCompteur.FormattingEnabled = true;
			resources.ApplyResources(this.cboParamCompteur, "cboParamCompteur");
			this.cboParamCompteur.Name = "cboParamCompteur";
			// 
			// cboCompteur
			// 
			this.cboCompteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCompteur.FormattingEnabled = true;
			resources.ApplyResources(this.cboCompteur, "cboCompteur");
			this.cboCompteur.Name = "cboCompteur";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// panelNiveauSecurite
			// 
			this.panelNiveauSecurite.Controls.Add(this.numNiveauSecu);
			this.panelNiveauSecurite.Controls.Add(this.cboParamNiveauSecu);
			this.panelNiveauSecurite.Controls.Add(this.label8);
			resources.ApplyResources(this.panelNiveauSecurite, "panelNiveauSecurite");
			this.panelNiveauSecurite.Name = "panelNiveauSecurite";
			// 
			// numNiveauSecu
			// 
			resources.ApplyResources(this.numNiveauSecu, "numNiveauSecu");
			this.numNiveauSecu.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numNiveauSecu.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numNiveauSecu.Name = "numNiveauSecu";
			this.numNiveauSecu.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// cboParamNiveauSecu
			// 
			this.cboParamNiveauSecu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParamNiveauSecu.FormattingEnabled = true;
			resources.ApplyResources(this.cboParamNiveauSecu, "cboParamNiveauSecu");
			this.cboParamNiveauSecu.Name = "cboParamNiveauSecu";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// panelHeure
			// 
			this.panelHeure.Controls.Add(this.Heure);
			this.panelHeure.Controls.Add(this.cboParamHeure);
			this.panelHeure.Controls.Add(this.label9);
			resources.ApplyResources(this.panelHeure, "panelHeure");
			this.panelHeure.Name = "panelHeure";
			// 
			// Heure
			// 
			resources.ApplyResources(this.Heure, "Heure");
			this.Heure.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Heure.Name = "Heure";
			this.Heure.ShowUpDown = true;
			// 
			// cboParamHeure
			// 
			this.cboParamHeure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParamHeure.FormattingEnabled = true;
			resources.ApplyResources(this.cboParamHeure, "cboParamHeure");
			this.cboParamHeure.Name = "cboParamHeure";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// panelDate
			// 
			this.panelDate.Controls.Add(this.Date);
			this.panelDate.Controls.Add(this.cboParamDate);
			this.panelDate.Controls.Add(this.label10);
			resources.ApplyResources(this.panelDate, "panelDate");
			this.panelDate.Name = "panelDate";
			// 
			// Date
			// 
			resources.ApplyResources(this.Date, "Date");
			this.Date.Name = "Date";
			// 
			// cboParamDate
			// 
			this.cboParamDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParamDate.FormattingEnabled = true;
			resources.ApplyResources(this.cboParamDate, "cboParamDate");
			this.cboParamDate.Name = "cboParamDate";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// btnSupprimer
			// 
			resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
			this.btnSupprimer.Name = "btnSupprimer";
			this.btnSupprimer.UseVisualStyleBackColor = true;
			this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
			// 
			// FrmCondition
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelNiveauSecurite);
			this.Controls.Add(this.btnSupprimer);
			this.Controls.Add(this.panelEvenement);
			this.Controls.Add(this.panelDate);
			this.Controls.Add(this.panelHeure);
			this.Controls.Add(this.panelCompteur);
			this.Controls.Add(this.panelPlage);
			this.Controls.Add(this.panelEntree);
			this.Controls.Add(this.panelEntreesExt);
			this.Controls.Add(this.panelAutomatismes);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCondition";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelPlage.ResumeLayout(false);
			this.panelPlage.PerformLayout();
			this.panelEntree.ResumeLayout(false);
			this.panelEntree.PerformLayout();
			this.panelEntreesExt.ResumeLayout(false);
			this.panelEntreesExt.PerformLayout();
			this.panelAutomatismes.ResumeLayout(false);
			this.panelAutomatismes.PerformLayout();
			this.panelEvenement.ResumeLayout(false);
			this.panelEvenement.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIdentifiant)).EndInit();
			this.panelCompteur.ResumeLayout(false);
			this.panelCompteur.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCompteur)).EndInit();
			this.panelNiveauSecurite.ResumeLayout(false);
			this.panelNiveauSecurite.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNiveauSecu)).EndInit();
			this.panelHeure.ResumeLayout(false);
			this.panelHeure.PerformLayout();
			this.panelDate.ResumeLayout(false);
			this.panelDate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Panel panelPlage;
        private System.Windows.Forms.ComboBox cboPlageActive;
        private System.Windows.Forms.ComboBox cboPlage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelEntree;
        private System.Windows.Forms.ComboBox cboEntreeActive;
        private System.Windows.Forms.ComboBox cboEntree;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelEntreesExt;
        private System.Windows.Forms.ComboBox cboEntreeExtActive;
        private System.Windows.Forms.ComboBox cboEntreeExt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelAutomatismes;
        private System.Windows.Forms.ComboBox cboAutomatismeActif;
        private System.Windows.Forms.ComboBox cboAutomatisme;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelEvenement;
        private System.Windows.Forms.NumericUpDown numIdentifiant;
        private System.Windows.Forms.ComboBox cboAssociation;
        private System.Windows.Forms.ComboBox cboEvenement;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboGroupe;
        private System.Windows.Forms.Panel panelCompteur;
        private System.Windows.Forms.NumericUpDown numCompteur;
        private System.Windows.Forms.ComboBox cboParamCompteur;
        private System.Windows.Forms.ComboBox cboCompteur;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelNiveauSecurite;
        private System.Windows.Forms.NumericUpDown numNiveauSecu;
        private System.Windows.Forms.ComboBox cboParamNiveauSecu;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panelHeure;
        private System.Windows.Forms.DateTimePicker Heure;
        private System.Windows.Forms.ComboBox cboParamHeure;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelDate;
        private System.Windows.Forms.DateTimePicker Date;
        private System.Windows.Forms.ComboBox cboParamDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboLecteur;
        private System.Windows.Forms.Button btnSupprimer;
    }
        #endregion
}
