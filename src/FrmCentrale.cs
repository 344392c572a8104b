/*
 * Edits one controller record, the "centrale", either creating it or modifying it. The constructor
 * takes a tree node: a null node means creation with IdCentrale left at 0, and otherwise the
 * node's Tag gives the identifier. ChargementCentrale fills the controls from the Centrales and
 * Portes tables, or from counter-based default labels for a new centrale. On OK, btnOK_Click
 * validates the input with VerifieSaisie and then runs one of two paths. Creation inserts the
 * centrale, its readers and doors, builds the child tree nodes, advances the counters and notifies
 * srvCommunication. Modification updates those rows instead. IdCentrale, Node and
 * TabPageModeAffichee are shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Visor.Properties;

namespace Visor
{
	/// <summary>
	/// Description résumée de FrmCentrale.
	/// </summary>
	public class FrmCentrale : FormPerso
	{
        /// <summary>
        /// Zero while the centrale is new. It is set from Node.Tag in the constructor, or from the
        /// newly inserted row in btnOK_Click, and that choice picks the INSERT or UPDATE path.
        /// </summary>
        private int IdCentrale;
        /// <summary>
        /// Number of reader and door positions handled per centrale. The creation loop makes
        /// positions 1 to NbLecteurs, the update loop walks the same range, and the Lecteurs
        /// counter advances by this amount.
        /// </summary>
        int NbLecteurs = 2;
        /// <summary>
        /// Set by tabControl1_Selected and never reset. For a new centrale, the first OK click only
        /// switches to the mode tab until this flag is true.
        /// </summary>
        bool TabPageModeAffichee;
        /// <summary>
        /// Node is the tree entry being edited and is renamed and retagged after creation.
        /// ParentNode only receives Node when a new centrale is saved.
        /// </summary>
        TreeNode Node, ParentNode;
 
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.Button btnOK;

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPageParametres;
        private GroupBox groupBox4;
        private CheckBox chkHeureEte;
        private GroupBox groupBox3;
        private Panel panelMDP;
        private ucTextBox txtMotDePasse;
        private Label label4;
        private CheckBox chkMDP;
        private GroupBox groupBox2;
        private ComboBox cboTypeTA;
        private ComboBox cboTypeAP;
        private CheckBox chkTA;
        private CheckBox chkAP;
        private GroupBox groupBox1;
        private Panel panelATB;
        private Label lblATB;
        private TrackBar sldATB;
        private CheckBox chkATB;
        private Label label2;
        private CheckBox chkAPB;
        private CheckBox chkHorsConnexion;
        private RadioButton rdDNS;
        private RadioButton rdAdresseIP;
        private ucTextBox txtLibelle;
        private Label label1;
        private ucTextBox txtPort;
        private ucTextBox txtHost;
        private Label label3;
        private TabPage tabPageMode;
        private RadioButton rdModeNormal;
        private Panel panel1;
        private ucTextBox txtPorte1;
        private Panel panel2;
        private ucTextBox txtPorte3;
        private Label label7;
        private RadioButton rdModeTeteBeche;
        private Label label9;
        private ucTextBox txtPorte2;
        private Label label8;
        private Button btnRechercher;
        private ucTextBox txtAdresseIP;
        #endregion

        #region Constructeur et Destructeur

        /// <summary>
        /// Constructeur utilisé pour la création ou la modification de la centrale
        /// </summary>
		public FrmCentrale(TreeNode node, TreeNode parentNode) : base()
		{
            // Without a node, a blank TreeNode is made and IdCentrale stays 0, so the form works
            // in creation mode. Otherwise Tag must hold a boxed int, or the cast throws.
            if (node == null)
                Node = new TreeNode();
            else
            {
                Node = node;
                IdCentrale = (int)Node.Tag;
            }

            ParentNode = parentNode;
			
            //
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();

            // Must follow InitializeComponent because it writes into the controls. Setting the
            // check boxes there raises their CheckedChanged handlers, which show or hide the
            // matching panels.
            ChargementCentrale();

            // Donne un nom au formulaire
            Name = "FrmCentrale" + IdCentrale;
            // Active le bouton OK si l'utilisateur peut modifier
            btnOK.Visible = Droits.IsTotalControl("FrmCentrale");
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the controls it does not own go
			// through base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCentrale));
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageParametres = new System.Windows.Forms.TabPage();
            this.txtAdresseIP = new Visor.ucTextBox();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.txtHost = new Visor.ucTextBox();
            this.txtPort = new Visor.ucTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkHeureEte = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelMDP = new System.Windows.Forms.Panel();
            this.txtMotDePasse = new Visor.ucTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkMDP = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboTypeTA = new System.Windows.Forms.ComboBox();
            this.cboTypeAP = new System.Windows.Forms.ComboBox();
            this.chkTA = new System.Windows.Forms.CheckBox();
            this.chkAP = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelATB = new System.Windows.Forms.Panel();
            this.lblATB = new System.Windows.Forms.Label();
            this.sldATB = new System.Windows.Forms.TrackBar();
            this.chkATB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAPB = new System.Windows.Forms.CheckBox();
            this.chkHorsConnexion = new System.Windows.Forms.CheckBox();
            this.rdDNS = new System.Windows.Forms.RadioButton();
            this.rdAdresseIP = new System.Windows.Forms.RadioButton();
            this.txtLibelle = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageMode = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtPorte3 = new Visor.ucTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rdModeTeteBeche = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPorte2 = new Visor.ucTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPorte1 = new Visor.ucTextBox();
            this.rdModeNormal = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.tabPageParametres.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelMDP.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelATB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldATB)).BeginInit();
            this.tabPageMode.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageParametres);
            this.tabControl1.Controls.Add(this.tabPageMode);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPageParametres
            // 
            this.tabPageParametres.Controls.Add(this.txtAdresseIP);
            this.tabPageParametres.Controls.Add(this.btnRechercher);
            this.tabPageParametres.Controls.Add(this.txtHost);
            this.tabPageParametres.Controls.Add(this.txtPort);
            this.tabPageParametres.Controls.Add(this.label3);
            this.tabPageParametres.Controls.Add(this.groupBox4);
            this.tabPageParametres.Controls.Add(this.groupBox3);
            this.tabPageParametres.Controls.Add(this.groupBox2);
            this.tabPageParametres.Controls.Add(this.groupBox1);
            this.tabPageParametres.Controls.Add(this.chkHorsConnexion);
            this.tabPageParametres.Controls.Add(this.rdDNS);
            this.tabPageParametres.Controls.Add(this.rdAdresseIP);
            this.tabPageParametres.Controls.Add(this.txtLibelle);
            this.tabPageParametres.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPageParametres, "tabPageParametres");
            this.tabPageParametres.Name = "tabPageParametres";
            this.tabPageParametres.UseVisualStyleBackColor = true;
            // 
            // txtAdresseIP
            // 
            resources.ApplyResources(this.txtAdresseIP, "txtAdresseIP");
            this.txtAdresseIP.Name = "txtAdresseIP";
            // 
            // btnRechercher
            // 
            resources.ApplyResources(this.btnRechercher, "btnRechercher");
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // txtHost
            // 
            resources.ApplyResources(this.txtHost, "txtHost");
            this.txtHost.Name = "txtHost";
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkHeureEte);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // chkHeureEte
            // 
            resources.ApplyResources(this.chkHeureEte, "chkHeureEte");
            this.chkHeureEte.Name = "chkHeureEte";
            this.chkHeureEte.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panelMDP);
            this.groupBox3.Controls.Add(this.chkMDP);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // panelMDP
            // 
            this.panelMDP.Controls.Add(this.txtMotDePasse);
            this.panelMDP.Controls.Add(this.label4);
            resources.ApplyResources(this.panelMDP, "panelMDP");
            this.panelMDP.Name = "panelMDP";
            // 
            // txtMotDePasse
            // 
            resources.ApplyResources(this.txtMotDePasse, "txtMotDePasse");
            this.txtMotDePasse.Name = "txtMotDePasse";
            this.txtMotDePasse.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkMDP
            // 
            resources.ApplyResources(this.chkMDP, "chkMDP");
            this.chkMDP.Name = "chkMDP";
            this.chkMDP.UseVisualStyleBackColor = true;
            this.chkMDP.CheckedChanged += new System.EventHandler(this.chkMDP_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboTypeTA);
            this.groupBox2.Controls.Add(this.cboTypeAP);
            this.groupBox2.Controls.Add(this.chkTA);
            this.groupBox2.Controls.Add(this.chkAP);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cboTypeTA
            // 
            this.cboTypeTA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeTA.FormattingEnabled = true;
            this.cboTypeTA.Items.AddRange(new object[] {
            resources.GetString("cboTypeTA.Items"),
            resources.GetString("cboTypeTA.Items1")});
            resources.ApplyResources(this.cboTypeTA, "cboTypeTA");
            this.cboTypeTA.Name = "cboTypeTA";
            // 
            // cboTypeAP
            // 
            this.cboTypeAP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeAP.FormattingEnabled = true;
            this.cboTypeAP.Items.AddRange(new object[] {
            resources.GetString("cboTypeAP.Items"),
            resources.GetString("cboTypeAP.Items1")});
            resources.ApplyResources(this.cboTypeAP, "cboTypeAP");
            this.cboTypeAP.Name = "cboTypeAP";
            // 
            // chkTA
            // 
            resources.ApplyResources(this.chkTA, "chkTA");
            this.chkTA.Name = "chkTA";
            this.chkTA.UseVisualStyleBackColor = true;
            this.chkTA.CheckedChanged += new System.EventHandler(this.chkTA_CheckedChanged);
            // 
            // chkAP
            // 
            resources.ApplyResources(this.chkAP, "chkAP");
            this.chkAP.Name = "chkAP";
            this.chkAP.UseVisualStyleBackColor = true;
            this.chkAP.CheckedChanged += new System.EventHandler(this.chkkAP_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelATB);
            this.groupBox1.Controls.Add(this.chkAPB);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panelATB
            // 
            this.panelATB.Controls.Add(this.lblATB);
            this.panelATB.Controls.Add(this.sldATB);
            this.panelATB.Controls.Add(this.chkATB);
            this.panelATB.Controls.Add(this.label2);
            resources.ApplyResources(this.panelATB, "panelATB");
            this.panelATB.Name = "panelATB";
            // 
            // lblATB
            // 
            resources.ApplyResources(this.lblATB, "lblATB");
            this.lblATB.Name = "lblATB";
            // 
            // sldATB
            // 
            this.sldATB.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sldATB, "sldATB");
            this.sldATB.Minimum = 1;
            this.sldATB.Name = "sldATB";
            this.sldATB.Value = 1;
            this.sldATB.Scroll += new System.EventHandler(this.sldATB_ValueChanged);
            // 
            // chkATB
            // 
            resources.ApplyResources(this.chkATB, "chkATB");
            this.chkATB.Name = "chkATB";
            this.chkATB.UseVisualStyleBackColor = true;
            this.chkATB.CheckedChanged += new System.EventHandler(this.chkATB_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkAPB
            // 
            resources.ApplyResources(this.chkAPB, "chkAPB");
            this.chkAPB.Name = "chkAPB";
            this.chkAPB.UseVisualStyleBackColor = true;
            this.chkAPB.CheckedChanged += new System.EventHandler(this.chkAPB_CheckedChanged);
            // 
            // chkHorsConnexion
            // 
            resources.ApplyResources(this.chkHorsConnexion, "chkHorsConnexion");
            this.chkHorsConnexion.Name = "chkHorsConnexion";
            this.chkHorsConnexion.UseVisualStyleBackColor = true;
            // 
            // rdDNS
            // 
            resources.ApplyResources(this.rdDNS, "rdDNS");
            this.rdDNS.Name = "rdDNS";
            this.rdDNS.UseVisualStyleBackColor = true;
            // 
            // rdAdresseIP
            // 
            resources.ApplyResources(this.rdAdresseIP, "rdAdresseIP");
            this.rdAdresseIP.Checked = true;
            this.rdAdresseIP.Name = "rdAdresseIP";
            this.rdAdresseIP.TabStop = true;
            this.rdAdresseIP.UseVisualStyleBackColor = true;
            this.rdAdresseIP.CheckedChanged += new System.EventHandler(this.rdAdresseIP_CheckedChanged);
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.TextChanged += new System.EventHandler(this.txtLibelle_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPageMode
            // 
            this.tabPageMode.Controls.Add(this.panel2);
            this.tabPageMode.Controls.Add(this.rdModeTeteBeche);
            this.tabPageMode.Controls.Add(this.panel1);
            this.tabPageMode.Controls.Add(this.rdModeNormal);
            resources.ApplyResources(this.tabPageMode, "tabPageMode");
            this.tabPageMode.Name = "tabPageMode";
            this.tabPageMode.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Visor.Properties.Resources.ImageTeteBeche;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtPorte3);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Name = "panel2";
            // 
            // txtPorte3
            // 
            resources.ApplyResources(this.txtPorte3, "txtPorte3");
            this.txtPorte3.Name = "txtPorte3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // rdModeTeteBeche
            // 
            resources.ApplyResources(this.rdModeTeteBeche, "rdModeTeteBeche");
            this.rdModeTeteBeche.Name = "rdModeTeteBeche";
            this.rdModeTeteBeche.UseVisualStyleBackColor = true;
            this.rdModeTeteBeche.CheckedChanged += new System.EventHandler(this.rdModeTeteBeche_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Visor.Properties.Resources.ImageNonTeteBeche;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtPorte2);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtPorte1);
            this.panel1.Name = "panel1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtPorte2
            // 
            resources.ApplyResources(this.txtPorte2, "txtPorte2");
            this.txtPorte2.Name = "txtPorte2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtPorte1
            // 
            resources.ApplyResources(this.txtPorte1, "txtPorte1");
            this.txtPorte1.Name = "txtPorte1";
            // 
            // rdModeNormal
            // 
            resources.ApplyResources(this.rdModeNormal, "rdModeNormal");
            this.rdModeNormal.Checked = true;
            this.rdModeNormal.Name = "rdModeNormal";
            this.rdModeNormal.TabStop = true;
            this.rdModeNormal.UseVisualStyleBackColor = true;
            this.rdModeNormal.CheckedChanged += new System.EventHandler(this.rdModeNormal_CheckedChanged);
            // 
            // FrmCentrale
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnAnnuler;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCentrale";
            this.Activated += new System.EventHandler(this.frmCentrale_Activated);
            this.tabControl1.ResumeLayout(false);
            this.tabPageParametres.ResumeLayout(false);
            this.tabPageParametres.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelMDP.ResumeLayout(false);
            this.panelMDP.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelATB.ResumeLayout(false);
            this.panelATB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldATB)).EndInit();
            this.tabPageMode.ResumeLayout(false);
            this.tabPageMode.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

        #region Gestion du formulaire

        /// <summary>
        /// Bouton annuler du formulaure de gestion de la centrale
        /// </summary>
		private void btnAnnuler_Click(object sender, System.EventArgs e)
		{
            // btnAnnuler is also the form's CancelButton, so Escape lands here too.
            Close();
		}

        /// <summary>
        /// Active ou non la gestion de l'Antipassback Bloquant
        /// </summary>
        private void chkAPB_CheckedChanged(object sender, EventArgs e)
        {
            // The timed option lives inside panelATB. On save, ATB is written as 0 whenever APB is
            // unchecked, whatever the slider holds.
            panelATB.Visible = chkAPB.Checked;
        }

        /// <summary>
        /// Active ou non la gestion de l'Antipassback Bloquant avec Txnps
        /// </summary>
        private void chkATB_CheckedChanged(object sender, EventArgs e)
        {
            // The slider and its minutes label are shown or hidden together.
            sldATB.Visible = chkATB.Checked;
            lblATB.Visible = chkATB.Checked;
        }

        /// <summary>
        /// Affiche ou non le type utilisé pour l'AP
        /// </summary>
        private void chkkAP_CheckedChanged(object sender, EventArgs e)
        {
            // When shown, the combo's SelectedIndex + 1 is saved as EntreeAP. When hidden, 0 is
            // saved.
            cboTypeAP.Visible = chkAP.Checked;
        }

        /// <summary>
        /// Affiche ou non le type utilisé pour le TA
        /// </summary>
        private void chkTA_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as AP: EntreeTA stores SelectedIndex + 1 when checked, and 0 otherwise.
            cboTypeTA.Visible = chkTA.Checked;
        }

        /// <summary>
        /// Affiche ou non la saisie du mot de passe serveur
        /// </summary>
        private void chkMDP_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only hides the field. On save, the password is written as "" whenever
            // chkMDP is unchecked.
            panelMDP.Visible = chkMDP.Checked;
        }

        /// <summary>
        /// Sulbigne dans l'interface le libelle de la centrale
        /// </summary>
        private void txtLibelle_TextChanged(object sender, EventArgs e)
        {
            // The window title follows the label as it is typed, including the value set during
            // loading.
            Text = txtLibelle.Text;
        }

        /// <summary>
        /// Affiche l'antipassback bloquant temporisé en fonction du TXNP
        /// </summary>
        private void sldATB_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the slider's Scroll event. For example, value 5 gives "5 min".
            lblATB.Text = sldATB.Value.ToString() + " min";
        }

        /// <summary>
        /// Charge la configuration de la centrale
        /// </summary>
        private void ChargementCentrale()
        {
            // Gives both combos a valid index before loading, so the SelectedIndex + 1 written on
            // save is at least 1.
            cboTypeTA.SelectedIndex = 0;
            cboTypeAP.SelectedIndex = 0;

            // New centrale: labels come from the counters. If GetIndex("Lecteurs") returns 7, the
            // doors become "<strPorte> 7" and "<strPorte> 8", and txtPorte3 copies door 1 for
            // head-to-tail mode.
            if (IdCentrale == 0)
            {
                txtLibelle.Text = Langues.GetTraduction("strNouvelleCentrale") + " " + Parametres.GetIndex("Centrales");
                int index = Parametres.GetIndex("Lecteurs");
                txtPorte1.Text = Langues.GetTraduction("strPorte") + " " + index;
                txtPorte2.Text = Langues.GetTraduction("strPorte") + " " + (index + 1);
                txtPorte3.Text = txtPorte1.Text;
            }
            else
            {
                // The connection is closed in the finally block whether loading succeeds or
                // throws.
                mdlDatabase bUtil = new mdlDatabase();
                try
                {
                    // Only the first row is read. If no row matches, the controls keep their
                    // designer defaults and the door query still runs.
                    bUtil.Requete("SELECT * FROM Centrales WHERE IdCentrale = " + IdCentrale);
                    if (bUtil.Read())
                    {
                        // Configuration générale
                        txtLibelle.Text = bUtil.GetString("Libelle");
                        txtAdresseIP.Text = bUtil.GetString("AdresseIP");
                        txtPort.Text = bUtil.GetInt("PortIP").ToString();
                        txtHost.Text = bUtil.GetString("DNS");
                        // DNS mode is chosen when a host is stored. Otherwise rdAdresseIP stays
                        // checked from the designer.
                        rdDNS.Checked = (txtHost.Text != "");
                        chkHorsConnexion.Checked = bUtil.GetBool("HorsConnexion");
                        // Antipassback
                        chkAPB.Checked = bUtil.GetBool("APB");
                        if (chkAPB.Checked)
                        {
                            // ATB = 0 means no timed blocking. A positive value sets the slider,
                            // whose minimum is 1, and checks chkATB.
                            int atb = bUtil.GetInt("ATB");
                            if (atb > 0)
                            {
                                sldATB.Value = atb;
                                chkATB.Checked = true;
                            }
                        }
                        // Autorisation par carte
                        int check = bUtil.GetInt("EntreeAP");
                        // Stored code 0 means disabled, and n means combo item n-1. For example, 2
                        // selects the second entry, the inverse of the save formula.
                        if (check > 0)
                        {
                            chkAP.Checked = true;
                            cboTypeAP.SelectedIndex = check-1;
                        }
                        // Touche "EXIT" autorisation par carte
                        check = bUtil.GetInt("EntreeTA");
                        if (check > 0)
                        {
                            chkTA.Checked = true;
                            cboTypeTA.SelectedIndex = check-1;
                        }
                        // Mot de passe pour connexion serveur
                        txtMotDePasse.Text = bUtil.GetString("MotDePasse");
                        // The password box is considered enabled exactly when a non-empty password
                        // is stored.
                        chkMDP.Checked = (txtMotDePasse.Text != "");
                        // Gestion de l'heure d'été
                        chkHeureEte.Checked = bUtil.GetBool("HeureEte");
                        // Gestion de l'enrolleur
                        rdModeTeteBeche.Checked = bUtil.GetBool("LecteurTeteBeche");
                    }
                    // Ajout des portes
                    bUtil.Requete("SELECT Libelle,PositionCentrale FROM Portes WHERE IdCentrale = " + IdCentrale + " ORDER BY PositionCentrale");
                    // Only positions 1 and 2 are used and any other position is ignored. Door 1 is
                    // also copied to txtPorte3, the head-to-tail field.
                    while (bUtil.Read())
                    {
                        switch (bUtil.GetInt("PositionCentrale"))
                        {
                            case 1:
                                txtPorte1.Text = bUtil.GetString("Libelle");
                                txtPorte3.Text = txtPorte1.Text;
                                break;
                            case 2:
                                txtPorte2.Text = bUtil.GetString("Libelle");
                                break;
                        }
                    }
                }
                catch (Exception E)
                {
                    // Load errors only go to the console, so the form opens with whatever had been
                    // filled before the failure.
                    Console.WriteLine(E.ToString());
                }
                finally
                {
                    bUtil.Close();
                }
            }
        }

        /// <summary>
        /// Enregistre la centrale
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // VerifieSaisie has already focused the faulty field. Nothing is written while it
            // fails.
            if (!VerifieSaisie())
            {
                MessageBox.Show(Langues.GetTraduction("strErreurSaisie"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
                    
            mdlDatabase bUtil = new mdlDatabase();
            try
            {
                if (IdCentrale == 0)
                {
                    // First OK on a new centrale: the form shows the mode tab and returns.
                    // Selecting it raises Selected, which sets the flag, so the next click saves.
                    if (!TabPageModeAffichee)
                    {
                        tabControl1.SelectedIndex = 1;
                        return;
                    }
                    // IP address and port are stored only in IP mode, and the host only in DNS
                    // mode. ATB needs both APB and ATB checked. If RequeteBase returns false, the
                    // method stops and the form stays open.
                    if (!bUtil.RequeteBase("INSERT INTO Centrales (Libelle," +
                                                                  "AdresseIP," +
                                                                  "PortIP," +
                                                                  "DNS," +
                                                                  "HorsConnexion," +
                                                                  "APB," +
                                                                  "ATB," +
                                                                  "EntreeAP," +
                                                                  "EntreeTA," +
                                                                  "MotDePasse," +
                                                                  "HeureEte," +
                                                                  "LecteurTeteBeche) " +
                                            "VALUES ('" + Echappe(txtLibelle.Text) + "'," +
                                                   "'" + Echappe(rdAdresseIP.Checked ? txtAdresseIP.Text : "") + "'," +
                                                    txtPort.Text + "" +
                                                   ",'" + Echappe(rdDNS.Checked ? txtHost.Text : "") + "'" +
                                                   "," + (chkHorsConnexion.Checked ? 1 : 0) +
                                                   "," + (chkAPB.Checked ? 1 : 0) +
                                                   "," + ((chkAPB.Checked) ? (chkATB.Checked ? sldATB.Value : 0) : 0) +
                                                   "," + (chkAP.Checked ? cboTypeAP.SelectedIndex+1 : 0) +
                                                   "," + (chkTA.Checked ? cboTypeTA.SelectedIndex + 1 : 0) +
                                                   ",'" + Echappe(chkMDP.Checked ? txtMotDePasse.Text : "") + "'" +
                                                   "," + (chkHeureEte.Checked ? 1 : 0) +
                                                   "," + (rdModeTeteBeche.Checked ? 1 : 0) +
                            ")"))
                        return;

                    // Every later insert, node tag and node name uses this identifier returned by
                    // bUtil.GetIndex.
                    IdCentrale = bUtil.GetIndex("Centrales", "IdCentrale");

                    // Modification des propriétés du noeud
                    Node.Tag = IdCentrale;
                    // The node gets image 2 in both its normal and selected states.
                    Node.ImageIndex = 2;
                    Node.SelectedImageIndex = 2;
                    Node.Name = "Centrale" + Node.Tag;
                    
                    // Ajout du noeud lecteurs
                    TreeNode Node1Lecteurs;
                    // Base number for reader labels. With 7, the readers become "<strLecteur> 7"
                    // and "<strLecteur> 8".
                    int index = Parametres.GetIndex("Lecteurs");
                    Node1Lecteurs = new TreeNode(Langues.GetTraduction("strLecteurs"), 3, 3);
                    Node1Lecteurs.Name = "LecteursCentrale";
                    // The container node holds Tag 0 rather than a row identifier.
                    Node1Lecteurs.Tag = 0;

                    Node.Nodes.Add(Node1Lecteurs);

                    // Ajout des sous-noeuds lecteurs
                    for (int i = 0; i < NbLecteurs; i++)
                    {
                        // Positions run 1 to NbLecteurs, and each reader starts with the state
                        // Normal and APB Neutre.
                        Lecteur l = new Lecteur(0, IdCentrale, Langues.GetTraduction("strLecteur") + " " + (index + i), i + 1, 0, true, Lecteur.Etat.Normal, APB.Neutre);
                        // LecteurMemeComportement is 1 for every reader in head-to-tail mode.
                        // Otherwise each reader stores its own position, 1 or 2.
                        bUtil.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) " +
                                                        "VALUES ('" + Echappe(l.Libelle) + "'," + IdCentrale + "," + l.Position + "," + (rdModeTeteBeche.Checked ? 1 : l.Position) + ")");
                        // The reader's Index comes from the inserted Lecteurs row and then becomes
                        // the tree node's Tag.
                        l.Index = bUtil.GetIndex("Lecteurs", "IdLecteur");
                        Lecteurs.Add(l);

                        // One door is written per reader at the same position. In head-to-tail
                        // mode, door 1 takes the txtPorte3 label and door 2 is stored as inactive.
                        bUtil.RequeteBase("INSERT INTO Portes (Libelle,IdCentrale,PositionCentrale,Active) VALUES ('" + Echappe(GetLibellePorte(l.Position)) + "'," + IdCentrale + "," + l.Position + "," + IsPorteActive(l.Position) + ")");
                        
                        TreeNode Node2Lecteurs = new TreeNode(l.Libelle, 3, 3);
                        Node2Lecteurs.Tag = l.Index;
                        Node2Lecteurs.Name = "Lecteur" + Node2Lecteurs.Tag;

                        Node1Lecteurs.Nodes.Add(Node2Lecteurs);
                    }

                    // Ajout du noeud modules portes
                    TreeNode node3 = new TreeNode(Langues.GetTraduction("strModulesPortes"), 2, 2);
                    // The modules node starts empty. Only the reader branch gets children here.
                    node3.Name = "ModulesPortes";
                    Node.Nodes.Add(node3);

                    // Ajout du noeud automatismes
                    Node.Nodes.Add(Langues.GetTraduction("strAutomatismes")).Name = "Automatismes";

                    // Ajout du noeud Compteurs
                    TreeNode Node1Compteurs = new TreeNode(Langues.GetTraduction("strCompteurs"), 5, 5);
                    Node1Compteurs.Name = "Compteurs";
                    Node.Nodes.Add(Node1Compteurs);


                    // Modification des index
                    Parametres.IncIndex("Centrales");
                    Parametres.IncIndex("Lecteurs", NbLecteurs);

                    // Ajout au parent
                    ParentNode.Nodes.Add(Node);
                    Node.ExpandAll();
                    Node.EnsureVisible();

                    // Ajout dans le serveur
                    srvCommunication.AjoutCentrale(IdCentrale, txtLibelle.Text, rdAdresseIP.Checked ? txtAdresseIP.Text : "", rdAdresseIP.Checked ? Int32.Parse(txtPort.Text) : 0, rdDNS.Checked ? txtHost.Text : "", chkHorsConnexion.Checked, chkMDP.Checked ? txtMotDePasse.Text : "");
                }
                else
                {
                    // Same field rules as the insert. If the update fails, the method returns
                    // before touching doors, readers or the server.
                    if (!bUtil.RequeteBase("UPDATE Centrales SET Libelle = '" + Echappe(txtLibelle.Text) + "'" +
                                                            ", AdresseIP = '" + Echappe(rdAdresseIP.Checked ? txtAdresseIP.Text : "") + "'" +
                                                            ", PortIP = " + txtPort.Text + "" +
                                                            ", DNS = '" + Echappe(rdDNS.Checked ? txtHost.Text : "") + "'" +
                                                            ", HorsConnexion = " + (chkHorsConnexion.Checked ? 1 : 0) +
                                                            ", APB = " + (chkAPB.Checked ? 1 : 0) +
                                                            ", ATB = " + ((chkAPB.Checked) ? (chkATB.Checked ? sldATB.Value : 0) : 0) +
                                                            ", EntreeAP = " + (chkAP.Checked ? (cboTypeAP.SelectedIndex+1) : 0) +
                                                            ", EntreeTA = " + (chkTA.Checked ? (cboTypeTA.SelectedIndex + 1) : 0) +
                                                            ", MotDePasse = '" + Echappe(chkMDP.Checked ? txtMotDePasse.Text : "") + "'" +
                                                            ", HeureEte = " + (chkHeureEte.Checked ? 1 : 0) +
                                                            ", LecteurTeteBeche = " + (rdModeTeteBeche.Checked ? 1 : 0) +                                                            
                                              " WHERE IdCentrale = " + IdCentrale))
                        return;

                    // Mise à jour des portes
                    for (int i = 1; i <= NbLecteurs; i++)
                        bUtil.RequeteBase("UPDATE Portes SET Libelle = '" + Echappe(GetLibellePorte(i)) + "'" +
                                                             ", Active = " + IsPorteActive(i) +
                                          " WHERE IdCentrale = " + IdCentrale + " AND PositionCentrale = " + i);

                    // Mise à jour de l'autre lecteurs
                    bUtil.RequeteBase("UPDATE Lecteurs SET LecteurMemeComportement = " + (rdModeTeteBeche.Checked ? 1 : 2) + "" +
                                     " WHERE PositionCentrale = 2 AND IdCentrale = " + IdCentrale);

                    // Mise à jour de la connexion
                    srvCommunication.MajCentrale(IdCentrale, txtLibelle.Text, rdAdresseIP.Checked ? txtAdresseIP.Text : "", rdAdresseIP.Checked ? Int32.Parse(txtPort.Text) : 0, rdDNS.Checked ? txtHost.Text : "", chkHorsConnexion.Checked, chkMDP.Checked ? txtMotDePasse.Text : "");
                }
                // Runs on both paths, and the form closes only after every step above has
                // succeeded.
                Node.Text = txtLibelle.Text;
                Close();
            }
            catch (Exception E)
            {
                // Any exception shows its message and leaves the form open, so the user can retry
                // or cancel.
                Console.WriteLine(E.ToString());
                MessageBox.Show(E.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bUtil.Close();
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        /// <param name="valeur">Valeur saisie</param>
        /// <returns>Valeur utilisable entre apostrophes</returns>
        private static string Echappe(string valeur)
        {
            // Null gives "". For example, "l'entrée" becomes "l''entrée", so it can sit between
            // single quotes in SQL.
            return valeur == null ? "" : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Retourne le libellé de la porte suivant sa position
        /// </summary>
        /// <param name="position">Position sur la centrale</param>
        /// <returns>Libellé de la porte</returns>
        private string GetLibellePorte(int position)
        {
            // Position 1 uses txtPorte1 in normal mode and txtPorte3 in head-to-tail mode.
            // Position 2 always uses txtPorte2, and any other position gives "".
            switch (position)
            {
                case 1:
                    return rdModeNormal.Checked ? txtPorte1.Text : txtPorte3.Text;
                case 2:
                    return txtPorte2.Text;
            }
            return "";
        }

        /// <summary>
        /// Retourne l'état d'activation de la porte
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private string IsPorteActive(int position)
        {
            // Returns text because the result is concatenated into SQL. Door 1 is always active,
            // and door 2 only in normal mode.
            switch (position)
            {
                case 1:
                    return "1";
                case 2:
                    return rdModeNormal.Checked ? "1" : "0";
            }
            return "0";
        }

        /// <summary>
        /// Focus sur le formulaire
        /// </summary>
        private void frmCentrale_Activated(object sender, EventArgs e)
        {
            // Runs each time the form is activated, so focus goes back to the label after
            // returning from another window.
            txtLibelle.Focus();
        }

        /// <summary>
        /// Gestion du mode d'utilisation de la centrale
        /// </summary>
        private void rdModeNormal_CheckedChanged(object sender, EventArgs e)
        {
            // Normal mode: doors 1 and 2 are entered in panel1, and the head-to-tail panel is
            // disabled.
            panel1.Enabled = true;
            panel2.Enabled = false;
        }

        /// <summary>
        /// Gestion du mode d'utilisation de la centrale
        /// </summary>
        private void rdModeTeteBeche_CheckedChanged(object sender, EventArgs e)
        {
            // Head-to-tail mode: only the single door field in panel2 can be edited, and that
            // value becomes door 1's label.
            panel1.Enabled = false;
            panel2.Enabled = true;
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Any tab selection sets the flag, including a return to the first tab.
            TabPageModeAffichee = true;
        }

        private void rdAdresseIP_CheckedChanged(object sender, EventArgs e)
        {
            // The two radios share a container, so this handler covers both states. The detection
            // button is only offered in IP mode.
            txtHost.Visible = rdDNS.Checked;
            txtAdresseIP.Visible = rdAdresseIP.Checked;
            btnRechercher.Visible = rdAdresseIP.Checked;
        }
        
        private bool VerifieSaisie()
        {
            // SocketIP.Try returns a code. Codes 2, 3 and 4 focus the address, port or host field
            // and fail, and any other code passes.
            switch (SocketIP.Try(txtAdresseIP.Text, txtHost.Text, txtPort.Text, rdDNS.Checked))
            {
                case 2:
                    txtAdresseIP.SelectAll();
                    txtAdresseIP.Focus();
                    return false;
                case 3:
                    txtPort.SelectAll();
                    txtPort.Focus();
                    return false;
                case 4:
                    txtHost.Focus();
                    return false;
            }
            return true;
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            // Only an OK result copies the detected address and port. Cancelling leaves both
            // fields unchanged.
            FrmAutoDetection f = new FrmAutoDetection();
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtAdresseIP.Text = f.SelectedMatchPort.AdresseIP;
                txtPort.Text = f.SelectedMatchPort.PortIP.ToString();
            }
        }

		#endregion
	}
}
