/*
 * Preferences dialog with three tabs: startup and display flags, mail settings with a contact
 * list, and a list of at most ten extra fields. The constructor builds the controls, and
 * ChargementPreferences then copies Preferences and Parametres into them. OK validates the
 * addresses through VerifieContacts before writing everything back and handing the field grid to
 * Preferences.Sauvegarde. Each field row holds an index (0 for a row added in this dialog), a
 * label and a delete flag. Deleting a stored field hides its row and sets the flag instead of
 * removing it, so the row still reaches Sauvegarde.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Visor
{
	public class FrmPreferences : ucForm
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPageEmail;
        private TabPage tabPageConfiguration;
        private NumericUpDown numPortSmtp;
        private Label label2;
        private ucTextBox txtSmtp;
        private Label label1;
        private Panel panelAuthentification;
        private ucTextBox txtLogin;
        private Label label3;
        private CheckBox chkAuthentification;
        private ucTextBox txtMotDePasse;
        private Label label4;
        private GroupBox groupBox1;
        private ucTextBox txtContact;
        private ucDataGridView lstContacts;
        private Button btnSupprimer;
        private Button btnAjouter;
        private Button btnOK;
        private Button btnAnnuler;
        private DataGridViewTextBoxColumn Contact;
        private ucTextBox txtExpediteur;
        private Label label5;
        private TabPage tabChampsComplementaires;
        private Label label6;
        private Button btnSupprimerChamp;
        private Button btnAjouterChamp;
        private ucTextBox txtChamp;
        private ucDataGridView lstChamps;
        private CheckBox chkTelecommandeSession;
        private CheckBox chkTelecommande;
        private CheckBox chkBarreMenu;
        private CheckBox chkRaccourcis;
        private CheckBox chkLangue;
        private DataGridViewTextBoxColumn IdChamp;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn SuppressionChamp;
        private CheckBox chkListeEvts;
        /// <summary>
        /// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreferences));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.chkListeEvts = new System.Windows.Forms.CheckBox();
            this.chkLangue = new System.Windows.Forms.CheckBox();
            this.chkBarreMenu = new System.Windows.Forms.CheckBox();
            this.chkRaccourcis = new System.Windows.Forms.CheckBox();
            this.chkTelecommandeSession = new System.Windows.Forms.CheckBox();
            this.chkTelecommande = new System.Windows.Forms.CheckBox();
            this.tabPageEmail = new System.Windows.Forms.TabPage();
            this.txtExpediteur = new Visor.ucTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSupprimer = new System.Windows.Forms.Button();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.txtContact = new Visor.ucTextBox();
            this.lstContacts = new Visor.ucDataGridView();
            this.Contact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelAuthentification = new System.Windows.Forms.Panel();
            this.txtMotDePasse = new Visor.ucTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLogin = new Visor.ucTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAuthentification = new System.Windows.Forms.CheckBox();
            this.numPortSmtp = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSmtp = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabChampsComplementaires = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSupprimerChamp = new System.Windows.Forms.Button();
            this.btnAjouterChamp = new System.Windows.Forms.Button();
            this.txtChamp = new Visor.ucTextBox();
            this.lstChamps = new Visor.ucDataGridView();
            this.IdChamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuppressionChamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageConfiguration.SuspendLayout();
            this.tabPageEmail.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstContacts)).BeginInit();
            this.panelAuthentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortSmtp)).BeginInit();
            this.tabChampsComplementaires.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstChamps)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageConfiguration);
            this.tabControl1.Controls.Add(this.tabPageEmail);
            this.tabControl1.Controls.Add(this.tabChampsComplementaires);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageConfiguration
            // 
            this.tabPageConfiguration.Controls.Add(this.chkListeEvts);
            this.tabPageConfiguration.Controls.Add(this.chkLangue);
            this.tabPageConfiguration.Controls.Add(this.chkBarreMenu);
            this.tabPageConfiguration.Controls.Add(this.chkRaccourcis);
            this.tabPageConfiguration.Controls.Add(this.chkTelecommandeSession);
            this.tabPageConfiguration.Controls.Add(this.chkTelecommande);
            resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // chkListeEvts
            // 
            resources.ApplyResources(this.chkListeEvts, "chkListeEvts");
            this.chkListeEvts.Name = "chkListeEvts";
            this.chkListeEvts.UseVisualStyleBackColor = true;
            // 
            // chkLangue
            // 
            resources.ApplyResources(this.chkLangue, "chkLangue");
            this.chkLangue.Name = "chkLangue";
            this.chkLangue.UseVisualStyleBackColor = true;
            // 
            // chkBarreMenu
            // 
            resources.ApplyResources(this.chkBarreMenu, "chkBarreMenu");
            this.chkBarreMenu.Name = "chkBarreMenu";
            this.chkBarreMenu.UseVisualStyleBackColor = true;
            // 
            // chkRaccourcis
            // 
            resources.ApplyResources(this.chkRaccourcis, "chkRaccourcis");
            this.chkRaccourcis.Name = "chkRaccourcis";
            this.chkRaccourcis.UseVisualStyleBackColor = true;
            // 
            // chkTelecommandeSession
            // 
            resources.ApplyResources(this.chkTelecommandeSession, "chkTelecommandeSession");
            this.chkTelecommandeSession.Name = "chkTelecommandeSession";
            this.chkTelecommandeSession.UseVisualStyleBackColor = true;
            // 
            // chkTelecommande
            // 
            resources.ApplyResources(this.chkTelecommande, "chkTelecommande");
            this.chkTelecommande.Name = "chkTelecommande";
            this.chkTelecommande.UseVisualStyleBackColor = true;
            // 
            // tabPageEmail
            // 
            this.tabPageEmail.Controls.Add(this.txtExpediteur);
            this.tabPageEmail.Controls.Add(this.label5);
            this.tabPageEmail.Controls.Add(this.groupBox1);
            this.tabPageEmail.Controls.Add(this.panelAuthentification);
            this.tabPageEmail.Controls.Add(this.chkAuthentification);
            this.tabPageEmail.Controls.Add(this.numPortSmtp);
            this.tabPageEmail.Controls.Add(this.label2);
            this.tabPageEmail.Controls.Add(this.txtSmtp);
            this.tabPageEmail.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPageEmail, "tabPageEmail");
            this.tabPageEmail.Name = "tabPageEmail";
            this.tabPageEmail.UseVisualStyleBackColor = true;
            // 
            // txtExpediteur
            // 
            resources.ApplyResources(this.txtExpediteur, "txtExpediteur");
            this.txtExpediteur.Name = "txtExpediteur";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSupprimer);
            this.groupBox1.Controls.Add(this.btnAjouter);
            this.groupBox1.Controls.Add(this.txtContact);
            this.groupBox1.Controls.Add(this.lstContacts);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSupprimer
            // 
            resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnAjouter
            // 
            resources.ApplyResources(this.btnAjouter, "btnAjouter");
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.UseVisualStyleBackColor = true;
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // txtContact
            // 
            resources.ApplyResources(this.txtContact, "txtContact");
            this.txtContact.Name = "txtContact";
            this.txtContact.TextChanged += new System.EventHandler(this.txtContact_TextChanged);
            // 
            // lstContacts
            // 
            this.lstContacts.AllowUserToAddRows = false;
            this.lstContacts.AllowUserToDeleteRows = false;
            this.lstContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Contact});
            resources.ApplyResources(this.lstContacts, "lstContacts");
            this.lstContacts.MultiSelect = false;
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.SelectionChanged += new System.EventHandler(this.lstContacts_SelectionChanged);
            // 
            // Contact
            // 
            resources.ApplyResources(this.Contact, "Contact");
            this.Contact.Name = "Contact";
            // 
            // panelAuthentification
            // 
            this.panelAuthentification.Controls.Add(this.txtMotDePasse);
            this.panelAuthentification.Controls.Add(this.label4);
            this.panelAuthentification.Controls.Add(this.txtLogin);
            this.panelAuthentification.Controls.Add(this.label3);
            resources.ApplyResources(this.panelAuthentification, "panelAuthentification");
            this.panelAuthentification.Name = "panelAuthentification";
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
            // txtLogin
            // 
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkAuthentification
            // 
            resources.ApplyResources(this.chkAuthentification, "chkAuthentification");
            this.chkAuthentification.Name = "chkAuthentification";
            this.chkAuthentification.UseVisualStyleBackColor = true;
            this.chkAuthentification.CheckedChanged += new System.EventHandler(this.chkAuthentification_CheckedChanged);
            // 
            // numPortSmtp
            // 
            resources.ApplyResources(this.numPortSmtp, "numPortSmtp");
            this.numPortSmtp.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPortSmtp.Name = "numPortSmtp";
            this.numPortSmtp.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtSmtp
            // 
            resources.ApplyResources(this.txtSmtp, "txtSmtp");
            this.txtSmtp.Name = "txtSmtp";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabChampsComplementaires
            // 
            this.tabChampsComplementaires.Controls.Add(this.label6);
            this.tabChampsComplementaires.Controls.Add(this.btnSupprimerChamp);
            this.tabChampsComplementaires.Controls.Add(this.btnAjouterChamp);
            this.tabChampsComplementaires.Controls.Add(this.txtChamp);
            this.tabChampsComplementaires.Controls.Add(this.lstChamps);
            resources.ApplyResources(this.tabChampsComplementaires, "tabChampsComplementaires");
            this.tabChampsComplementaires.Name = "tabChampsComplementaires";
            this.tabChampsComplementaires.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnSupprimerChamp
            // 
            resources.ApplyResources(this.btnSupprimerChamp, "btnSupprimerChamp");
            this.btnSupprimerChamp.Name = "btnSupprimerChamp";
            this.btnSupprimerChamp.UseVisualStyleBackColor = true;
            this.btnSupprimerChamp.Click += new System.EventHandler(this.btnSupprimerChamp_Click);
            // 
            // btnAjouterChamp
            // 
            resources.ApplyResources(this.btnAjouterChamp, "btnAjouterChamp");
            this.btnAjouterChamp.Name = "btnAjouterChamp";
            this.btnAjouterChamp.UseVisualStyleBackColor = true;
            this.btnAjouterChamp.Click += new System.EventHandler(this.btnAjouterChamp_Click);
            // 
            // txtChamp
            // 
            resources.ApplyResources(this.txtChamp, "txtChamp");
            this.txtChamp.Name = "txtChamp";
            this.txtChamp.TextChanged += new System.EventHandler(this.txtChamp_TextChanged);
            // 
            // lstChamps
            // 
            this.lstChamps.AllowUserToAddRows = false;
            this.lstChamps.AllowUserToDeleteRows = false;
            this.lstChamps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstChamps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdChamp,
            this.dataGridViewTextBoxColumn1,
            this.SuppressionChamp});
            resources.ApplyResources(this.lstChamps, "lstChamps");
            this.lstChamps.MultiSelect = false;
            this.lstChamps.Name = "lstChamps";
            this.lstChamps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstChamps.SelectionChanged += new System.EventHandler(this.lstChamps_SelectionChanged);
            // 
            // IdChamp
            // 
            resources.ApplyResources(this.IdChamp, "IdChamp");
            this.IdChamp.Name = "IdChamp";
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // SuppressionChamp
            // 
            resources.ApplyResources(this.SuppressionChamp, "SuppressionChamp");
            this.SuppressionChamp.Name = "SuppressionChamp";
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
            // FrmPreferences
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPreferences";
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout(false);
            this.tabPageConfiguration.ResumeLayout(false);
            this.tabPageConfiguration.PerformLayout();
            this.tabPageEmail.ResumeLayout(false);
            this.tabPageEmail.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstContacts)).EndInit();
            this.panelAuthentification.ResumeLayout(false);
            this.panelAuthentification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortSmtp)).EndInit();
            this.tabChampsComplementaires.ResumeLayout(false);
            this.tabChampsComplementaires.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstChamps)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        public FrmPreferences()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since it writes into the controls built there.
            ChargementPreferences();
        }
		private void ChargementPreferences()
		{
			chkTelecommande.Checked = Preferences.TelecommandeDemarrage;
			chkTelecommandeSession.Checked = Preferences.TelecommandeSessionFermee;

            chkRaccourcis.Checked = Preferences.Raccourcis;
            chkBarreMenu.Checked = Preferences.BarreMenu;
            chkListeEvts.Checked = Preferences.ListeEvenements;
            // Ticked only when the default language is -1. Saving calls SetLangueDefaut(-1) only
            // when ticked, so unticking it changes nothing.
            chkLangue.Checked = Parametres.GetLangueDefaut() == -1;

            txtExpediteur.Text = Preferences.Mails.Expediteur;
            txtSmtp.Text = Preferences.Mails.Smtp;
            numPortSmtp.Value = Preferences.Mails.PortSmtp;
            if (Preferences.Mails.Authentification)
            {
                // Setting Checked fires chkAuthentification_CheckedChanged, which shows the
                // authentication panel. When authentication is off, login and password stay empty.
                chkAuthentification.Checked = true;
                txtLogin.Text = Preferences.Mails.Login;
                txtMotDePasse.Text = Preferences.Mails.MotDePasse;
            }

            foreach (String sTmp in Preferences.Mails.Contacts)
            {
                lstContacts.Rows.Add(sTmp);
            }
            foreach (ChampComp ch in Preferences.Champs)
            {
                // Stored fields keep their index, which is what lets btnSupprimerChamp tell them
                // apart from new rows, and start with delete flag 0.
                lstChamps.Rows.Add(ch.Index, ch.Libelle, 0);
            }
            // Applies the ten-field limit and the button states to the freshly loaded rows.
            UpdateControls();
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // On failure nothing is written and DialogResult stays unset, so the dialog remains
            // open for correction.
            if (!VerifieContacts())
                return;

			Preferences.TelecommandeDemarrage = chkTelecommande.Checked;
			Preferences.TelecommandeSessionFermee = chkTelecommandeSession.Checked;

            Preferences.Raccourcis = chkRaccourcis.Checked;
            Preferences.BarreMenu = chkBarreMenu.Checked;
            Preferences.ListeEvenements = chkListeEvts.Checked;

            if (chkLangue.Checked)
                Parametres.SetLangueDefaut(-1);

            Preferences.Mails.Smtp = txtSmtp.Text;
            Preferences.Mails.PortSmtp = (int)numPortSmtp.Value;
            // Login and password are blanked when authentication is off, so stale credentials are
            // not kept.
            Preferences.Mails.Login = chkAuthentification.Checked ? txtLogin.Text : "";
            Preferences.Mails.Authentification = chkAuthentification.Checked;
            Preferences.Mails.MotDePasse = chkAuthentification.Checked ? txtMotDePasse.Text : "";
            Preferences.Mails.Expediteur = txtExpediteur.Text;
            // The contact list is rebuilt in grid order from scratch.
            Preferences.Mails.Contacts.Clear();
            foreach (DataGridViewRow row in lstContacts.Rows)
            {
                Preferences.Mails.Contacts.Add(row.Cells[0].Value.ToString());
            }
            // Receives the grid itself, hidden rows flagged 1 included.
            Preferences.Sauvegarde(lstChamps);

            DialogResult = DialogResult.OK;
		}
        private bool VerifieContacts()
        {
            // The sender is checked only when an SMTP server is entered. With an empty server, an
            // empty sender passes.
            if (txtSmtp.Text != "")
            {
                if (!TestAdresseMail(txtExpediteur.Text))
                {
                    txtExpediteur.SelectAll();
                    txtExpediteur.Focus();
                    return false;
                }
            }
            // The first invalid contact is selected and opened for editing. Later contacts are not
            // checked.
            foreach (DataGridViewRow row in lstContacts.Rows)
            {
                if (!TestAdresseMail(row.Cells[0].Value.ToString()))
                {
                    lstContacts.CurrentCell = row.Cells[0];
                    row.Cells[0].Selected = true;
                    lstContacts.BeginEdit(true);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Relies on the MailAddress constructor throwing on malformed text, for example text
        /// without an @. The error message box is shown here, so callers only react to the false
        /// result.
        /// </summary>
        private bool TestAdresseMail(string email)
        {
            try
            {
                new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Langues.GetTraduction("strContactInvalide"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void chkAuthentification_CheckedChanged(object sender, EventArgs e)
        {
            panelAuthentification.Visible = chkAuthentification.Checked;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            if (txtContact.Text == "")
                return;
            // The duplicate test is an exact, case-sensitive string comparison.
            if (IsContactDejaPresent())
                return;
            lstContacts.Rows.Add(txtContact.Text);
            lstContacts.SelectLastRow(0);
            txtContact.Text = "";
        }
        private bool IsContactDejaPresent()
        {
            foreach (DataGridViewRow row in lstContacts.Rows)
            {
                if (row.Cells[0].Value.ToString() == txtContact.Text)
                    return true;
            }
            return false;
        }
        private void txtContact_TextChanged(object sender, EventArgs e)
        {
            btnAjouter.Enabled = txtContact.Text != "";
        }

        private void lstContacts_SelectionChanged(object sender, EventArgs e)
        {
            btnSupprimer.Enabled = lstContacts.SelectedCells.Count > 0;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected cell identifies the only selected row.
            if (lstContacts.SelectedCells.Count > 0)
                lstContacts.Rows.RemoveAt(lstContacts.SelectedCells[0].RowIndex);
        }

        private void txtChamp_TextChanged(object sender, EventArgs e)
        {
            btnAjouterChamp.Enabled = txtChamp.Text != "";
        }

        private void lstChamps_SelectionChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Only visible rows are compared, so a label flagged for deletion can be added again as a
        /// new row with index 0.
        /// </summary>
        private bool IsChampDejaPresent()
        {
            foreach (DataGridViewRow row in lstChamps.Rows)
            {
                if (row.Visible)
                {
                    if (row.Cells[1].Value.ToString() == txtChamp.Text)
                        return true;
                }
            }
            return false;
        }
        private void btnAjouterChamp_Click(object sender, EventArgs e)
        {
            if (txtChamp.Text == "")
                return;
            if (IsChampDejaPresent())
                return;
            // New rows get index 0 and delete flag 0, so deleting them later removes them
            // outright.
            lstChamps.Rows.Add(0, txtChamp.Text, 0);
            txtChamp.Text = "";
            lstChamps.SelectLastRow();
            UpdateControls();
        }
        /// <summary>
        /// Hidden rows are flagged for deletion, so they do not count toward the ten-field limit.
        /// </summary>
        private int GetNbChamps()
        {
            int iNb = 0;
            foreach(DataGridViewRow row in lstChamps.Rows)
            {
                if (row.Visible)
                    iNb++;
            }
            return iNb;
        }
        private void btnSupprimerChamp_Click(object sender, EventArgs e)
        {
            if (lstChamps.SelectedCells.Count == 0)
                return;
            // Index 0 means the row was never stored, so it is simply removed.
            if ((int)lstChamps.SelectedRows[0].Cells[0].Value == 0)
            {
                lstChamps.Rows.RemoveAt(lstChamps.SelectedRows[0].Index);
            }
            else
            {   // On marque juste la ligne pour suppression (pour la suppression en base de données)
                // The flag is set before hiding, so the row is skipped by IsChampDejaPresent and
                // GetNbChamps but stays in the grid for Sauvegarde.
                lstChamps.SelectedRows[0].Cells[2].Value = 1;
                lstChamps.SelectedRows[0].Visible = false;
            }
            UpdateControls();
        }
        private void UpdateControls()
        {
            // Example: with 10 visible rows, both the text box and the add button are disabled.
            // Deleting one brings the count to 9 and re-enables them.
            btnAjouterChamp.Enabled = txtChamp.Text != "" && GetNbChamps() < 10;
            txtChamp.Enabled = GetNbChamps() < 10;
            btnSupprimerChamp.Enabled = lstChamps.SelectedCells.Count > 0;
        }
	}
}
