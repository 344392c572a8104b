namespace Visor
{
	partial class FrmEvenements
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEvenements));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.lstEvenements = new Visor.ucDataGridView();
			this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Nature = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lecteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Identifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Prenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IdUtilisateur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ValIdentifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnRaccourcis = new System.Windows.Forms.Button();
			this.grpUtilisateur = new System.Windows.Forms.GroupBox();
			this.btnModifier = new System.Windows.Forms.Button();
			this.lblPrenom = new System.Windows.Forms.Label();
			this.lblNom = new System.Windows.Forms.Label();
			this.picPhoto = new System.Windows.Forms.PictureBox();
			this.grpIdentifiant = new System.Windows.Forms.GroupBox();
			this.btnIdentifiant = new System.Windows.Forms.Button();
			this.lblIdentifiant = new System.Windows.Forms.Label();
			this.lblNbElements = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.lstEvenements)).BeginInit();
			this.grpUtilisateur.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
			this.grpIdentifiant.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstEvenements
			// 
			this.lstEvenements.AllowUserToAddRows = false;
			this.lstEvenements.AllowUserToDeleteRows = false;
			this.lstEvenements.AllowUserToResizeRows = false;
			resources.ApplyResources(this.lstEvenements, "lstEvenements");
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.lstEvenements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.lstEvenements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstEvenements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Date,
            this.Nature,
            this.Lecteur,
            this.Identifiant,
            this.Nom,
            this.Prenom,
            this.IdUtilisateur,
            this.ValIdentifiant});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.lstEvenements.DefaultCellStyle = dataGridViewCellStyle2;
			this.lstEvenements.MultiSelect = false;
			this.lstEvenements.Name = "lstEvenements";
			this.lstEvenements.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.lstEvenements.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.lstEvenements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lstEvenements.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstEvenements_CellDoubleClick);
			// 
			// Date
			// 
			resources.ApplyResources(this.Date, "Date");
			this.Date.Name = "Date";
			this.Date.ReadOnly = true;
			// 
			// Nature
			// 
			resources.ApplyResources(this.Nature, "Nature");
			this.Nature.Name = "Nature";
			this.Nature.ReadOnly = true;
			// 
			// Lecteur
			// 
			resources.ApplyResources(this.Lecteur, "Lecteur");
			this.Lecteur.Name = "Lecteur";
			this.Lecteur.ReadOnly = true;
			// 
			// Identifiant
			// 
			resources.ApplyResources(this.Identifiant, "Identifiant");
			this.Identifiant.Name = "Identifiant";
			this.Identifiant.ReadOnly = true;
			// 
			// Nom
			// 
			resources.ApplyResources(this.Nom, "Nom");
			this.Nom.Name = "Nom";
			this.Nom.ReadOnly = true;
			// 
			// Prenom
			// 
			resources.ApplyResources(this.Prenom, "Prenom");
			this.Prenom.Name = "Prenom";
			this.Prenom.ReadOnly = true;
			// 
			// IdUtilisateur
			// 
			resources.ApplyResources(this.IdUtilisateur, "IdUtilisateur");
			this.IdUtilisateur.Name = "IdUtilisateur";
			this.IdUtilisateur.ReadOnly = true;
			// 
			// ValIdentifiant
			// 
			resources.ApplyResources(this.ValIdentifiant, "ValIdentifiant");
			this.ValIdentifiant.Name = "ValIdentifiant";
			this.ValIdentifiant.ReadOnly = true;
			// 
			// btnRaccourcis
			// 
			resources.ApplyResources(this.btnRaccourcis, "btnRaccourcis");
			this.btnRaccourcis.Name = "btnRaccourcis";
			this.btnRaccourcis.UseVisualStyleBackColor = true;
			this.btnRaccourcis.Click += new System.EventHandler(this.btnRaccourcis_Click);
			// 
			// grpUtilisateur
			// 
			resources.ApplyResources(this.grpUtilisateur, "grpUtilisateur");
			this.grpUtilisateur.Controls.Add(this.btnModifier);
			this.grpUtilisateur.Controls.Add(this.lblPrenom);
			this.grpUtilisateur.Controls.Add(this.lblNom);
			this.grpUtilisateur.Controls.Add(this.picPhoto);
			this.grpUtilisateur.Name = "grpUtilisateur";
			this.grpUtilisateur.TabStop = false;
			// 
			// btnModifier
			// 
			resources.ApplyResources(this.btnModifier, "btnModifier");
			this.btnModifier.Name = "btnModifier";
			this.btnModifier.UseVisualStyleBackColor = true;
			this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
			// 
			// lblPrenom
			// 
			resources.ApplyResources(this.lblPrenom, "lblPrenom");
			this.lblPrenom.Name = "lblPrenom";
			// 
			// lblNom
			// 
			resources.ApplyResources(this.lblNom, "lblNom");
			this.lblNom.Name = "lblNom";
			// 
			// picPhoto
			// 
			this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picPhoto, "picPhoto");
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.TabStop = false;
			// 
			// grpIdentifiant
			// 
			resources.ApplyResources(this.grpIdentifiant, "grpIdentifiant");
			this.grpIdentifiant.Controls.Add(this.btnIdentifiant);
			this.grpIdentifiant.Controls.Add(this.lblIdentifiant);
			this.grpIdentifiant.Name = "grpIdentifiant";
			this.grpIdentifiant.TabStop = false;
			// 
			// btnIdentifiant
			// 
			resources.ApplyResources(this.btnIdentifiant, "btnIdentifiant");
			this.btnIdentifiant.Name = "btnIdentifiant";
			this.btnIdentifiant.UseVisualStyleBackColor = true;
			this.btnIdentifiant.Click += new System.EventHandler(this.btnIdentifiant_Click);
			// 
			// lblIdentifiant
			// 
			resources.ApplyResources(this.lblIdentifiant, "lblIdentifiant");
			this.lblIdentifiant.Name = "lblIdentifiant";
			// 
			// lblNbElements
			// 
			resources.ApplyResources(this.lblNbElements, "lblNbElements");
			this.lblNbElements.ForeColor = System.Drawing.Color.Blue;
			this.lblNbElements.Name = "lblNbElements";
			// 
			// FrmEvenements
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblNbElements);
			this.Controls.Add(this.grpIdentifiant);
			this.Controls.Add(this.grpUtilisateur);
			this.Controls.Add(this.btnRaccourcis);
			this.Controls.Add(this.lstEvenements);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmEvenements";
			this.PleinEcran = true;
			this.Load += new System.EventHandler(this.FrmEvenements_Load);
			((System.ComponentModel.ISupportInitialize)(this.lstEvenements)).EndInit();
			this.grpUtilisateur.ResumeLayout(false);
			this.grpUtilisateur.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
			this.grpIdentifiant.ResumeLayout(false);
			this.grpIdentifiant.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Visor.ucDataGridView lstEvenements;
		private System.Windows.Forms.DataGridViewTextBoxColumn Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn Nature;
		private System.Windows.Forms.DataGridViewTextBoxColumn Lecteur;
		private System.Windows.Forms.DataGridViewTextBoxColumn Identifiant;
		private System.Windows.Forms.DataGridViewTextBoxColumn Nom;
		private System.Windows.Forms.DataGridViewTextBoxColumn Prenom;
		private System.Windows.Forms.DataGridViewTextBoxColumn IdUtilisateur;
		private System.Windows.Forms.DataGridViewTextBoxColumn ValIdentifiant;
		private System.Windows.Forms.Button btnRaccourcis;
		private System.Windows.Forms.GroupBox grpUtilisateur;
		private System.Windows.Forms.Button btnModifier;
		private System.Windows.Forms.Label lblPrenom;
		private System.Windows.Forms.Label lblNom;
		private System.Windows.Forms.PictureBox picPhoto;
		private System.Windows.Forms.GroupBox grpIdentifiant;
		private System.Windows.Forms.Button btnIdentifiant;
		private System.Windows.Forms.Label lblIdentifiant;
		private System.Windows.Forms.Label lblNbElements;
	}
}
