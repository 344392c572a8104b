/*
 * Loads one user record into a tabbed dialog and writes the edits back to the Utilisateurs table,
 * or prepares an empty form when the id is 0. The constructor must call InitializeComponent, then
 * ChargementStatuts, then ChargementUtilisateur, because loading selects status items by index and
 * those items must already exist. After loading, access rights hide the buttons a user may not
 * use. Edits to identifiers, groups, escort, photo and pass count stay in the grids and in private
 * fields until btnOK_Click builds one INSERT or UPDATE from them. btnOK_Click then rebuilds the
 * identifier links and closes the dialog with OK. The three time-range combos share the same range
 * objects, so their indexes line up: the profile combo sits one slot behind the other two.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Visor
{
	/// <summary>
	/// Description résumée de FrmUtilisateur.
	/// </summary>
	public class FrmUtilisateur : ucForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.LinkLabel lnkPrendrePhoto;
		private System.Windows.Forms.LinkLabel lnkAjouterPhoto;
		private System.Windows.Forms.PictureBox photo;
		private Visor.ucTextBox txtPrenom;
		private Visor.ucTextBox txtNom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboPlage;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboStatut;
		private System.Windows.Forms.Label label4;
		private DataGridView lstInfosComplementaires;
		private DataGridViewTextBoxColumn Infos;
		private DataGridViewTextBoxColumn Valeur;
		private DataGridView lstMouvements;
		private DataGridViewTextBoxColumn Heure;
		private DataGridViewTextBoxColumn Lecteur;
		private TabPage tabPage4;
		private TabPage tabPage5;
		private ucDataGridView lstIdentifiants;
		private DataGridViewTextBoxColumn IdIdentifiant;
		private DataGridViewTextBoxColumn Identifiant;
		private DataGridViewTextBoxColumn Type;
		private DataGridViewTextBoxColumn Statut;
		private Button btnSupprimerIdentifiant;
		private Button btnModifierIdentifiant;
		private Button btnAjouterIdentifiant;
		private GroupBox groupBox2;
		private ucDataGridView lstGroupes;
		private DataGridViewTextBoxColumn IdGroupe;
		private DataGridViewTextBoxColumn Libelle;
		private Button btnBasGroupe;
		private Button btnHautGroupe;
		private Button btnSupprimerGroupe;
		private Button btnModifierGroupe;
		private Button btnAjouterGroupe;
		private Button btnVoirPlage;
		private Panel panelDates;
		private DateTimePicker heureFin;
		private DateTimePicker heureDebut;
		private DateTimePicker dateFin;
		private Label label8;
		private DateTimePicker dateDebut;
		private Label label7;
		private CheckBox chkActiver;
		private LinkLabel lnkSupprimer;
		private TabPage tabPage6;
		private CheckBox chkCode;
		private NumericUpDown numCode;
		private CheckBox chkAccompagne;
		private CheckBox chkPasse;
		private CheckBox chkRazAPB;
		private CheckBox chkAlarme;
		private Panel panelNiveauAlerte;
		private Label label9;
		private ComboBox cboNiveauAlerte;
		private Panel panelPlages;
		private ComboBox cboPlageProfil;
		private Label label10;
		private Panel panelListesJours;
		private ComboBox cboListesJours;
		private Label label11;
		private ComboBox cboProfilAdd;
		private Label label5;
		private Panel panelProfilAdd;
		private Button btnVoirPlageAdd;
		private ComboBox cboPlageAdd;
		private Label label12;
		private ComboBox cboStatutAdd;
		private Label label13;
		private GroupBox groupBox5;
		private Button btnBasAdd;
		private Button btnHautAdd;
		private Button btnSupprimerGroupeAdd;
		private Button btnModifierGroupeAdd;
		private Button btnAjouterGroupeAdd;
		private ucDataGridView lstGroupesAdd;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private TabPage tabPage7;
		private Button btnSupprimerAcc;
		private RadioButton rdGroupe;
		private RadioButton rdUtilisateur;
		private ucTextBox txtAccompagnateur;
		private Button btnRechercherAcc;
		private GroupBox grpAccompagnateur;
		private CheckBox chkAccompagneAdd;
		private GroupBox groupBox3;
		private ucTextBox txtPresence;
		private GroupBox groupBox4;
		private CheckBox chkNbPassages;
		private Panel panelNbPassages;
		private Button btnModifierNbPassages;
		private NumericUpDown numNbPassages;
		private ucTextBox txtGroupeAccompagnateur;
		/// <summary>
		/// Filled by ChargementUtilisateur. btnOK_Click copies the form values into it; its Index
		/// is 0 for a user not yet inserted.
		/// </summary>
		public Utilisateur Utilisateur;
		/// <summary>
		/// Escort user id read from the record; 0 means none. Only written to the database when the
		/// user radio button is checked.
		/// </summary>
		private int IdAccompagnateur;
		/// <summary>
		/// Escort group id; 0 means none. Written to the database only when the group radio button
		/// is checked.
		/// </summary>
		private int IdGroupeAccompagnateur;
		/// <summary>
		/// Set by the photo links so btnOK_Click stores the picture only when it was replaced or
		/// removed.
		/// </summary>
		private bool ModificationPhoto = false;
		/// <summary>
		/// Presence value read from the record and written back unchanged; this form only displays
		/// it.
		/// </summary>
		private int Presence;
		/// <summary>
		/// Stored flag that GetNbPassages toggles with XOR 3 whenever a new pass count is saved.
		/// </summary>
		private int FlagNombrePassages;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUtilisateur));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lnkSupprimer = new System.Windows.Forms.LinkLabel();
			this.lnkPrendrePhoto = new System.Windows.Forms.LinkLabel();
			this.lnkAjouterPhoto = new System.Windows.Forms.LinkLabel();
			this.photo = new System.Windows.Forms.PictureBox();
			this.txtPrenom = new Visor.ucTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNom = new Visor.ucTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnBasGroupe = new System.Windows.Forms.Button();
			this.btnHautGroupe = new System.Windows.Forms.Button();
			this.btnSupprimerGroupe = new System.Windows.Forms.Button();
			this.btnModifierGroupe = new System.Windows.Forms.Button();
			this.btnAjouterGroupe = new System.Windows.Forms.Button();
			this.lstGroupes = new Visor.ucDataGridView();
			this.IdGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnVoirPlage = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panelDates = new System.Windows.Forms.Panel();
			this.heureFin = new System.Windows.Forms.DateTimePicker();
			this.heureDebut = new System.Windows.Forms.DateTimePicker();
			this.dateFin = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.dateDebut = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.chkActiver = new System.Windows.Forms.CheckBox();
			this.cboPlage = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboStatut = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.lstInfosComplementaires = new System.Windows.Forms.DataGridView();
			this.Infos = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Valeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.lstMouvements = new System.Windows.Forms.DataGridView();
			this.Heure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lecteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.panelNiveauAlerte = new System.Windows.Forms.Panel();
			this.cboNiveauAlerte = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.panelPlages = new System.Windows.Forms.Panel();
			this.cboPlageProfil = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.panelListesJours = new System.Windows.Forms.Panel();
			this.cboListesJours = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cboProfilAdd = new System.Windows.Forms.ComboBox();
			this.panelProfilAdd = new System.Windows.Forms.Panel();
			this.chkAccompagneAdd = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.btnBasAdd = new System.Windows.Forms.Button();
			this.btnHautAdd = new System.Windows.Forms.Button();
			this.btnSupprimerGroupeAdd = new System.Windows.Forms.Button();
			this.btnModifierGroupeAdd = new System.Windows.Forms.Button();
			this.btnAjouterGroupeAdd = new System.Windows.Forms.Button();
			this.lstGroupesAdd = new Visor.ucDataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnVoirPlageAdd = new System.Windows.Forms.Button();
			this.cboPlageAdd = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cboStatutAdd = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.panelNbPassages = new System.Windows.Forms.Panel();
			this.btnModifierNbPassages = new System.Windows.Forms.Button();
			this.numNbPassages = new System.Windows.Forms.NumericUpDown();
			this.chkNbPassages = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chkCode = new System.Windows.Forms.CheckBox();
			this.numCode = new System.Windows.Forms.NumericUpDown();
			this.grpAccompagnateur = new System.Windows.Forms.GroupBox();
			this.txtGroupeAccompagnateur = new Visor.ucTextBox();
			this.btnSupprimerAcc = new System.Windows.Forms.Button();
			this.btnRechercherAcc = new System.Windows.Forms.Button();
			this.rdGroupe = new System.Windows.Forms.RadioButton();
			this.rdUtilisateur = new System.Windows.Forms.RadioButton();
			this.txtAccompagnateur = new Visor.ucTextBox();
			this.chkAccompagne = new System.Windows.Forms.CheckBox();
			this.chkPasse = new System.Windows.Forms.CheckBox();
			this.chkRazAPB = new System.Windows.Forms.CheckBox();
			this.chkAlarme = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtPresence = new Visor.ucTextBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.lstIdentifiants = new Visor.ucDataGridView();
			this.IdIdentifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Identifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Statut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSupprimerIdentifiant = new System.Windows.Forms.Button();
			this.btnModifierIdentifiant = new System.Windows.Forms.Button();
			this.btnAjouterIdentifiant = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstGroupes)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelDates.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstInfosComplementaires)).BeginInit();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstMouvements)).BeginInit();
			this.tabPage6.SuspendLayout();
			this.panelNiveauAlerte.SuspendLayout();
			this.panelPlages.SuspendLayout();
			this.panelListesJours.SuspendLayout();
			this.panelProfilAdd.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstGroupesAdd)).BeginInit();
			this.tabPage7.SuspendLayout();
			this.panelNbPassages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNbPassages)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCode)).BeginInit();
			this.grpAccompagnateur.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstIdentifiants)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage7);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lnkSupprimer);
			this.tabPage1.Controls.Add(this.lnkPrendrePhoto);
			this.tabPage1.Controls.Add(this.lnkAjouterPhoto);
			this.tabPage1.Controls.Add(this.photo);
			this.tabPage1.Controls.Add(this.txtPrenom);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.txtNom);
			this.tabPage1.Controls.Add(this.label1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// lnkSupprimer
			// 
			resources.ApplyResources(this.lnkSupprimer, "lnkSupprimer");
			this.lnkSupprimer.Name = "lnkSupprimer";
			this.lnkSupprimer.TabStop = true;
			this.lnkSupprimer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupprimer_LinkClicked);
			// 
			// lnkPrendrePhoto
			// 
			resources.ApplyResources(this.lnkPrendrePhoto, "lnkPrendrePhoto");
			this.lnkPrendrePhoto.Name = "lnkPrendrePhoto";
			this.lnkPrendrePhoto.TabStop = true;
			this.lnkPrendrePhoto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrendrePhoto_LinkClicked);
			// 
			// lnkAjouterPhoto
			// 
			resources.ApplyResources(this.lnkAjouterPhoto, "lnkAjouterPhoto");
			this.lnkAjouterPhoto.Name = "lnkAjouterPhoto";
			this.lnkAjouterPhoto.TabStop = true;
			this.lnkAjouterPhoto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAjouterPhoto_LinkClicked);
			// 
			// photo
			// 
			this.photo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.photo, "photo");
			this.photo.Name = "photo";
			this.photo.TabStop = false;
			// 
			// txtPrenom
			// 
			resources.ApplyResources(this.txtPrenom, "txtPrenom");
			this.txtPrenom.Name = "txtPrenom";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtNom
			// 
			resources.ApplyResources(this.txtNom, "txtNom");
			this.txtNom.Name = "txtNom";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.btnVoirPlage);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.cboPlage);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.cboStatut);
			this.tabPage2.Controls.Add(this.label4);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.btnBasGroupe);
			this.groupBox2.Controls.Add(this.btnHautGroupe);
			this.groupBox2.Controls.Add(this.btnSupprimerGroupe);
			this.groupBox2.Controls.Add(this.btnModifierGroupe);
			this.groupBox2.Controls.Add(this.btnAjouterGroupe);
			this.groupBox2.Controls.Add(this.lstGroupes);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// btnBasGroupe
			// 
			this.btnBasGroupe.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnBasGroupe, "btnBasGroupe");
			this.btnBasGroupe.Image = global::Visor.Properties.Resources.bas;
			this.btnBasGroupe.Name = "btnBasGroupe";
			this.btnBasGroupe.UseVisualStyleBackColor = false;
			this.btnBasGroupe.Click += new System.EventHandler(this.btnBasGroupe_Click);
			// 
			// btnHautGroupe
			// 
			this.btnHautGroupe.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnHautGroupe, "btnHautGroupe");
			this.btnHautGroupe.Image = global::Visor.Properties.Resources.haut;
			this.btnHautGroupe.Name = "btnHautGroupe";
			this.btnHautGroupe.UseVisualStyleBackColor = false;
			this.btnHautGroupe.Click += new System.EventHandler(this.btnHautGroupe_Click);
			// 
			// btnSupprimerGroupe
			// 
			resources.ApplyResources(this.btnSupprimerGroupe, "btnSupprimerGroupe");
			this.btnSupprimerGroupe.Name = "btnSupprimerGroupe";
			this.btnSupprimerGroupe.UseVisualStyleBackColor = true;
			this.btnSupprimerGroupe.Click += new System.EventHandler(this.btnSupprimerGroupe_Click);
			// 
			// btnModifierGroupe
			// 
			resources.ApplyResources(this.btnModifierGroupe, "btnModifierGroupe");
			this.btnModifierGroupe.Name = "btnModifierGroupe";
			this.btnModifierGroupe.UseVisualStyleBackColor = true;
			this.btnModifierGroupe.Click += new System.EventHandler(this.btnModifierGroupe_Click);
			// 
			// btnAjouterGroupe
			// 
			resources.ApplyResources(this.btnAjouterGroupe, "btnAjouterGroupe");
			this.btnAjouterGroupe.Name = "btnAjouterGroupe";
			this.btnAjouterGroupe.UseVisualStyleBackColor = true;
			this.btnAjouterGroupe.Click += new System.EventHandler(this.btnAjouterGroupe_Click);
			// 
			// lstGroupes
			// 
			this.lstGroupes.AllowUserToAddRows = false;
			this.lstGroupes.AllowUserToDeleteRows = false;
			this.lstGroupes.AllowUserToResizeColumns = false;
			this.lstGroupes.AllowUserToResizeRows = false;
			this.lstGroupes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstGroupes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdGroupe,
            this.Libelle});
			resources.ApplyResources(this.lstGroupes, "lstGroupes");
			this.lstGroupes.MultiSelect = false;
			this.lstGroupes.Name = "lstGroupes";
			this.lstGroupes.ReadOnly = true;
			this.lstGroupes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.lstGroupes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// IdGroupe
			// 
			resources.ApplyResources(this.IdGroupe, "IdGroupe");
			this.IdGroupe.Name = "IdGroupe";
			this.IdGroupe.ReadOnly = true;
			// 
			// Libelle
			// 
			resources.ApplyResources(this.Libelle, "Libelle");
			this.Libelle.Name = "Libelle";
			this.Libelle.ReadOnly = true;
			// 
			// btnVoirPlage
			// 
			resources.ApplyResources(this.btnVoirPlage, "btnVoirPlage");
			this.btnVoirPlage.Name = "btnVoirPlage";
			this.btnVoirPlage.UseVisualStyleBackColor = true;
			this.btnVoirPlage.Click += new System.EventHandler(this.btnVoirPlage_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelDates);
			this.groupBox1.Controls.Add(this.chkActiver);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// panelDates
			// 
			this.panelDates.Controls.Add(this.heureFin);
			this.panelDates.Controls.Add(this.heureDebut);
			this.panelDates.Controls.Add(this.dateFin);
			this.panelDates.Controls.Add(this.label8);
			this.panelDates.Controls.Add(this.dateDebut);
			this.panelDates.Controls.Add(this.label7);
			resources.ApplyResources(this.panelDates, "panelDates");
			this.panelDates.Name = "panelDates";
			// 
			// heureFin
			// 
			resources.ApplyResources(this.heureFin, "heureFin");
			this.heureFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.heureFin.Name = "heureFin";
			this.heureFin.ShowUpDown = true;
			this.heureFin.Value = new System.DateTime(2009, 6, 16, 0, 0, 0, 0);
			// 
			// heureDebut
			// 
			resources.ApplyResources(this.heureDebut, "heureDebut");
			this.heureDebut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.heureDebut.Name = "heureDebut";
			this.heureDebut.ShowUpDown = true;
			this.heureDebut.Value = new System.DateTime(2009, 6, 16, 0, 0, 0, 0);
			// 
			// dateFin
			// 
			resources.ApplyResources(this.dateFin, "dateFin");
			this.dateFin.Name = "dateFin";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dateDebut
			// 
			resources.ApplyResources(this.dateDebut, "dateDebut");
			this.dateDebut.Name = "dateDebut";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// chkActiver
			// 
			resources.ApplyResources(this.chkActiver, "chkActiver");
			this.chkActiver.Name = "chkActiver";
			this.chkActiver.UseVisualStyleBackColor = true;
			this.chkActiver.CheckedChanged += new System.EventHandler(this.chkActiver_CheckedChanged);
			// 
			// cboPlage
			// 
			this.cboPlage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlage.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlage, "cboPlage");
			this.cboPlage.Name = "cboPlage";
			this.cboPlage.SelectedIndexChanged += new System.EventHandler(this.cboPlage_SelectedIndexChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cboStatut
			// 
			this.cboStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatut.FormattingEnabled = true;
			resources.ApplyResources(this.cboStatut, "cboStatut");
			this.cboStatut.Name = "cboStatut";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.lstInfosComplementaires);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// lstInfosComplementaires
			// 
			this.lstInfosComplementaires.AllowUserToAddRows = false;
			this.lstInfosComplementaires.AllowUserToDeleteRows = false;
			this.lstInfosComplementaires.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstInfosComplementaires.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Infos,
            this.Valeur});
			resources.ApplyResources(this.lstInfosComplementaires, "lstInfosComplementaires");
			this.lstInfosComplementaires.MultiSelect = false;
			this.lstInfosComplementaires.Name = "lstInfosComplementaires";
			this.lstInfosComplementaires.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// Infos
			// 
			resources.ApplyResources(this.Infos, "Infos");
			this.Infos.Name = "Infos";
			this.Infos.ReadOnly = true;
			this.Infos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Valeur
			// 
			resources.ApplyResources(this.Valeur, "Valeur");
			this.Valeur.Name = "Valeur";
			this.Valeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.lstMouvements);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// lstMouvements
			// 
			this.lstMouvements.AllowUserToAddRows = false;
			this.lstMouvements.AllowUserToDeleteRows = false;
			this.lstMouvements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstMouvements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Heure,
            this.Lecteur});
			resources.ApplyResources(this.lstMouvements, "lstMouvements");
			this.lstMouvements.MultiSelect = false;
			this.lstMouvements.Name = "lstMouvements";
			this.lstMouvements.ReadOnly = true;
			this.lstMouvements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// Heure
			// 
			resources.ApplyResources(this.Heure, "Heure");
			this.Heure.Name = "Heure";
			this.Heure.ReadOnly = true;
			// 
			// Lecteur
			// 
			resources.ApplyResources(this.Lecteur, "Lecteur");
			this.Lecteur.Name = "Lecteur";
			this.Lecteur.ReadOnly = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.panelNiveauAlerte);
			this.tabPage6.Controls.Add(this.panelPlages);
			this.tabPage6.Controls.Add(this.panelListesJours);
			this.tabPage6.Controls.Add(this.label5);
			this.tabPage6.Controls.Add(this.cboProfilAdd);
			this.tabPage6.Controls.Add(this.panelProfilAdd);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// panelNiveauAlerte
			// 
			this.panelNiveauAlerte.Controls.Add(this.cboNiveauAlerte);
			this.panelNiveauAlerte.Controls.Add(this.label9);
			resources.ApplyResources(this.panelNiveauAlerte, "panelNiveauAlerte");
			this.panelNiveauAlerte.Name = "panelNiveauAlerte";
			// 
			// cboNiveauAlerte
			// 
			this.cboNiveauAlerte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNiveauAlerte.FormattingEnabled = true;
			this.cboNiveauAlerte.Items.AddRange(new object[] {
            resources.GetString("cboNiveauAlerte.Items"),
            resources.GetString("cboNiveauAlerte.Items1"),
            resources.GetString("cboNiveauAlerte.Items2")});
			resources.ApplyResources(this.cboNiveauAlerte, "cboNiveauAlerte");
			this.cboNiveauAlerte.Name = "cboNiveauAlerte";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// panelPlages
			// 
			this.panelPlages.Controls.Add(this.cboPlageProfil);
			this.panelPlages.Controls.Add(this.label10);
			resources.ApplyResources(this.panelPlages, "panelPlages");
			this.panelPlages.Name = "panelPlages";
			// 
			// cboPlageProfil
			// 
			this.cboPlageProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlageProfil.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlageProfil, "cboPlageProfil");
			this.cboPlageProfil.Name = "cboPlageProfil";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// panelListesJours
			// 
			this.panelListesJours.Controls.Add(this.cboListesJours);
			this.panelListesJours.Controls.Add(this.label11);
			resources.ApplyResources(this.panelListesJours, "panelListesJours");
			this.panelListesJours.Name = "panelListesJours";
			// 
			// cboListesJours
			// 
			this.cboListesJours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboListesJours.FormattingEnabled = true;
			resources.ApplyResources(this.cboListesJours, "cboListesJours");
			this.cboListesJours.Name = "cboListesJours";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cboProfilAdd
			// 
			this.cboProfilAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProfilAdd.FormattingEnabled = true;
			this.cboProfilAdd.Items.AddRange(new object[] {
            resources.GetString("cboProfilAdd.Items"),
            resources.GetString("cboProfilAdd.Items1"),
            resources.GetString("cboProfilAdd.Items2"),
            resources.GetString("cboProfilAdd.Items3"),
            resources.GetString("cboProfilAdd.Items4"),
            resources.GetString("cboProfilAdd.Items5")});
			resources.ApplyResources(this.cboProfilAdd, "cboProfilAdd");
			this.cboProfilAdd.Name = "cboProfilAdd";
			this.cboProfilAdd.SelectedIndexChanged += new System.EventHandler(this.cboProfilAdd_SelectedIndexChanged);
			// 
			// panelProfilAdd
			// 
			this.panelProfilAdd.Controls.Add(this.chkAccompagneAdd);
			this.panelProfilAdd.Controls.Add(this.groupBox5);
			this.panelProfilAdd.Controls.Add(this.btnVoirPlageAdd);
			this.panelProfilAdd.Controls.Add(this.cboPlageAdd);
			this.panelProfilAdd.Controls.Add(this.label12);
			this.panelProfilAdd.Controls.Add(this.cboStatutAdd);
			this.panelProfilAdd.Controls.Add(this.label13);
			resources.ApplyResources(this.panelProfilAdd, "panelProfilAdd");
			this.panelProfilAdd.Name = "panelProfilAdd";
			// 
			// chkAccompagneAdd
			// 
			resources.ApplyResources(this.chkAccompagneAdd, "chkAccompagneAdd");
			this.chkAccompagneAdd.Name = "chkAccompagneAdd";
			this.chkAccompagneAdd.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.White;
			this.groupBox5.Controls.Add(this.btnBasAdd);
			this.groupBox5.Controls.Add(this.btnHautAdd);
			this.groupBox5.Controls.Add(this.btnSupprimerGroupeAdd);
			this.groupBox5.Controls.Add(this.btnModifierGroupeAdd);
			this.groupBox5.Controls.Add(this.btnAjouterGroupeAdd);
			this.groupBox5.Controls.Add(this.lstGroupesAdd);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// btnBasAdd
			// 
			this.btnBasAdd.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnBasAdd, "btnBasAdd");
			this.btnBasAdd.Image = global::Visor.Properties.Resources.bas;
			this.btnBasAdd.Name = "btnBasAdd";
			this.btnBasAdd.UseVisualStyleBackColor = false;
			this.btnBasAdd.Click += new System.EventHandler(this.btnBasAdd_Click);
			// 
			// btnHautAdd
			// 
			this.btnHautAdd.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnHautAdd, "btnHautAdd");
			this.btnHautAdd.Image = global::Visor.Properties.Resources.haut;
			this.btnHautAdd.Name = "btnHautAdd";
			this.btnHautAdd.UseVisualStyleBackColor = false;
			this.btnHautAdd.Click += new System.EventHandler(this.btnHautAdd_Click);
			// 
			// btnSupprimerGroupeAdd
			// 
			resources.ApplyResources(this.btnSupprimerGroupeAdd, "btnSupprimerGroupeAdd");
			this.btnSupprimerGroupeAdd.Name = "btnSupprimerGroupeAdd";
			this.btnSupprimerGroupeAdd.UseVisualStyleBackColor = true;
			this.btnSupprimerGroupeAdd.Click += new System.EventHandler(this.btnSupprimerGroupeAdd_Click);
			// 
			// btnModifierGroupeAdd
			// 
			resources.ApplyResources(this.btnModifierGroupeAdd, "btnModifierGroupeAdd");
			this.btnModifierGroupeAdd.Name = "btnModifierGroupeAdd";
			this.btnModifierGroupeAdd.UseVisualStyleBackColor = true;
			this.btnModifierGroupeAdd.Click += new System.EventHandler(this.btnModifierGroupeAdd_Click);
			// 
			// btnAjouterGroupeAdd
			// 
			resources.ApplyResources(this.btnAjouterGroupeAdd, "btnAjouterGroupeAdd");
			this.btnAjouterGroupeAdd.Name = "btnAjouterGroupeAdd";
			this.btnAjouterGroupeAdd.UseVisualStyleBackColor = true;
			this.btnAjouterGroupeAdd.Click += new System.EventHandler(this.btnAjouterGroupeAdd_Click);
			// 
			// lstGroupesAdd
			// 
			this.lstGroupesAdd.AllowUserToAddRows = false;
			this.lstGroupesAdd.AllowUserToDeleteRows = false;
			this.lstGroupesAdd.AllowUserToResizeColumns = false;
			this.lstGroupesAdd.AllowUserToResizeRows = false;
			this.lstGroupesAdd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstGroupesAdd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
			resources.ApplyResources(this.lstGroupesAdd, "lstGroupesAdd");
			this.lstGroupesAdd.MultiSelect = false;
			this.lstGroupesAdd.Name = "lstGroupesAdd";
			this.lstGroupesAdd.ReadOnly = true;
			this.lstGroupesAdd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn2
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// btnVoirPlageAdd
			// 
			resources.ApplyResources(this.btnVoirPlageAdd, "btnVoirPlageAdd");
			this.btnVoirPlageAdd.Name = "btnVoirPlageAdd";
			this.btnVoirPlageAdd.UseVisualStyleBackColor = true;
			this.btnVoirPlageAdd.Click += new System.EventHandler(this.btnVoirPlageAdd_Click);
			// 
			// cboPlageAdd
			// 
			this.cboPlageAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlageAdd.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlageAdd, "cboPlageAdd");
			this.cboPlageAdd.Name = "cboPlageAdd";
			this.cboPlageAdd.SelectedIndexChanged += new System.EventHandler(this.cboPlageAdd_SelectedIndexChanged);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// cboStatutAdd
			// 
			this.cboStatutAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatutAdd.FormattingEnabled = true;
			resources.ApplyResources(this.cboStatutAdd, "cboStatutAdd");
			this.cboStatutAdd.Name = "cboStatutAdd";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.panelNbPassages);
			this.tabPage7.Controls.Add(this.chkNbPassages);
			this.tabPage7.Controls.Add(this.groupBox4);
			this.tabPage7.Controls.Add(this.grpAccompagnateur);
			this.tabPage7.Controls.Add(this.chkAccompagne);
			this.tabPage7.Controls.Add(this.chkPasse);
			this.tabPage7.Controls.Add(this.chkRazAPB);
			this.tabPage7.Controls.Add(this.chkAlarme);
			resources.ApplyResources(this.tabPage7, "tabPage7");
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// panelNbPassages
			// 
			this.panelNbPassages.Controls.Add(this.btnModifierNbPassages);
			this.panelNbPassages.Controls.Add(this.numNbPassages);
			resources.ApplyResources(this.panelNbPassages, "panelNbPassages");
			this.panelNbPassages.Name = "panelNbPassages";
			// 
			// btnModifierNbPassages
			// 
			resources.ApplyResources(this.btnModifierNbPassages, "btnModifierNbPassages");
			this.btnModifierNbPassages.Name = "btnModifierNbPassages";
			this.btnModifierNbPassages.UseVisualStyleBackColor = true;
			this.btnModifierNbPassages.Click += new System.EventHandler(this.btnModifierNbPassages_Click);
			// 
			// numNbPassages
			// 
			resources.ApplyResources(this.numNbPassages, "numNbPassages");
			this.numNbPassages.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numNbPassages.Name = "numNbPassages";
			// 
			// chkNbPassages
			// 
			resources.ApplyResources(this.chkNbPassages, "chkNbPassages");
			this.chkNbPassages.Name = "chkNbPassages";
			this.chkNbPassages.UseVisualStyleBackColor = true;
			this.chkNbPassages.CheckedChanged += new System.EventHandler(this.chkNbPassages_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkCode);
			this.groupBox4.Controls.Add(this.numCode);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// chkCode
			// 
			resources.ApplyResources(this.chkCode, "chkCode");
			this.chkCode.Name = "chkCode";
			this.chkCode.UseVisualStyleBackColor = true;
			this.chkCode.CheckedChanged += new System.EventHandler(this.chkCode_CheckedChanged);
			// 
			// numCode
			// 
			resources.ApplyResources(this.numCode, "numCode");
			this.numCode.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
			this.numCode.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCode.Name = "numCode";
			this.numCode.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// grpAccompagnateur
			// 
			this.grpAccompagnateur.Controls.Add(this.txtGroupeAccompagnateur);
			this.grpAccompagnateur.Controls.Add(this.btnSupprimerAcc);
			this.grpAccompagnateur.Controls.Add(this.btnRechercherAcc);
			this.grpAccompagnateur.Controls.Add(this.rdGroupe);
			this.grpAccompagnateur.Controls.Add(this.rdUtilisateur);
			this.grpAccompagnateur.Controls.Add(this.txtAccompagnateur);
			resources.ApplyResources(this.grpAccompagnateur, "grpAccompagnateur");
			this.grpAccompagnateur.Name = "grpAccompagnateur";
			this.grpAccompagnateur.TabStop = false;
			// 
			// txtGroupeAccompagnateur
			// 
			resources.ApplyResources(this.txtGroupeAccompagnateur, "txtGroupeAccompagnateur");
			this.txtGroupeAccompagnateur.Name = "txtGroupeAccompagnateur";
			this.txtGroupeAccompagnateur.ReadOnly = true;
			// 
			// btnSupprimerAcc
			// 
			resources.ApplyResources(this.btnSupprimerAcc, "btnSupprimerAcc");
			this.btnSupprimerAcc.Name = "btnSupprimerAcc";
			this.btnSupprimerAcc.UseVisualStyleBackColor = true;
			this.btnSupprimerAcc.Click += new System.EventHandler(this.btnSupprimerAcc_Click);
			// 
			// btnRechercherAcc
			// 
			resources.ApplyResources(this.btnRechercherAcc, "btnRechercherAcc");
			this.btnRechercherAcc.Name = "btnRechercherAcc";
			this.btnRechercherAcc.UseVisualStyleBackColor = true;
			this.btnRechercherAcc.Click += new System.EventHandler(this.btnRechercherAcc_Click);
			// 
			// rdGroupe
			// 
			resources.ApplyResources(this.rdGroupe, "rdGroupe");
			this.rdGroupe.Name = "rdGroupe";
			this.rdGroupe.UseVisualStyleBackColor = true;
			this.rdGroupe.CheckedChanged += new System.EventHandler(this.rdGroupe_CheckedChanged);
			// 
			// rdUtilisateur
			// 
			resources.ApplyResources(this.rdUtilisateur, "rdUtilisateur");
			this.rdUtilisateur.Checked = true;
			this.rdUtilisateur.Name = "rdUtilisateur";
			this.rdUtilisateur.TabStop = true;
			this.rdUtilisateur.UseVisualStyleBackColor = true;
			this.rdUtilisateur.CheckedChanged += new System.EventHandler(this.rdUtilisateur_CheckedChanged);
			// 
			// txtAccompagnateur
			// 
			resources.ApplyResources(this.txtAccompagnateur, "txtAccompagnateur");
			this.txtAccompagnateur.Name = "txtAccompagnateur";
			this.txtAccompagnateur.ReadOnly = true;
			// 
			// chkAccompagne
			// 
			resources.ApplyResources(this.chkAccompagne, "chkAccompagne");
			this.chkAccompagne.Name = "chkAccompagne";
			this.chkAccompagne.UseVisualStyleBackColor = true;
			this.chkAccompagne.CheckedChanged += new System.EventHandler(this.chkAccompagne_CheckedChanged);
			// 
			// chkPasse
			// 
			resources.ApplyResources(this.chkPasse, "chkPasse");
			this.chkPasse.Name = "chkPasse";
			this.chkPasse.UseVisualStyleBackColor = true;
			// 
			// chkRazAPB
			// 
			resources.ApplyResources(this.chkRazAPB, "chkRazAPB");
			this.chkRazAPB.Name = "chkRazAPB";
			this.chkRazAPB.UseVisualStyleBackColor = true;
			// 
			// chkAlarme
			// 
			resources.ApplyResources(this.chkAlarme, "chkAlarme");
			this.chkAlarme.Name = "chkAlarme";
			this.chkAlarme.UseVisualStyleBackColor = true;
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
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtPresence);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// txtPresence
			// 
			resources.ApplyResources(this.txtPresence, "txtPresence");
			this.txtPresence.Name = "txtPresence";
			this.txtPresence.ReadOnly = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.lstIdentifiants);
			this.tabPage5.Controls.Add(this.btnSupprimerIdentifiant);
			this.tabPage5.Controls.Add(this.btnModifierIdentifiant);
			this.tabPage5.Controls.Add(this.btnAjouterIdentifiant);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// lstIdentifiants
			// 
			this.lstIdentifiants.AllowUserToAddRows = false;
			this.lstIdentifiants.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.lstIdentifiants, "lstIdentifiants");
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.lstIdentifiants.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.lstIdentifiants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstIdentifiants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdIdentifiant,
            this.Identifiant,
            this.Type,
            this.Statut});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.lstIdentifiants.DefaultCellStyle = dataGridViewCellStyle2;
			this.lstIdentifiants.MultiSelect = false;
			this.lstIdentifiants.Name = "lstIdentifiants";
			this.lstIdentifiants.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.lstIdentifiants.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.lstIdentifiants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lstIdentifiants.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstIdentifiants_CellDoubleClick);
			// 
			// IdIdentifiant
			// 
			resources.ApplyResources(this.IdIdentifiant, "IdIdentifiant");
			this.IdIdentifiant.Name = "IdIdentifiant";
			this.IdIdentifiant.ReadOnly = true;
			// 
			// Identifiant
			// 
			resources.ApplyResources(this.Identifiant, "Identifiant");
			this.Identifiant.Name = "Identifiant";
			this.Identifiant.ReadOnly = true;
			// 
			// Type
			// 
			resources.ApplyResources(this.Type, "Type");
			this.Type.Name = "Type";
			this.Type.ReadOnly = true;
			// 
			// Statut
			// 
			resources.ApplyResources(this.Statut, "Statut");
			this.Statut.Name = "Statut";
			this.Statut.ReadOnly = true;
			// 
			// btnSupprimerIdentifiant
			// 
			resources.ApplyResources(this.btnSupprimerIdentifiant, "btnSupprimerIdentifiant");
			this.btnSupprimerIdentifiant.Name = "btnSupprimerIdentifiant";
			this.btnSupprimerIdentifiant.UseVisualStyleBackColor = true;
			this.btnSupprimerIdentifiant.Click += new System.EventHandler(this.btnSupprimerIdentifiant_Click);
			// 
			// btnModifierIdentifiant
			// 
			resources.ApplyResources(this.btnModifierIdentifiant, "btnModifierIdentifiant");
			this.btnModifierIdentifiant.Name = "btnModifierIdentifiant";
			this.btnModifierIdentifiant.UseVisualStyleBackColor = true;
			this.btnModifierIdentifiant.Click += new System.EventHandler(this.btnModifierIdentifiant_Click);
			// 
			// btnAjouterIdentifiant
			// 
			resources.ApplyResources(this.btnAjouterIdentifiant, "btnAjouterIdentifiant");
			this.btnAjouterIdentifiant.Name = "btnAjouterIdentifiant";
			this.btnAjouterIdentifiant.UseVisualStyleBackColor = true;
			this.btnAjouterIdentifiant.Click += new System.EventHandler(this.btnAjouterIdentifiant_Click);
			// 
			// FrmUtilisateur
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnnuler;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmUtilisateur";
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstGroupes)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelDates.ResumeLayout(false);
			this.panelDates.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstInfosComplementaires)).EndInit();
			this.tabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstMouvements)).EndInit();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.panelNiveauAlerte.ResumeLayout(false);
			this.panelNiveauAlerte.PerformLayout();
			this.panelPlages.ResumeLayout(false);
			this.panelPlages.PerformLayout();
			this.panelListesJours.ResumeLayout(false);
			this.panelListesJours.PerformLayout();
			this.panelProfilAdd.ResumeLayout(false);
			this.panelProfilAdd.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstGroupesAdd)).EndInit();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.panelNbPassages.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numNbPassages)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCode)).EndInit();
			this.grpAccompagnateur.ResumeLayout(false);
			this.grpAccompagnateur.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstIdentifiants)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The order matters: the status items must exist before ChargementUtilisateur sets
		/// SelectedIndex from the database.
		/// </summary>
		public FrmUtilisateur(int idUtilisateur)
		{
			InitializeComponent();
			ChargementStatuts();
			ChargementUtilisateur(idUtilisateur);
			
			if (Droits.GetDroit("FrmIdentifiants") == Niveau.Aucun)
			{
				btnAjouterIdentifiant.Visible = false;
				btnModifierIdentifiant.Visible = false;
				btnSupprimerIdentifiant.Visible = false;

				// Stretches the grid so its right edge lands on the hidden buttons' right edge.
				// For example, a grid whose Right is 300, with a button at Left 310 and Width 80,
				// grows by 90 to a Right of 390.
				lstIdentifiants.Width += btnAjouterIdentifiant.Width + btnAjouterIdentifiant.Left - lstIdentifiants.Right;
			}

			btnVoirPlage.Visible = Droits.IsAutorized("FrmPlagesHoraires");
			btnVoirPlageAdd.Visible = Droits.IsAutorized("FrmPlagesHoraires");

			if (Droits.GetDroit("FrmGroupes") == Niveau.Aucun)
			{
				btnAjouterGroupe.Visible = false;
				btnModifierGroupe.Visible = false;
				btnSupprimerGroupe.Visible = false;

				// Same idea vertically: the grid's bottom moves down to the bottom of the hidden
				// add button, and the profile grid is handled the same way just below.
				lstGroupes.Height += btnAjouterGroupe.Height + btnAjouterGroupe.Top - lstGroupes.Bottom;

				btnAjouterGroupeAdd.Visible = false;
				btnModifierGroupeAdd.Visible = false;
				btnSupprimerGroupeAdd.Visible = false;

				lstGroupesAdd.Height += btnAjouterGroupeAdd.Height + btnAjouterGroupeAdd.Top - lstGroupesAdd.Bottom;
			}

			// Without full control the form can be viewed, but there is no OK button to save.
			btnOK.Visible = Droits.IsTotalControl("FrmUtilisateurs");
		}

		/// <summary>
		/// The order sets the stored value, because Statut is saved as the SelectedIndex: 0 is the
		/// first string and 1 the second.
		/// </summary>
		private void ChargementStatuts()
		{
			cboStatut.Items.Add(Utilisateur.strAutorise);
			cboStatut.Items.Add(Utilisateur.strInterdit);

			cboStatutAdd.Items.Add(Utilisateur.strAutorise);
			cboStatutAdd.Items.Add(Utilisateur.strInterdit);
		}

		/// <summary>
		/// Fills every combo first, then either adds empty extra-info rows (id 0) or reads the user
		/// row and its related data. Any exception shows a message box and disables OK, and the
		/// connection is closed on both paths.
		/// </summary>
		private void ChargementUtilisateur(int idUtilisateur)
		{
			Utilisateur = new Utilisateur(idUtilisateur);
			mdlDatabase db = new mdlDatabase();

			// Index 0 is the pseudo-range with id 255 and index 1 is the one with id 0. Real
			// ranges from the database start at index 2, which is why the view button is enabled
			// only from index 2 up.
			cboPlage.Items.Add(new PlageHoraire(255, PlageHoraire.strPlageDuGroupe));
			cboPlage.Items.Add(new PlageHoraire(0, PlageHoraire.strAccesPermanent));

			// The same objects are added, so an index in cboPlage matches the same index in
			// cboPlageAdd.
			cboPlageAdd.Items.Add(cboPlage.Items[0]);
			cboPlageAdd.Items.Add(cboPlage.Items[1]);

			// This combo has only one leading pseudo-item, so a range at index i in cboPlage sits
			// at index i - 1 here.
			cboPlageProfil.Items.Add(new PlageHoraire(255, Langues.GetTraduction("strPlageNonDéfinie")));

			foreach (PlageHoraire p in db.GetPlagesHoraires())
			{
				cboPlage.Items.Add(p);
				cboPlageAdd.Items.Add(p);
				cboPlageProfil.Items.Add(p);
			}

			foreach (ListeJoursSpeciaux liste in db.GetListesJoursSpeciaux())
			{
				cboListesJours.Items.Add(liste);
			}

			// Defaults that stay in place in add mode, or whenever the record leaves a field
			// unset.
			cboStatut.SelectedIndex = 0;
			cboStatutAdd.SelectedIndex = 0;
			cboPlage.SelectedIndex = 0;
			cboProfilAdd.SelectedIndex = 0;
			cboPlageProfil.SelectedIndex = 0;
			cboPlageAdd.SelectedIndex = 0;
			cboNiveauAlerte.SelectedIndex = 0;
			cboListesJours.SelectedIndex = 0;

			int groupe1 = 0;
			int groupe2 = 0;
			int groupe3 = 0;
			int groupeProfil1 = 0;
			int groupeProfil2 = 0;
			int groupeProfil3 = 0;
			int profil = 0;

			// Id 0 means a new user: one empty row is added per configured extra field, in
			// Preferences.Champs order. GetInfosAdditionnelles relies on that order.
			if (idUtilisateur == 0)
			{
				foreach (ChampComp c in Preferences.Champs)
				{
					lstInfosComplementaires.Rows.Add(c.Libelle, "");
				}

				this.Text = " - Ajout";
			}

			else
			{
				// Any failure below shows a message and disables OK, so a partly loaded form
				// cannot overwrite the record.
				try
				{
					db.Requete("SELECT * FROM Utilisateurs WHERE IdUtilisateur = " + idUtilisateur);
					if (db.Read())
					{
						txtNom.Text = db.GetString("Nom");
						txtPrenom.Text = db.GetString("Prenom");
						cboStatut.SelectedIndex = db.GetInt("Statut");
						// GetPlage returns item 0 when the stored id matches no loaded range.
						cboPlage.SelectedItem = GetPlage(db.GetInt("Plage"));

						long secondes;
						DateTime dd, df;
						dd = db.GetDate("DateDebut");
						df = db.GetDate("DateFin");

						// btnOK_Click stores a fixed origin date when validity dates are off, so
						// that exact value means "no dates". In that case only the end picker's
						// default moves one day ahead.
						if (dd.ToString("yyyy/MM/dd HH:mm") != "2000/01/01 00:00")
						{
							dateDebut.Value = dd;
							heureDebut.Value = dd;
							dateFin.Value = df;
							heureFin.Value = df;
							chkActiver.Checked = true;
						}
						else
						{
							dateFin.Value = dateFin.Value.AddDays(1);
						}

						groupe1 = db.GetInt("Groupe1");
						groupe2 = db.GetInt("Groupe2");
						groupe3 = db.GetInt("Groupe3");

						// The profile number is used directly as the index in cboProfilAdd; 0
						// means no additional profile.
						profil = db.GetInt("Profil");
						if (profil > 0)
						{
							cboProfilAdd.SelectedIndex = profil;
							// TypeProfil means something different for each profile number;
							// InitProfilAdd decodes it.
							InitProfilAdd(profil, db.GetInt("TypeProfil"));

							cboStatutAdd.SelectedIndex = db.GetInt("StatutProfil");
							cboPlageAdd.SelectedItem = GetPlage(db.GetInt("PlageProfil"));
							chkAccompagneAdd.Checked = db.GetBool("AccompagneProfil");

							groupeProfil1 = db.GetInt("GroupeProfil1");
							groupeProfil2 = db.GetInt("GroupeProfil2");
							groupeProfil3 = db.GetInt("GroupeProfil3");
						}

						chkAlarme.Checked = db.GetBool("Alarme");
						chkPasse.Checked = db.GetBool("Passe");
						chkRazAPB.Checked = db.GetBool("RazAPB");

						// A stored Code of 0 means no code; any positive value turns the option on
						// and fills the spinner, whose minimum is 1.
						secondes = db.GetLong("Code");
						if (secondes > 0)
						{
							chkCode.Checked = true;
							numCode.Value = secondes;
						}

						IdAccompagnateur = db.GetInt("IdAccompagnateur");
						IdGroupeAccompagnateur = db.GetInt("IdGroupeAccompagnateur");
						// Either escort id being set checks the box. Checking rdGroupe when a
						// group id exists unchecks rdUtilisateur, which fires both radio handlers.
						chkAccompagne.Checked = (IdAccompagnateur > 0 || IdGroupeAccompagnateur > 0);
						btnSupprimerAcc.Enabled = (IdAccompagnateur > 0 || IdGroupeAccompagnateur > 0);
						rdGroupe.Checked = IdGroupeAccompagnateur > 0;

						Presence = db.GetInt("Presence");

						// 65535 means no pass limit, the same value GetNbPassages and the INSERT
						// write. A stored limit is shown read-only until btnModifierNbPassages
						// unlocks it.
						int nombre = db.GetInt("NombrePassages");
						if (nombre != 65535)
						{
							chkNbPassages.Checked = true;
							numNbPassages.Value = nombre;
							numNbPassages.ReadOnly = true;
							btnModifierNbPassages.Visible = true;
						}

						FlagNombrePassages = db.GetInt("FlagNombrePassages");

						// Each extra field's column is read by the name GetNom returns, and the
						// rows are added in Champs order.
						foreach (ChampComp c in Preferences.Champs)
						{
							lstInfosComplementaires.Rows.Add(c.Libelle, db.GetString(c.GetNom()));
						}

						// The IdBase value is read while the query string is built, before Requete
						// replaces the current row. Movements are linked through that column, not
						// through IdUtilisateur.
						db.Requete("SELECT Mouvements.DateMouvement, Lecteurs.Libelle FROM Lecteurs INNER JOIN Mouvements " +
							"ON Lecteurs.[IdLecteur] = Mouvements.[IdLecteur] WHERE Mouvements.IdUtilisateur = " + db.GetInt("IdBase") + " ORDER BY DateMouvement DESC");

						// Rows arrive newest first; the loop stops once 50 rows are listed.
						while (db.Read())
						{
							lstMouvements.Rows.Insert(lstMouvements.RowCount, new object[] { db.GetDate("DateMouvement").ToString("dd/MM/yyyy HH:mm:ss"), db.GetString("Libelle") });
							if (lstMouvements.RowCount == 50)
							{
								break;
							}
						}
					}

					// Column 0 holds the identifier's int Index; btnOK_Click and GetIdIdentifiant
					// cast it back to int.
					foreach (Identifiant i in db.GetIdentifiantsUtilisateur(idUtilisateur))
					{
						lstIdentifiants.Rows.Add(i.Index, i.Numero, i.LibelleType, i.GetStatut());
					}

					photo.Image = db.ChargePhoto(idUtilisateur);

					// Fills the read-only escort boxes with the name of the user or group found
					// for each stored id.
					if (IdAccompagnateur > 0)
					{
						db.Requete("SELECT Nom,Prenom FROM Utilisateurs WHERE IdUtilisateur = " + IdAccompagnateur);
						if (db.Read())
						{
							txtAccompagnateur.Text = Utilisateur.GetIdentite(IdAccompagnateur, db.GetString("Nom"), db.GetString("Prenom"));
						}
					}

					if (IdGroupeAccompagnateur > 0)
					{
						db.Requete("SELECT Libelle FROM Groupes WHERE IdGroupe = " + IdGroupeAccompagnateur);
						if (db.Read())
						{
							txtGroupeAccompagnateur.Text = db.GetString("Libelle");
						}
					}


					// ChargementGroupes skips null groups, so the grid has no gaps; row position
					// is the group's priority.
					ChargementGroupes(lstGroupes, db.GetGroupe(groupe1), db.GetGroupe(groupe2), db.GetGroupe(groupe3));
					if (profil > 0)
					{
						// Profile groups are loaded only when a profile is set.
						ChargementGroupes(lstGroupesAdd, db.GetGroupe(groupeProfil1), db.GetGroupe(groupeProfil2), db.GetGroupe(groupeProfil3));
					}

					this.Text = Utilisateur.GetIdentite(idUtilisateur, txtNom.Text, txtPrenom.Text);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
					MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					btnOK.Enabled = false;
				}
			}

			// Reached on both the add and edit paths, and after a caught load error.
			db.Close();

			// Selecting a row first lets UpdateControlsGroupe enable Modifier and Supprimer.
			lstGroupes.SelectFirstRow();
			lstGroupesAdd.SelectFirstRow();

			txtPresence.Text = Utilisateur.GetPresence(Presence);

			// Adds the date of the most recent pass to the presence text when there is at least
			// one movement.
			if (lstMouvements.RowCount > 0)
			{
				// Because rows are newest first, row 0 is the latest pass.
				txtPresence.Text += " - " + Langues.GetTraduction("strDernierPassage") + " " + lstMouvements.Rows[0].Cells[0].Value.ToString();
			}

			// Runs after the grids are filled so the add buttons reflect the three-group limit and
			// the row headers show 1, 2, 3.
			UpdateControlsGroupe();
			UpdateControlsGroupeAdd();
		}

		/// <summary>
		/// Searches cboPlage for a range by id, so it also works for the other two combos, which
		/// hold the same objects. When nothing matches it returns the id-255 pseudo-item at index
		/// 0.
		/// </summary>
		private PlageHoraire GetPlage(int index)
		{
			foreach (PlageHoraire p in cboPlage.Items)
			{
				if (p.Index == index)
				{
					return p;
				}
			}

			return (PlageHoraire)cboPlage.Items[0];
		}

		/// <summary>
		/// Copies the form into Utilisateur, then runs an INSERT or an UPDATE. If that statement
		/// fails, the method returns and the dialog stays open. On success it rewrites the
		/// identifier links and stores a changed photo. Only when nothing threw does it refresh the
		/// controllers and close with OK.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			mdlDatabase db = new mdlDatabase();

			try
			{
				Utilisateur.Nom = txtNom.Text;
				Utilisateur.Prenom = txtPrenom.Text;

				// Row 0 of the group grid is the first group; an empty grid stores 0. Rows 1 and 2
				// go to Groupe2 and Groupe3 in the SQL below.
				Utilisateur.Groupe1 = lstGroupes.RowCount > 0 ? lstGroupes.GetInt(0, 0) : 0;
				Utilisateur.LibelleGroupe = lstGroupes.RowCount > 0 ? lstGroupes.GetString(0, 1) : "";

				Utilisateur.Plage = ((PlageHoraire)cboPlage.SelectedItem).Index;
				Utilisateur.LibellePlage = cboPlage.Text;
				Utilisateur.Statut = cboStatut.SelectedIndex;
				// Takes the day from the date picker and the hour and minute from the time picker,
				// with seconds set to 0. Unchecked dates store the origin date that the load
				// treats as "none".
				Utilisateur.DateDebut = chkActiver.Checked ? new DateTime(dateDebut.Value.Year, dateDebut.Value.Month, dateDebut.Value.Day, heureDebut.Value.Hour, heureDebut.Value.Minute, 0) : new DateTime(2000, 1, 1);
				Utilisateur.DateFin = chkActiver.Checked ? new DateTime(dateFin.Value.Year, dateFin.Value.Month, dateFin.Value.Day, heureFin.Value.Hour, heureFin.Value.Minute, 0) : new DateTime(2000, 1, 1);
				Utilisateur.Presence = Presence;
				Utilisateur.Alarme = chkAlarme.Checked;
				Utilisateur.RazAPB = chkRazAPB.Checked;
				Utilisateur.Passe = chkPasse.Checked;
				Utilisateur.Accompagne = chkAccompagne.Checked;
				Utilisateur.ChampsAdd = GetInfosAdditionnelles();
				// The list of identifier numbers shown to the user, not the link rows.
				Utilisateur.Identifiants = GetListeIdentifiants();

				// Index 0 marks a new user; a fresh id is taken from the database before the
				// INSERT, and it is reset to 0 if the INSERT fails.
				if (Utilisateur.Index == 0)
				{
					// A fresh id is taken before the INSERT because that id is part of the
					// inserted values.
					Utilisateur.Index = db.GetIndexUtilisateur();

					// Values are positional and must keep the column order. GetInsertProfil
					// supplies the eight Profil..PlageProfil values, and GetListeChamps names the
					// extra columns in the same order that GetInfosAdditionnelles(true) gives
					// their values.
					if (!db.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Nom,Prenom,Statut,Groupe1,Groupe2,Groupe3,Plage,DateDebut,DateFin,Alarme,RazAPB,Passe,IdAccompagnateur,IdGroupeAccompagnateur,Profil,TypeProfil,GroupeProfil1,GroupeProfil2,GroupeProfil3,StatutProfil,AccompagneProfil,PlageProfil,Code,NombrePassages" +
						GetListeChamps() + ") VALUES (" +
						Utilisateur.Index + ",'" + EchapperSql(Utilisateur.Nom) + "','" + EchapperSql(Utilisateur.Prenom) + "'," + Utilisateur.Statut + "," + Utilisateur.Groupe1 + "," +
						(lstGroupes.RowCount > 1 ? lstGroupes.GetInt(1, 0) : 0) + "," + (lstGroupes.RowCount > 2 ? lstGroupes.GetInt(2, 0) : 0) + "," + Utilisateur.Plage + "," +
						(chkActiver.Checked ? Outils.GetDateTime(dateDebut.Value, heureDebut.Value) : Outils.GetDateOrigine()) + "," + (chkActiver.Checked ? Outils.GetDateTime(dateFin.Value, heureFin.Value) : Outils.GetDateOrigine()) + "," +
						(chkAlarme.Checked ? 1 : 0) + "," + (chkRazAPB.Checked ? 1 : 0) + "," + (chkPasse.Checked ? 1 : 0) + "," + ((chkAccompagne.Checked && rdUtilisateur.Checked) ? IdAccompagnateur : 0) + "," + ((chkAccompagne.Checked && rdGroupe.Checked) ? IdGroupeAccompagnateur : 0) +
						GetInsertProfil() + "," + (chkCode.Checked ? numCode.Value : 0) + "," + (chkNbPassages.Checked ? numNbPassages.Value : 65535) +
						GetInfosAdditionnelles(true) + ")"))
					{
						// Resetting to 0 keeps the object marked as new, so pressing OK again
						// retries the INSERT.
						Utilisateur.Index = 0;
						return;
					}

				}

				else
				{

					// Same fields as the INSERT. The pass count and its flag come from
					// GetNbPassages, which may leave them untouched.
					if (!db.RequeteBase("UPDATE Utilisateurs SET Nom = '" + EchapperSql(Utilisateur.Nom) + "', Prenom = '" + EchapperSql(Utilisateur.Prenom) + "', Statut = " + Utilisateur.Statut +
						", Groupe1 = " + Utilisateur.Groupe1 + ", Groupe2 = " + (lstGroupes.RowCount > 1 ? lstGroupes.GetInt(1, 0) : 0) + ", Groupe3 = " + (lstGroupes.RowCount > 2 ? lstGroupes.GetInt(2, 0) : 0) +
						", Plage = " + Utilisateur.Plage + ", DateDebut = " + (chkActiver.Checked ? Outils.GetDateTime(dateDebut.Value, heureDebut.Value) : Outils.GetDateOrigine()) + ", DateFin = " + (chkActiver.Checked ? Outils.GetDateTime(dateFin.Value, heureFin.Value) : Outils.GetDateOrigine()) +
						", Alarme = " + (chkAlarme.Checked ? 1 : 0) + ", RazAPB = " + (chkRazAPB.Checked ? 1 : 0) + ", Passe = " + (chkPasse.Checked ? 1 : 0) + ", IdAccompagnateur = " + ((chkAccompagne.Checked && rdUtilisateur.Checked) ? IdAccompagnateur : 0) + ", IdGroupeAccompagnateur = " + ((chkAccompagne.Checked && rdGroupe.Checked) ? IdGroupeAccompagnateur : 0) +
						GetUpdateProfil() + ", Code = " + (chkCode.Checked ? numCode.Value : 0) + GetInfosAdditionnelles(false) + GetNbPassages() +
						" WHERE IdUtilisateur = " + Utilisateur.Index))
					{
						// Leaves the dialog open with the record unchanged, without refreshing the
						// controllers.
						return;
					}
				}

				// The links are rebuilt from scratch: every old link is deleted and the owner is
				// cleared, then each grid row is linked again. Removing a row from the grid
				// therefore frees that identifier.
				db.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdUtilisateur = " + Utilisateur.Index);
				db.RequeteBase("UPDATE Identifiants SET IdUtilisateur = 0 WHERE IdUtilisateur = " + Utilisateur.Index);

				foreach (DataGridViewRow item in lstIdentifiants.Rows)
				{
					int idIdentifiant = (int)item.Cells[0].Value;
					db.RequeteBase("INSERT INTO IdentifiantsUtilisateurs (IdUtilisateur,IdIdentifiant) VALUES (" + Utilisateur.Index + "," + idIdentifiant + ")");
					db.RequeteBase("UPDATE Identifiants SET IdUtilisateur = " + Utilisateur.Index + " WHERE IdIdentifiant = " + idIdentifiant);
				}

				// The image may be null here after lnkSupprimer; AjoutePhoto receives it as it is.
				if (ModificationPhoto)
				{
					db.AjoutePhoto(photo.Image, Utilisateur.Index);
				}
			}

			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			finally
			{
				// Also runs on the early returns inside the try, so the connection is always
				// closed.
				db.Close();
			}

			// Runs only when the save did not throw; the dialog then closes with OK.
			srvCommunication.MajCentrales();

			// Setting DialogResult closes the modal dialog and lets the caller read Utilisateur.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// There are three cases. Unchecked writes 65535, meaning no limit. Checked but still
		/// read-only adds nothing, so the stored count and flag stay as loaded. Checked and
		/// unlocked writes the new count and flips the flag's two low bits, for example 0 becomes 3
		/// and 1 becomes 2.
		/// </summary>
		private string GetNbPassages()
		{
			if (chkNbPassages.Checked)
			{
				if (numNbPassages.ReadOnly)
				{
					return "";
				}

				return ",NombrePassages = " + numNbPassages.Value + ",FlagNombrePassages = " + (FlagNombrePassages ^ 3);
			}
			
			return ",NombrePassages = 65535";
		}

		/// <summary>
		/// Each name gets a leading comma so the result can follow the last fixed column; for
		/// fields A and B it returns ",A,B".
		/// </summary>
		private string GetListeChamps()
		{
			string result = "";

			foreach (ChampComp c in Preferences.Champs)
			{
				result += "," + c.GetNom();
			}

			return result;
		}

		/// <summary>
		/// Builds the VALUES part for an insert (",'x','y'") or the SET part for an update (",A =
		/// 'x',B = 'y'"). Row i is paired with Preferences.Champs[i], which holds because the rows
		/// were added in that order.
		/// </summary>
		private string GetInfosAdditionnelles(bool ajout)
		{
			string result = "";

			for (int i = 0; i < lstInfosComplementaires.RowCount; i++ )
			{
				result += "," + (ajout ? "" : Preferences.Champs[i].GetNom() + " = ") + "'" + EchapperSql(lstInfosComplementaires.Rows[i].Cells[1].Value.ToString()) + "'";
			}

			return result;
		}

		/// <summary>
		/// Doubles each apostrophe so the text fits inside a quoted SQL literal, for example l'eau
		/// becomes l''eau. A null value gives an empty string.
		/// </summary>
		private static string EchapperSql(string valeur)
		{
			return valeur == null ? "" : valeur.Replace("'", "''");
		}

		/// <summary>
		/// The same cell values as the SQL variant, unquoted and in row order, for the Utilisateur
		/// object.
		/// </summary>
		private string[] GetInfosAdditionnelles()
		{
			List<string> result = new List<string>();
			
			for (int i = 0; i < lstInfosComplementaires.RowCount; i++)
			{
				result.Add(lstInfosComplementaires.Rows[i].Cells[1].Value.ToString());
			}

			return result.ToArray();
		}

		/// <summary>
		/// Joins column 1 with ", ", so two rows "12" and "34" give "12, 34". An empty grid gives
		/// "-".
		/// </summary>
		private string GetListeIdentifiants()
		{
			string result = "";

			foreach (DataGridViewRow item in lstIdentifiants.Rows)
			{
				if (result != "")
				{
					result += ", ";
				}

				result += item.Cells[1].Value.ToString();
			}

			if (result != "")
			{
				return result;
			}

			return "-";
		}

		/// <summary>
		/// Profile 0 clears every profile column. Otherwise it writes the profile number, the
		/// decoded type, up to three profile groups (0 for missing rows), the status index, the
		/// escort flag and the range id.
		/// </summary>
		private string GetUpdateProfil()
		{
			if (cboProfilAdd.SelectedIndex == 0)
			{
				return ", Profil = 0, TypeProfil = 0, GroupeProfil1 = 0, GroupeProfil2 = 0, GroupeProfil3 = 0, StatutProfil = 0, AccompagneProfil = 0, PlageProfil = 0";
			}

			return ", Profil = " + cboProfilAdd.SelectedIndex + ", TypeProfil = " + GetTypeProfil() + ", GroupeProfil1 = " + (lstGroupesAdd.RowCount > 0 ? lstGroupesAdd.GetInt(0, 0) : 0) + ", GroupeProfil2 = " + (lstGroupesAdd.RowCount > 1 ? lstGroupesAdd.GetInt(1, 0) : 0) + ", GroupeProfil3 = " + (lstGroupesAdd.RowCount > 2 ? lstGroupesAdd.GetInt(2, 0) : 0) + ", StatutProfil = " + cboStatutAdd.SelectedIndex + ", AccompagneProfil = " + (chkAccompagneAdd.Checked ? "1" : "0") + ", PlageProfil = " + ((PlageHoraire)cboPlageAdd.SelectedItem).Index;
		}

		/// <summary>
		/// Must stay positional: exactly eight values, in the INSERT's column order.
		/// </summary>
		private string GetInsertProfil()
		{
			if (cboProfilAdd.SelectedIndex == 0)
			{
				return ", 0, 0, 0, 0, 0, 0, 0, 0";
			}

			return "," + cboProfilAdd.SelectedIndex + ", " + GetTypeProfil() + ", " + (lstGroupesAdd.RowCount > 0 ? lstGroupesAdd.GetInt(0, 0) : 0) + ", " + (lstGroupesAdd.RowCount > 1 ? lstGroupesAdd.GetInt(1, 0) : 0) + ", " + (lstGroupesAdd.RowCount > 2 ? lstGroupesAdd.GetInt(2, 0) : 0) + ", " + cboStatutAdd.SelectedIndex + ", " + (chkAccompagneAdd.Checked ? "1" : "0") + ", " + ((PlageHoraire)cboPlageAdd.SelectedItem).Index;
		}

		/// <summary>
		/// The inverse of InitProfilAdd. Profiles 1 and 2 store the alert-level index, 3 stores the
		/// range id (255 for "not defined"), 4 stores the special-day list id, and 5 or 0 store 0.
		/// </summary>
		private int GetTypeProfil()
		{
			switch (cboProfilAdd.SelectedIndex)
			{
				case 1:
				case 2:
					return cboNiveauAlerte.SelectedIndex;
				case 3:
					return ((PlageHoraire)cboPlageProfil.SelectedItem).Index;
				case 4:
					return ((ListeJoursSpeciaux)cboListesJours.SelectedItem).Index;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Matches on the int in column 0. On a hit it selects and scrolls to that row so the user
		/// sees the existing entry, and the caller then skips the add.
		/// </summary>
		private bool IsAlreadyInList(int index, DataGridView gridView)
		{
			foreach (DataGridViewRow item in gridView.Rows)
			{
				if ((int)item.Cells[0].Value == index)
				{
					gridView.CurrentCell = item.Cells[1];
					gridView.FirstDisplayedCell = gridView.CurrentCell;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The new row lives only in the grid until OK rebuilds the links; a duplicate is not added
		/// again.
		/// </summary>
		private void btnAjouterIdentifiant_Click(object sender, EventArgs e)
		{
			FrmIdentifiants frm = new FrmIdentifiants();
			frm.CenterScreen();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (IsAlreadyInList(frm.Identifiant.Index, lstIdentifiants))
				{
					return;
				}

				int index = lstIdentifiants.Rows.Add(frm.Identifiant.Index, frm.Identifiant.Numero, frm.Identifiant.LibelleType, frm.Identifiant.LibelleStatut);
				lstIdentifiants.SelectRow(index);
			}
		}

		private void btnModifierIdentifiant_Click(object sender, EventArgs e)
		{
			EditionIdentifiant();
		}

		private void lstIdentifiants_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			EditionIdentifiant();
		}
		/// <summary>
		/// Refreshes only the type and status cells of the selected row; the id and number stay as
		/// shown.
		/// </summary>
		private void EditionIdentifiant()
		{
			if (lstIdentifiants.SelectedRows.Count == 0)
			{
				return;
			}

			FrmIdentifiant frm = new FrmIdentifiant(GetIdIdentifiant());
			if (frm.ShowDialog() == DialogResult.OK)
			{
				lstIdentifiants.SelectedRows[0].Cells[2].Value = frm.Identifiant.LibelleType;
				lstIdentifiants.SelectedRows[0].Cells[3].Value = frm.Identifiant.GetStatut();
			}
		}
		/// <summary>
		/// Needs a selected row; the callers check for one first.
		/// </summary>
		private int GetIdIdentifiant()
		{
			return (int)lstIdentifiants.SelectedRows[0].Cells[0].Value;
		}

		/// <summary>
		/// Only removes the grid row; the database link is dropped when OK rebuilds the links.
		/// </summary>
		private void btnSupprimerIdentifiant_Click(object sender, EventArgs e)
		{
			if (lstIdentifiants.SelectedRows.Count == 0)
			{
				return;
			}

			lstIdentifiants.Rows.RemoveAt(lstIdentifiants.SelectedRows[0].Index);
		}

		/// <summary>
		/// Null groups are skipped, so one to three compact rows are added in priority order.
		/// </summary>
		private void ChargementGroupes(ucDataGridView gridView, Groupe groupe1, Groupe groupe2, Groupe groupe3)
		{
			if (groupe1 != null)
			{
				gridView.Rows.Add(groupe1.Index, groupe1.Libelle);
			}

			if (groupe2 != null)
			{
				gridView.Rows.Add(groupe2.Index, groupe2.Libelle);
			}

			if (groupe3 != null)
			{
				gridView.Rows.Add(groupe3.Index, groupe3.Libelle);
			}
		}

		/// <summary>
		/// Selects the sub-setting that matches the stored TypeProfil. Profiles 0 and 5 need
		/// nothing.
		/// </summary>
		private void InitProfilAdd(int profil, int type)
		{
			switch(profil)
			{
				case 1:
				case 2:
					cboNiveauAlerte.SelectedIndex = type;
					break;
				case 3:
					// Type 0 selects the "not defined" item at index 0. Other ids go through
					// GetPlage, whose result is the same object held in cboPlageProfil.
					if (type == 0)
					{
						cboPlageProfil.SelectedIndex = 0;
					}
					else
					{
						cboPlageProfil.SelectedItem = GetPlage(type);
					}
					break;
				case 4:
					SetListeJours(type);
					break;
			}
		}

		/// <summary>
		/// When no list has that id, the selection stays at the index 0 set during loading.
		/// </summary>
		private void SetListeJours(int idListe)
		{
			foreach (ListeJoursSpeciaux l in cboListesJours.Items)
			{
				if (l.Index == idListe)
				{
					cboListesJours.SelectedItem = l;
					break;
				}
			}
		}

		private void cboPlage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Indexes 0 and 1 are pseudo-ranges with nothing to open.
			btnVoirPlage.Enabled = (cboPlage.SelectedIndex >= 2);
		}

		/// <summary>
		/// Opens the range editor by id. On OK it writes the selected object back into its slot in
		/// all three combos, using slot i - 1 in the profile combo; for example cboPlage index 3 is
		/// index 2 there.
		/// </summary>
		private void btnVoirPlage_Click(object sender, EventArgs e)
		{
			FrmPlage frm = new FrmPlage(((PlageHoraire)cboPlage.SelectedItem).Index);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				PlageHoraire p = (PlageHoraire)cboPlage.SelectedItem;
				int i = cboPlage.SelectedIndex;

				cboPlage.Items[i] = p;
				cboPlageAdd.Items[i] = p;
				cboPlageProfil.Items[i - 1] = p;
			}
		}

		/// <summary>
		/// Adding is capped at three rows because only Groupe1 to Groupe3 are stored. Row headers
		/// show each row's priority, starting at 1.
		/// </summary>
		private void UpdateControlsGroupe()
		{
			btnAjouterGroupe.Enabled = (lstGroupes.RowCount < 3);
			btnModifierGroupe.Enabled = (lstGroupes.SelectedRows.Count > 0);
			btnSupprimerGroupe.Enabled = btnModifierGroupe.Enabled;

			for (int i = 0; i < lstGroupes.RowCount; i++)
			{
				lstGroupes.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
		}

		private int GetIdGroupe()
		{
			return (int)lstGroupes.SelectedRows[0].Cells[0].Value;
		}

		/// <summary>
		/// Needs a selected row; the Modifier button is disabled by UpdateControlsGroupe when there
		/// is none.
		/// </summary>
		private void EditionGroupe()
		{
			FrmGroupe frm = new FrmGroupe(GetIdGroupe());
			if (frm.ShowDialog() == DialogResult.OK)
			{
				lstGroupes.SelectedRows[0].Cells[1].Value = frm.Groupe.Libelle;
			}
		}
		/// <summary>
		/// The chosen group is appended as the lowest priority and selected; a group already listed
		/// is only highlighted.
		/// </summary>
		private void btnAjouterGroupe_Click(object sender, EventArgs e)
		{
			FrmGroupes frm = new FrmGroupes();
			frm.CenterScreen();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (IsAlreadyInList(frm.Groupe.Index, lstGroupes))
				{
					return;
				}

				lstGroupes.Rows.Add(frm.Groupe.Index, frm.Groupe.Libelle);
				lstGroupes.SelectLastRow();

				UpdateControlsGroupe();
			}
		}

		private void btnModifierGroupe_Click(object sender, EventArgs e)
		{
			EditionGroupe();
		}

		private void btnSupprimerGroupe_Click(object sender, EventArgs e)
		{
			if (lstGroupes.SelectedRows.Count == 0)
			{
				return;
			}

			lstGroupes.Rows.RemoveAt(lstGroupes.SelectedRows[0].Index);
			UpdateControlsGroupe();
		}

		private void btnHautGroupe_Click(object sender, EventArgs e)
		{
			AugmentePrioriteGroupe(lstGroupes);
			UpdateControlsGroupe();
		}

		private void btnBasGroupe_Click(object sender, EventArgs e)
		{
			DiminuePrioriteGroupe(lstGroupes);
			UpdateControlsGroupe();
		}

		/// <summary>
		/// Removes the selected row and reinserts it one place up, then reselects it. For example,
		/// row 2 of 3 becomes row 1. The top row is left alone.
		/// </summary>
		private void AugmentePrioriteGroupe(ucDataGridView gridView)
		{
			if (gridView.SelectedRows.Count == 0)
			{
				return;
			}

			int index = gridView.SelectedRows[0].Index;

			if (index == 0)
			{
				return;
			}

			DataGridViewRow row = gridView.SelectedRows[0];

			gridView.Rows.RemoveAt(index);
			gridView.Rows.Insert(index - 1, row);

			gridView.SelectRow(index - 1);
		}

		/// <summary>
		/// Mirror of AugmentePrioriteGroupe: the row moves one place down, and the last row is left
		/// alone.
		/// </summary>
		private void DiminuePrioriteGroupe(ucDataGridView gridView)
		{
			if (gridView.SelectedRows.Count == 0)
			{
				return;
			}
		
			int index = gridView.SelectedRows[0].Index;

			if (index == gridView.RowCount - 1)
			{
				return;
			}

			DataGridViewRow row = gridView.SelectedRows[0];

			gridView.Rows.RemoveAt(index);
			gridView.Rows.Insert(index + 1, row);

			gridView.SelectRow(index + 1);
		}

		private void chkActiver_CheckedChanged(object sender, EventArgs e)
		{
			// Hiding the pickers is enough, because btnOK_Click ignores their values when the box
			// is unchecked.
			panelDates.Visible = chkActiver.Checked;
		}

		private void cboPlageAdd_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnVoirPlageAdd.Enabled = (cboPlageAdd.SelectedIndex >= 2);
		}

		/// <summary>
		/// Same as btnVoirPlage_Click, starting from the profile range combo; the index offsets are
		/// unchanged.
		/// </summary>
		private void btnVoirPlageAdd_Click(object sender, EventArgs e)
		{
			FrmPlage frm = new FrmPlage(((PlageHoraire)cboPlageAdd.SelectedItem).Index);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				PlageHoraire p = (PlageHoraire)cboPlageAdd.SelectedItem;
				int i = cboPlageAdd.SelectedIndex;

				cboPlageAdd.Items[i] = p;
				cboPlage.Items[i] = p;
				cboPlageProfil.Items[i - 1] = p;
			}
		}

		/// <summary>
		/// Same rules as UpdateControlsGroupe for the profile's three groups.
		/// </summary>
		private void UpdateControlsGroupeAdd()
		{
			btnAjouterGroupeAdd.Enabled = (lstGroupesAdd.RowCount < 3);
			btnModifierGroupeAdd.Enabled = (lstGroupesAdd.SelectedRows.Count > 0);
			btnSupprimerGroupeAdd.Enabled = btnModifierGroupeAdd.Enabled;

			for (int i = 0; i < lstGroupesAdd.RowCount; i++)
			{
				lstGroupesAdd.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
		}

		private int GetIdGroupeAdd()
		{
			return (int)lstGroupesAdd.SelectedRows[0].Cells[0].Value;
		}

		private void EditionGroupeAdd()
		{
			FrmGroupe frm = new FrmGroupe(GetIdGroupeAdd());
			if (frm.ShowDialog() == DialogResult.OK)
			{
				lstGroupesAdd.SelectedRows[0].Cells[1].Value = frm.Groupe.Libelle;
			}
		}
		private void btnAjouterGroupeAdd_Click(object sender, EventArgs e)
		{
			FrmGroupes frm = new FrmGroupes();
			frm.CenterScreen();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (IsAlreadyInList(frm.Groupe.Index, lstGroupesAdd))
				{
					return;
				}

				lstGroupesAdd.Rows.Add(frm.Groupe.Index, frm.Groupe.Libelle);
				lstGroupesAdd.SelectLastRow();

				UpdateControlsGroupeAdd();
			}
		}

		private void btnModifierGroupeAdd_Click(object sender, EventArgs e)
		{
			EditionGroupeAdd();
		}

		private void btnSupprimerGroupeAdd_Click(object sender, EventArgs e)
		{
			if (lstGroupesAdd.SelectedRows.Count == 0)
			{
				return;
			}

			lstGroupesAdd.Rows.RemoveAt(lstGroupesAdd.SelectedRows[0].Index);
			UpdateControlsGroupeAdd();
		}

		private void btnHautAdd_Click(object sender, EventArgs e)
		{
			AugmentePrioriteGroupe(lstGroupesAdd);
			UpdateControlsGroupeAdd();
		}

		private void btnBasAdd_Click(object sender, EventArgs e)
		{
			DiminuePrioriteGroupe(lstGroupesAdd);
			UpdateControlsGroupeAdd();
		}

		/// <summary>
		/// Shows the matching sub-setting panel. Profile 5 shows the profile panel but none of the
		/// three sub-panels, which matches GetTypeProfil returning 0 for it.
		/// </summary>
		private void cboProfilAdd_SelectedIndexChanged(object sender, EventArgs e)
		{
			panelProfilAdd.Visible = (cboProfilAdd.SelectedIndex > 0);
			panelNiveauAlerte.Visible = (cboProfilAdd.SelectedIndex == 1 || cboProfilAdd.SelectedIndex == 2);
			panelPlages.Visible = (cboProfilAdd.SelectedIndex == 3);
			panelListesJours.Visible = (cboProfilAdd.SelectedIndex == 4);
		}

		/// <summary>
		/// Picks a group or a user depending on the radio button and sets only the matching id. The
		/// other id keeps its value, but btnOK_Click writes only the one that matches the checked
		/// radio.
		/// </summary>
		private void btnRechercherAcc_Click(object sender, EventArgs e)
		{
			if (rdGroupe.Checked)
			{
				FrmGroupes frmGroupes = new FrmGroupes();
				frmGroupes.CenterScreen();

				if (frmGroupes.ShowDialog() == DialogResult.OK)
				{
					IdGroupeAccompagnateur = frmGroupes.Groupe.Index;
					txtGroupeAccompagnateur.Text = frmGroupes.Groupe.Libelle;
					btnSupprimerAcc.Enabled = true;
				}

				return;
			}

			FrmUtilisateurs frm = new FrmUtilisateurs(true);
			frm.CenterScreen();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				IdAccompagnateur = frm.Utilisateur.Index;
				txtAccompagnateur.Text = frm.Utilisateur.GetIdentite();
				btnSupprimerAcc.Enabled = true;
			}
		}

		/// <summary>
		/// Both radio handlers do the same thing, because one toggle fires both handlers.
		/// </summary>
		private void rdUtilisateur_CheckedChanged(object sender, EventArgs e)
		{
			txtGroupeAccompagnateur.Visible = rdGroupe.Checked;
			txtAccompagnateur.Visible = rdUtilisateur.Checked;
		}

		private void rdGroupe_CheckedChanged(object sender, EventArgs e)
		{
			txtGroupeAccompagnateur.Visible = rdGroupe.Checked;
			txtAccompagnateur.Visible = rdUtilisateur.Checked;
		}

		private void chkAccompagne_CheckedChanged(object sender, EventArgs e)
		{
			// Hiding the group keeps the ids; btnOK_Click writes 0 for both when the box is
			// unchecked.
			grpAccompagnateur.Visible = chkAccompagne.Checked;
		}

		/// <summary>
		/// Clears both ids and both name boxes, so OK stores no escort even while the box stays
		/// checked.
		/// </summary>
		private void btnSupprimerAcc_Click(object sender, EventArgs e)
		{
			IdGroupeAccompagnateur = 0;
			IdAccompagnateur = 0;

			txtAccompagnateur.Text = "";
			txtGroupeAccompagnateur.Text = "";
			btnSupprimerAcc.Enabled = false;
		}

		private void chkCode_CheckedChanged(object sender, EventArgs e)
		{
			numCode.Visible = chkCode.Checked;
		}

		/// <summary>
		/// Reads the captured picture from the capture form's stream. Errors are only written to
		/// the console, and the current photo is kept.
		/// </summary>
		private void lnkPrendrePhoto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				FrmCapture frm = new FrmCapture();

				if (frm.ShowDialog() == DialogResult.OK)
				{
					photo.Image = Image.FromStream(frm.photo);
					ModificationPhoto = true;
				}
			}

			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);
			}
		}

		private void lnkSupprimer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Marks the change so OK passes the null image to AjoutePhoto.
			photo.Image = null;
			ModificationPhoto = true;
		}

		private void chkNbPassages_CheckedChanged(object sender, EventArgs e)
		{
			panelNbPassages.Visible = chkNbPassages.Checked;
		}

		/// <summary>
		/// Unlocks the count so GetNbPassages writes the new value and toggles the flag, then
		/// focuses the spinner for typing.
		/// </summary>
		private void btnModifierNbPassages_Click(object sender, EventArgs e)
		{
			numNbPassages.ReadOnly = false;
			numNbPassages.Select(0, -1);
			numNbPassages.Focus();
		}

		private void lnkAjouterPhoto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			fd.Filter = Langues.GetTraduction("strFichierImage") + " |*.jpg;*.bmp;*.gif;*.png";

			if (fd.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					System.IO.FileInfo fi = new System.IO.FileInfo(fd.FileName);
					// Files over 10 * 1024 = 10240 bytes are rejected and the current photo is
					// kept.
					if (fi.Length > 10 * 1024)
					{
						MessageBox.Show("10 Ko max", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						photo.Image = Image.FromFile(fd.FileName);
						ModificationPhoto = true;
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
