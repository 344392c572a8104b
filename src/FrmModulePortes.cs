/*
 * Edits one door module of a centrale in a dialog: it creates a module when the tree node passed
 * in is null, and otherwise loads and updates the module whose id is in that node's Tag. The
 * constructor reads the ids and calls ChargementModule, which fills the controls either from the
 * Parametres counters or from the ModulesPortes and Portes tables. btnOK_Click checks the serial
 * number with VerifieSaisie and then writes the module; for a new one it also inserts four readers
 * and four doors and adds their tree nodes under ParentNode. GetIndexPremierLecteur,
 * GetLibellePorte, IsPorteActive and GetLecteurMemeComportement share PositionCentrale and the two
 * mode radio pairs, and turn them into slot positions, door labels, active flags and reader
 * grouping. After a successful save the centrales are refreshed through srvCommunication and the
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    public class FrmModulePortes : FormPerso
    {
        private System.ComponentModel.IContainer components;
        private Button btnAnnuler;
        private Button btnOK;
        private TabControl tabControl1;
        private TabPage tabPageParametres;
        private GroupBox groupBox2;
        private ComboBox cboTypeTA;
        private ComboBox cboTypeAP;
        private CheckBox chkTA;
        private CheckBox chkAP;
        private ucTextBox txtLibelle;
        private Label label1;
        private TabPage tabPageMode;
        private RadioButton rdModeNormal1;
        private Panel panel1;
        private ucTextBox txtPorte1;
        private Panel panel2;
        private ucTextBox txtPorte3;
        private Label label7;
        private RadioButton rdModeTeteBeche1;
        private Label label9;
        private ucTextBox txtPorte2;
        private Label label8;
        private Label label3;
        private NumericUpDown numSerie;
        private TabPage tabPage1;
        private Panel panel4;
        private ucTextBox txtPorte6;
        private Label label4;
        private RadioButton rdModeTeteBeche2;
        private Panel panel3;
        private Label label5;
        private ucTextBox txtPorte5;
        private Label label6;
        private ucTextBox txtPorte4;
        private RadioButton rdModeNormal2;
        private GroupBox groupBox1;
        private ComboBox cboAutoriserIdentifiants;
        private CheckBox chkAutoriserBP;
        /// <summary>
        /// Number of readers and doors created for a module and looped over when saving. The slot
        /// helpers below only map slots 0 to 3.
        /// </summary>
        private int NbLecteurs = 4;
        /// <summary>
        /// Zero means creation mode. After the INSERT in btnOK_Click it holds the new module's id.
        /// </summary>
        private int IdModulePortes = 0;
        private int IdCentrale = 0;
        /// <summary>
        /// Module position on the centrale, either read from the record or assigned just before the
        /// INSERT. GetIndexPremierLecteur derives every reader and door position from it, so it has
        /// to be set before any slot query runs.
        /// </summary>
        private int PositionCentrale = 0;
        /// <summary>
        /// Set by any tab selection, not only the mode tab. It gates the first save of a new
        /// module.
        /// </summary>
        private bool TabPageModeAffichee = false;
        private TreeNode Node = null;
        private TreeNode ParentNode  = null;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModulePortes));
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageParametres = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboAutoriserIdentifiants = new System.Windows.Forms.ComboBox();
            this.chkAutoriserBP = new System.Windows.Forms.CheckBox();
            this.numSerie = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboTypeTA = new System.Windows.Forms.ComboBox();
            this.cboTypeAP = new System.Windows.Forms.ComboBox();
            this.chkTA = new System.Windows.Forms.CheckBox();
            this.chkAP = new System.Windows.Forms.CheckBox();
            this.txtLibelle = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageMode = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtPorte3 = new Visor.ucTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rdModeTeteBeche1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPorte2 = new Visor.ucTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPorte1 = new Visor.ucTextBox();
            this.rdModeNormal1 = new System.Windows.Forms.RadioButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtPorte6 = new Visor.ucTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdModeTeteBeche2 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPorte5 = new Visor.ucTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPorte4 = new Visor.ucTextBox();
            this.rdModeNormal2 = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.tabPageParametres.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerie)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabPageMode.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAnnuler
            // 
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageParametres);
            this.tabControl1.Controls.Add(this.tabPageMode);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPageParametres
            // 
            resources.ApplyResources(this.tabPageParametres, "tabPageParametres");
            this.tabPageParametres.Controls.Add(this.groupBox1);
            this.tabPageParametres.Controls.Add(this.numSerie);
            this.tabPageParametres.Controls.Add(this.label3);
            this.tabPageParametres.Controls.Add(this.groupBox2);
            this.tabPageParametres.Controls.Add(this.txtLibelle);
            this.tabPageParametres.Controls.Add(this.label1);
            this.tabPageParametres.Name = "tabPageParametres";
            this.tabPageParametres.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cboAutoriserIdentifiants);
            this.groupBox1.Controls.Add(this.chkAutoriserBP);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cboAutoriserIdentifiants
            // 
            resources.ApplyResources(this.cboAutoriserIdentifiants, "cboAutoriserIdentifiants");
            this.cboAutoriserIdentifiants.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAutoriserIdentifiants.FormattingEnabled = true;
            this.cboAutoriserIdentifiants.Items.AddRange(new object[] {
            resources.GetString("cboAutoriserIdentifiants.Items"),
            resources.GetString("cboAutoriserIdentifiants.Items1"),
            resources.GetString("cboAutoriserIdentifiants.Items2"),
            resources.GetString("cboAutoriserIdentifiants.Items3")});
            this.cboAutoriserIdentifiants.Name = "cboAutoriserIdentifiants";
            // 
            // chkAutoriserBP
            // 
            resources.ApplyResources(this.chkAutoriserBP, "chkAutoriserBP");
            this.chkAutoriserBP.Checked = true;
            this.chkAutoriserBP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoriserBP.Name = "chkAutoriserBP";
            this.chkAutoriserBP.UseVisualStyleBackColor = true;
            // 
            // numSerie
            // 
            resources.ApplyResources(this.numSerie, "numSerie");
            this.numSerie.Maximum = new decimal(new int[] {
            65535, 
            0, 
            0, 
            0});
            this.numSerie.Minimum = new decimal(new int[] {
            1, 
            0, 
            0, 
            0});
            this.numSerie.Name = "numSerie";
            this.numSerie.Value = new decimal(new int[] {
            1, 
            0, 
            0, 
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.cboTypeTA);
            this.groupBox2.Controls.Add(this.cboTypeAP);
            this.groupBox2.Controls.Add(this.chkTA);
            this.groupBox2.Controls.Add(this.chkAP);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cboTypeTA
            // 
            resources.ApplyResources(this.cboTypeTA, "cboTypeTA");
            this.cboTypeTA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeTA.FormattingEnabled = true;
            this.cboTypeTA.Items.AddRange(new object[] {
            resources.GetString("cboTypeTA.Items"),
            resources.GetString("cboTypeTA.Items1")});
            this.cboTypeTA.Name = "cboTypeTA";
            // 
            // cboTypeAP
            // 
            resources.ApplyResources(this.cboTypeAP, "cboTypeAP");
            this.cboTypeAP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeAP.FormattingEnabled = true;
            this.cboTypeAP.Items.AddRange(new object[] {
            resources.GetString("cboTypeAP.Items"),
            resources.GetString("cboTypeAP.Items1")});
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
            resources.ApplyResources(this.tabPageMode, "tabPageMode");
            this.tabPageMode.Controls.Add(this.panel2);
            this.tabPageMode.Controls.Add(this.rdModeTeteBeche1);
            this.tabPageMode.Controls.Add(this.panel1);
            this.tabPageMode.Controls.Add(this.rdModeNormal1);
            this.tabPageMode.Name = "tabPageMode";
            this.tabPageMode.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = global::Visor.Properties.Resources.ImageTeteBeche;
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
            // rdModeTeteBeche1
            // 
            resources.ApplyResources(this.rdModeTeteBeche1, "rdModeTeteBeche1");
            this.rdModeTeteBeche1.Name = "rdModeTeteBeche1";
            this.rdModeTeteBeche1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = global::Visor.Properties.Resources.ImageNonTeteBeche;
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
            // rdModeNormal1
            // 
            resources.ApplyResources(this.rdModeNormal1, "rdModeNormal1");
            this.rdModeNormal1.Checked = true;
            this.rdModeNormal1.Name = "rdModeNormal1";
            this.rdModeNormal1.TabStop = true;
            this.rdModeNormal1.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Controls.Add(this.rdModeTeteBeche2);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.rdModeNormal2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackgroundImage = global::Visor.Properties.Resources.ImageTeteBeche;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.txtPorte6);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Name = "panel4";
            // 
            // txtPorte6
            // 
            resources.ApplyResources(this.txtPorte6, "txtPorte6");
            this.txtPorte6.Name = "txtPorte6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rdModeTeteBeche2
            // 
            resources.ApplyResources(this.rdModeTeteBeche2, "rdModeTeteBeche2");
            this.rdModeTeteBeche2.Name = "rdModeTeteBeche2";
            this.rdModeTeteBeche2.UseVisualStyleBackColor = true;
            this.rdModeTeteBeche2.CheckedChanged += new System.EventHandler(this.rdModeTeteBeche2_CheckedChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = global::Visor.Properties.Resources.ImageNonTeteBeche;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.txtPorte5);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.txtPorte4);
            this.panel3.Name = "panel3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtPorte5
            // 
            resources.ApplyResources(this.txtPorte5, "txtPorte5");
            this.txtPorte5.Name = "txtPorte5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtPorte4
            // 
            resources.ApplyResources(this.txtPorte4, "txtPorte4");
            this.txtPorte4.Name = "txtPorte4";
            // 
            // rdModeNormal2
            // 
            resources.ApplyResources(this.rdModeNormal2, "rdModeNormal2");
            this.rdModeNormal2.Checked = true;
            this.rdModeNormal2.Name = "rdModeNormal2";
            this.rdModeNormal2.TabStop = true;
            this.rdModeNormal2.UseVisualStyleBackColor = true;
            this.rdModeNormal2.CheckedChanged += new System.EventHandler(this.rdModeNormal2_CheckedChanged);
            // 
            // FrmModulePortes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.CancelButton = this.btnAnnuler;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModulePortes";
            this.tabControl1.ResumeLayout(false);
            this.tabPageParametres.ResumeLayout(false);
            this.tabPageParametres.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSerie)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageMode.ResumeLayout(false);
            this.tabPageMode.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public FrmModulePortes(TreeNode node, TreeNode parentNode)
        {
            Node = node;
            ParentNode = parentNode;

            // A null node selects creation mode. Otherwise the Tag must hold the module id as a
            // boxed int, or the cast throws. The centrale id comes from the Tag of parentNode's
            // own parent, so parentNode must have a parent.
            IdModulePortes = (node == null ? 0 : (int)node.Tag);
            IdCentrale = (int)parentNode.Parent.Tag;
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into the controls that call
            // creates.
            ChargementModule();
            // Suffixing the centrale id gives dialogs opened for different centrales distinct form
            // names.
            this.Name = "FrmModulePortes" + IdCentrale.ToString();

            // Without total control on FrmCentrale the OK button is hidden, so the user cannot
            // save from this dialog.
            btnOK.Visible = Droits.IsTotalControl("FrmCentrale");
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkkAP_CheckedChanged(object sender, EventArgs e)
        {
            cboTypeAP.Visible = chkAP.Checked;
        }

        private void chkTA_CheckedChanged(object sender, EventArgs e)
        {
            cboTypeTA.Visible = chkTA.Checked;
        }

        private void txtLibelle_TextChanged(object sender, EventArgs e)
        {
            this.Text = txtLibelle.Text;
        }

        private void ChargementModule()
        {
            // Defaults are set first so that every combo has a selection even when the record
            // leaves an input disabled.
            cboTypeTA.SelectedIndex = 0;
            cboTypeAP.SelectedIndex = 0;
            cboAutoriserIdentifiants.SelectedIndex = 1;

            if (IdModulePortes == 0)
            {
                // New module: labels are numbered from the global counters. For example, a
                // Lecteurs counter of 12 gives doors 12, 13, 14 and 15. txtPorte3 and txtPorte6
                // copy the first door of each pair because the TeteBeche panels show a single door
                // for the pair.
                txtLibelle.Text = Langues.GetTraduction("strModule") + " " + Parametres.GetIndex("Modules");

                int index = Parametres.GetIndex("Lecteurs");

                txtPorte1.Text = Langues.GetTraduction("strPorte") + " " + index;
                txtPorte2.Text = Langues.GetTraduction("strPorte") + " " + (index + 1);
                txtPorte3.Text = txtPorte1.Text;
                txtPorte4.Text = Langues.GetTraduction("strPorte") + " " + (index + 2);
                txtPorte5.Text = Langues.GetTraduction("strPorte") + " " + (index + 3);
                txtPorte6.Text = txtPorte4.Text;
            }
            else
            {
                mdlDatabase bd = new mdlDatabase();
                try
                {
                    bd.Requete("SELECT * FROM ModulesPortes WHERE IdModulePortes = " + IdModulePortes);
                    if (bd.Read() == true)
                    {
                        txtLibelle.Text = bd.GetString("Libelle");
                        numSerie.Value = bd.GetInt("NumeroSerie");

                        // The input type is stored as the combo index plus one, and 0 means
                        // unchecked. For example, a stored 2 checks the box and selects index 1.
                        // btnOK_Click writes the inverse.
                        int entree = bd.GetInt("EntreeAP");
                        if (entree>0)
                        {
                            chkAP.Checked = true;
                            cboTypeAP.SelectedIndex = entree - 1;
                        }

                        entree = bd.GetInt("EntreeTA");
                        if (entree > 0)
                        {
                            chkTA.Checked = true;
                            cboTypeTA.SelectedIndex = entree - 1;
                        }

                        // Only the TeteBeche radios are assigned. When the flag is false, the
                        // normal radio keeps the checked state it got in the designer.
                        rdModeTeteBeche1.Checked = bd.GetBool("LecteurTeteBeche1");
                        rdModeTeteBeche2.Checked = bd.GetBool("LecteurTeteBeche2");
                        // This has to be read here, before the Portes query below calls
                        // GetIndexPremierLecteur.
                        PositionCentrale = bd.GetInt("PositionCentrale");

                        chkAutoriserBP.Checked = bd.GetBool("AutoriserBP");
                        cboAutoriserIdentifiants.SelectedIndex = bd.GetInt("AutoriserIdentifiants");
                    }

                    // Worked example: PositionCentrale 2 gives a first reader of 7, so rows at
                    // positions 7 to 10 are read, and the switch maps each offset 0 to 3 to its
                    // text boxes.
                    bd.Requete("SELECT Libelle,PositionCentrale FROM Portes WHERE IdCentrale = " + IdCentrale + " AND PositionCentrale >= " + GetIndexPremierLecteur() + " AND PositionCentrale < " + (GetIndexPremierLecteur() + 4) + " ORDER BY PositionCentrale");
                    while (bd.Read() == true)
                    {
                        switch (bd.GetInt("PositionCentrale") - GetIndexPremierLecteur())
                        {
                            case 0:
                                // Slot 0 fills both the normal box and the TeteBeche box, so the
                                // saved label shows whichever mode is selected.
                                txtPorte1.Text = bd.GetString("Libelle");
                                txtPorte3.Text = txtPorte1.Text;
                                break;
                            case 1:
                                txtPorte2.Text = bd.GetString("Libelle");
                                break;
                            case 2:
                                txtPorte4.Text = bd.GetString("Libelle");
                                txtPorte6.Text = txtPorte4.Text;
                                break;
                            case 3:
                                txtPorte5.Text = bd.GetString("Libelle");
                                break;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Any load failure, including a stored value outside a combo's range, is
                    // reported and disables OK so that a partly loaded form cannot be saved.
                    Console.WriteLine(Ex.ToString());
                    MessageBox.Show(Ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
                finally
                {
                    bd.Close();
                }
            }
        }
        private int GetIndexPremierLecteur()
        {
            // Each module spans four consecutive positions. Position 1 gives 3 to 6, and position
            // 3 gives 11 to 14.
            return ((PositionCentrale - 1) * 4) + 3;
        }
        private static string EchapperSql(string valeur)
        {
            // Doubles each single quote so that text fits inside a quoted SQL literal. For
            // example, L'accès becomes L''accès, and null becomes an empty string. Numeric values
            // are concatenated without it.
            return (valeur == null ? "" : valeur.Replace("'", "''"));
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs before either path, so a duplicate serial blocks both insert and update.
            if (! VerifieSaisie())
            {
                MessageBox.Show(Langues.GetTraduction("strErreurSaisie"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            mdlDatabase bd = new mdlDatabase();
            try
            {
                if (IdModulePortes == 0)
                {
                    // On a new module, the first click only switches to the second tab and returns
                    // unless a tab has already been selected. The next click saves.
                    if (TabPageModeAffichee == false)
                    {
                        tabControl1.SelectedIndex = 1;
                        return;
                    }
                    // Assigned before the INSERT because the positions of the readers and doors
                    // inserted below are derived from it.
                    PositionCentrale = bd.GetNouvelIndex("SELECT PositionCentrale FROM ModulesPortes WHERE IdCentrale = " + IdCentrale, "PositionCentrale");

                    if (bd.RequeteBase("INSERT INTO ModulesPortes (Libelle,NumeroSerie,EntreeAP,EntreeTA,LecteurTeteBeche1,LecteurTeteBeche2,AutoriserBP,AutoriserIdentifiants,PositionCentrale,IdCentrale) VALUES ('"
                        + EchapperSql(txtLibelle.Text) + "'," + numSerie.Value + ","
                        + ((chkAP.Checked==true)?cboTypeAP.SelectedIndex+1:0).ToString() + ","
                        + ((chkTA.Checked == true)?cboTypeTA.SelectedIndex+1:0).ToString() + ","
                        + ((rdModeTeteBeche1.Checked == true) ? 1 : 0).ToString() + ","
                        + ((rdModeTeteBeche2.Checked == true) ? 1 : 0).ToString() + ","
                        + ((chkAutoriserBP.Checked == true) ? 1 : 0).ToString() + ","
                        + cboAutoriserIdentifiants.SelectedIndex + "," 
                        + PositionCentrale + "," + IdCentrale + ")"))
                    {
                        // The id read back becomes the node Tag and each reader's IdModule.
                        IdModulePortes = bd.GetIndex("ModulesPortes", "IdModulePortes");

                        Node = new TreeNode(txtLibelle.Text, (int)(enumIcones.iModule), (int)(enumIcones.iModule));
                        Node.Tag = IdModulePortes;
                        Node.Name = "ModulePortes" + Node.Tag;


                        int index = Parametres.GetIndex("Lecteurs");


                        // Slot i gets a reader and a door at GetIndexPremierLecteur() + i. For
                        // example, PositionCentrale 2 gives positions 7, 8, 9 and 10, and the
                        // readers are labelled from the Lecteurs counter upward.
                        for (int i = 0; i < NbLecteurs; i++)
                        {
                            Lecteur lecteur = new Lecteur(0, IdCentrale, Langues.GetTraduction("strLecteur") + " " + (index + i), GetIndexPremierLecteur() + i, IdModulePortes, true, Lecteur.Etat.Normal, APB.Neutre);
                            bd.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement,IdModule) VALUES ('" 
                                + EchapperSql(lecteur.Libelle) + "'," 
                                + IdCentrale + ","
                                + lecteur.Position + ","
                                + GetLecteurMemeComportement(i) + "," 
                                + lecteur.IdModule + ")");
                            // Read back right after this reader's own INSERT, so the tree node's
                            // Tag matches the new row.
                            lecteur.Index = bd.GetIndex("Lecteurs", "IdLecteur");
                            Lecteurs.Add(lecteur);

                            bd.RequeteBase("INSERT INTO Portes (Libelle,IdCentrale,PositionCentrale,Active) VALUES ('" 
                                + EchapperSql(GetLibellePorte(i)) + "'," 
                                + IdCentrale + "," 
                                + lecteur.Position + "," 
                                + IsPorteActive(i) + ")");

                            TreeNode nodeLecteur = new TreeNode(lecteur.Libelle, (int)(enumIcones.iLecteur), (int)(enumIcones.iLecteur));
                            nodeLecteur.Tag = lecteur.Index;
                            nodeLecteur.Name = "Lecteur" + nodeLecteur.Tag;
                            Node.Nodes.Add(nodeLecteur);
                        }
                        // The module node is attached only once all four reader children have been
                        // built.
                        ParentNode.Nodes.Add(Node);

                        Node.EnsureVisible();
                        Node.ExpandAll();

                        // The counters advance only after a successful insert, so the next new
                        // module's default labels continue the sequence. Lecteurs moves by
                        // NbLecteurs.
                        Parametres.IncIndex("Modules");
                        Parametres.IncIndex("Lecteurs", NbLecteurs);
                    }
                    else
                    {
                        // When the INSERT reports failure, the dialog stays open. The finally
                        // block still closes the connection.
                        return;
                    }
                }
                else
                {
                    if (bd.RequeteBase("UPDATE ModulesPortes SET Libelle = '" + EchapperSql(txtLibelle.Text) + "', NumeroSerie = " + numSerie.Value 
                        + ", EntreeAP = " + ((chkAP.Checked==true)?cboTypeAP.SelectedIndex+1:0) 
                        + ", EntreeTA = " + ((chkTA.Checked == true) ? cboTypeTA.SelectedIndex + 1 : 0) 
                        + ", LecteurTeteBeche1 = " + ((rdModeTeteBeche1.Checked == true) ? 1 : 0)
                        + ", LecteurTeteBeche2 = " + ((rdModeTeteBeche2.Checked == true) ? 1 : 0)
                        + ", AutoriserBP = " + ((chkAutoriserBP.Checked == true) ? 1 : 0)
                        + ",AutoriserIdentifiants = " + cboAutoriserIdentifiants.SelectedIndex
                        + " WHERE IdModulePortes = " + IdModulePortes))
                    {
                        for (int i = 0; i < NbLecteurs; i++)
                        {
                            // Existing doors are matched by centrale and position, not by id,
                            // using the same positions the insert path used.
                            bd.RequeteBase("UPDATE Portes SET Libelle = '" + EchapperSql(GetLibellePorte(i)) + "', Active = " + IsPorteActive(i) + " WHERE IdCentrale = " + IdCentrale + " AND PositionCentrale = " + (GetIndexPremierLecteur() + i));
                        }

                        // Only readers 1 and 3 are updated, because GetLecteurMemeComportement
                        // gives readers 0 and 2 fixed values that never change with the mode.
                        bd.RequeteBase("UPDATE Lecteurs SET LecteurMemeComportement = " + GetLecteurMemeComportement(1) + " WHERE PositionCentrale = " + (GetIndexPremierLecteur() + 1) + " AND IdCentrale = " + IdCentrale);
                        bd.RequeteBase("UPDATE Lecteurs SET LecteurMemeComportement = " + GetLecteurMemeComportement(3) + " WHERE PositionCentrale = " + (GetIndexPremierLecteur() + 3) + " AND IdCentrale = " + IdCentrale);

                    }
                    else
                    {
                        return;
                    }
                }

                // Reached by both the insert and update paths, so the tree label follows the
                // edited name.
                Node.Text = txtLibelle.Text;


            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.ToString());
                MessageBox.Show(Ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                bd.Close();
            }

            // Not reached after an exception in the block above or after the early returns.
            srvCommunication.MajCentrales();
            this.Close();
        }

        /// <summary>
        /// Returns the 1-based slot of the reader whose behaviour this reader shares. With
        /// TeteBeche1 checked, reader 1 returns 1 and is grouped with reader 0; with it unchecked,
        /// it returns 2, its own slot. Unknown slots return 0.
        /// </summary>
        private int GetLecteurMemeComportement(int index)
        {
            switch (index)
            {
                case 0:
                    return 1;
                case 1:
                    return (rdModeTeteBeche1.Checked == false ? 2 : 1);
                case 2:
                    return 3;
                case 3:
                    return (rdModeTeteBeche2.Checked == false ? 4 : 3);
                default:
                    return 0;
            }
        }
        private string GetLibellePorte(int position)
        {
            // In TeteBeche mode the pair's label comes from the single box on the TeteBeche panel
            // (txtPorte3 or txtPorte6) instead of the normal panel. Slots outside 0 to 3 give an
            // empty label.
            switch (position)
            {
                case 0:
                    return (rdModeTeteBeche1.Checked == false ? txtPorte1.Text : txtPorte3.Text);
                case 1:
                    return txtPorte2.Text;
                case 2:
                    return (rdModeTeteBeche2.Checked == false ? txtPorte4.Text : txtPorte6.Text);
                case 3:
                    return txtPorte5.Text;
            }
            return "";
        }
        private string IsPorteActive(int position)
        {
            // Returned as a string because it is concatenated straight into SQL. In TeteBeche mode
            // the second door of the pair is inactive. For example, with TeteBeche2 checked, slot
            // 2 gives "1" and slot 3 gives "0".
            switch (position)
            {
                case 0:
                    return "1";
                case 1:
                    return (rdModeTeteBeche1.Checked == false ? "1" : "0");
                case 2:
                    return "1";
                case 3:
                    return (rdModeTeteBeche2.Checked == false ? "1" : "0");
            }
            return "0";
        }
        private void FrmModulePorte_Activated(object sender, EventArgs e)
        {
            txtLibelle.Focus();
        }

        private void rdModeNormal1_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the panel that matches the selected mode. These handlers set both panels
            // without reading the sender's Checked state.
            panel1.Enabled = true;
            panel2.Enabled = false;
        }

        private void rdModeTeteBeche1_CheckedChanged(object sender, EventArgs e)
        {
            panel1.Enabled = false;
            panel2.Enabled = true;
        }

        private void rdModeNormal2_CheckedChanged(object sender, EventArgs e)
        {
            panel3.Enabled = true;
            panel4.Enabled = false;
        }

        private void rdModeTeteBeche2_CheckedChanged(object sender, EventArgs e)
        {
            panel3.Enabled = false;
            panel4.Enabled = true;
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            TabPageModeAffichee = true;
        }

        private bool VerifieSaisie()
        {
            mdlDatabase bd= new mdlDatabase();
            try
            {
                // Looks for another module on the same centrale with the same serial. Excluding
                // IdModulePortes lets an existing module keep its own serial. For example, serial
                // 5 is rejected only when a different module on the centrale already uses 5.
                bd.Requete("SELECT IdModulePortes FROM ModulesPortes WHERE IdCentrale = " + IdCentrale + " AND IdModulePortes <> " + IdModulePortes + " AND NumeroSerie = " + numSerie.Value);
                return (! bd.Read());
            }
            catch
            {
                // Any query failure counts as invalid input, so the save is refused with the
                // generic input error.
                return false;
            }
            finally
            {
                bd.Close();
            }
        }
    }
}
