using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Assistant de création d'une installation : il crée la base et l'enregistre dans la table
    /// Installations, puis rend l'installation créée.
    /// Étapes : 0 nom, 1 type de base, 2 emplacement (dossier Access ou serveur SQL), 3 résumé.
    /// La base est créée par les méthodes de FrmInstallation, la ligne enregistrée par Installation.Save.
    /// </summary>
    public class FrmAssistantInstallation : ucForm
    {
        /// <summary>
        /// Installation créée, lue par l'appelant quand le résultat est OK
        /// </summary>
        public Installation Installation;

        private const int DerniereEtape = 3;
        private int Etape = 0;

        private System.ComponentModel.IContainer components = null;
        private PictureBox picAssistant;
        private Label lblTitre;
        private Label lblErreur;
        private Panel pageLibelle;
        private Label lblLibelle;
        private ucTextBox txtLibelle;
        private PictureBox picLogo;
        private Panel pageType;
        private RadioButton rdAccess;
        private RadioButton rdSqlServer;
        private Panel pageAccess;
        private Label lblChemin;
        private ucTextBox txtChemin;
        private Button btnParcourir;
        private Panel pageSqlServer;
        private Label lblServeur;
        private ucTextBox txtServeur;
        private Button btnRechercher;
        private RadioButton rdInstallationLocale;
        private RadioButton rdInstallationDistante;
        private ComboBox cboAuthentification;
        private Label lblLogin;
        private ucTextBox txtLogin;
        private Label lblMotDePasse;
        private ucTextBox txtMotDePasse;
        private Panel pageResume;
        private Label lblResume;
        private Button btnPrecedent;
        private Button btnSuivant;
        private Button btnAnnuler;

        public FrmAssistantInstallation()
        {
            InitializeComponent();
        }

        private void FrmAssistantInstallation_Load(object sender, EventArgs e)
        {
            ChargementAssistant();
        }

        /// <summary>
        /// Valeurs proposées, comme FrmInstallation en création, et première étape
        /// </summary>
        private void ChargementAssistant()
        {
            if (Properties.Resources.CouleurAssistant != "default")
                picAssistant.BackColor = Color.FromName(Properties.Resources.CouleurAssistant);

            txtLibelle.Text = Langues.GetTraduction("strNouvelleInstallation") + " " + Parametres.GetIndexInstallation();
            txtChemin.Text = Parametres.RepInstallations;
            cboAuthentification.SelectedIndex = 0;
            AfficheEtape();
        }

        private void AfficheEtape()
        {
            pageLibelle.Visible = Etape == 0;
            pageType.Visible = Etape == 1;
            pageAccess.Visible = Etape == 2 && rdAccess.Checked;
            pageSqlServer.Visible = Etape == 2 && rdSqlServer.Checked;
            pageResume.Visible = Etape == DerniereEtape;
            lblErreur.Visible = false;

            lblTitre.Text = new string[] { Langues.GetTraduction("strCreationInstallation"), Langues.GetTraduction("strTypeBase"), Langues.GetTraduction("strChemin"), Langues.GetTraduction("strCreationInstallation") }[Etape];
            btnPrecedent.Enabled = Etape > 0;
            btnSuivant.Text = Etape == DerniereEtape ? "Terminer" : "Suivant >";

            if (Etape == DerniereEtape)
                lblResume.Text = txtLibelle.Text.Trim() + "\n\n" + Langues.GetTraduction("strTypeBase") + " : " + (rdAccess.Checked ? "Access\n" + txtChemin.Text.Trim()
                    : "SQL Server\n" + txtServeur.Text.Trim() + "\n" + (rdInstallationDistante.Checked ? rdInstallationDistante.Text : rdInstallationLocale.Text));
        }

        /// <summary>
        /// Champ vide de l'étape en cours (le nom, le dossier ou le serveur), null si l'étape est complète
        /// </summary>
        private ucTextBox ChampManquant()
        {
            ucTextBox champ = null;
            if (Etape == 0)
                champ = txtLibelle;
            else if (Etape == 2)
                champ = rdAccess.Checked ? txtChemin : txtServeur;

            return champ != null && champ.Text.Trim() == "" ? champ : null;
        }

        private void btnSuivant_Click(object sender, EventArgs e)
        {
            ucTextBox manquant = ChampManquant();
            if (manquant != null)
            {
                lblErreur.Visible = true;
                manquant.Focus();
                return;
            }

            if (Etape < DerniereEtape)
            {
                Etape++;
                AfficheEtape();
            }
            else if (Creation())
                DialogResult = DialogResult.OK;
        }

        private void btnPrecedent_Click(object sender, EventArgs e)
        {
            if (Etape > 0)
            {
                Etape--;
                AfficheEtape();
            }
        }

        /// <summary>
        /// Même travail que FrmInstallation en création : la base (copie de TemplateIns.accdb, ou
        /// restauration de TemplateIns.sql sur le serveur), puis la ligne de la table Installations
        /// </summary>
        private bool Creation()
        {
            bool sqlServer = rdSqlServer.Checked;
            int authentification = sqlServer ? cboAuthentification.SelectedIndex : 0;
            Installation = new Installation(0, txtLibelle.Text.Trim(), sqlServer && rdInstallationDistante.Checked, false, "", "", "", picLogo.Image, authentification,
                                            authentification == 0 ? "" : txtLogin.Text, authentification == 0 ? "" : txtMotDePasse.Text);

            Cursor = Cursors.WaitCursor;
            try
            {
                if (sqlServer ? !FrmInstallation.CreationBaseSQLServer(Installation, txtServeur.Text.Trim(), FrmInstallation.GetFichierSQL1(), FrmInstallation.GetFichierSQL2(), this)
                              : !FrmInstallation.CreationBaseAccess(Installation, txtChemin.Text.Trim()))
                    return false;

                Installation.Save();
                return Installation.Index != 0;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            d.SelectedPath = txtChemin.Text;
            if (d.ShowDialog(this) == DialogResult.OK)
                txtChemin.Text = d.SelectedPath;
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            FrmSqlBrowser sql = new FrmSqlBrowser();
            if (sql.LancerRecherche() == DialogResult.OK)
                txtServeur.Text = sql.CheminBase;
        }

        private void cboAuthentification_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Identifiant et mot de passe seulement pour l'authentification SQL Server (index 1)
            lblLogin.Visible = txtLogin.Visible = cboAuthentification.SelectedIndex > 0;
            lblMotDePasse.Visible = txtMotDePasse.Visible = cboAuthentification.SelectedIndex > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private static Label Libelle(string texte, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = texte;
            return label;
        }

        private static Panel Page()
        {
            Panel page = new Panel();
            page.Location = new Point(150, 48);
            page.Size = new Size(338, 250);
            return page;
        }

        private void InitializeComponent()
        {
            this.picAssistant = new System.Windows.Forms.PictureBox();
            this.lblTitre = Libelle("", 150, 14);
            this.lblErreur = Libelle(Langues.GetTraduction("strErreurSaisie"), 150, 310);
            this.pageLibelle = Page();
            this.lblLibelle = Libelle(Langues.GetTraduction("strNom"), 0, 8);
            this.txtLibelle = new Visor.ucTextBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pageType = Page();
            this.rdAccess = new System.Windows.Forms.RadioButton();
            this.rdSqlServer = new System.Windows.Forms.RadioButton();
            this.pageAccess = Page();
            this.lblChemin = Libelle(Langues.GetTraduction("strChemin"), 0, 8);
            this.txtChemin = new Visor.ucTextBox();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.pageSqlServer = Page();
            this.lblServeur = Libelle("Serveur", 0, 8);
            this.txtServeur = new Visor.ucTextBox();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.rdInstallationLocale = new System.Windows.Forms.RadioButton();
            this.rdInstallationDistante = new System.Windows.Forms.RadioButton();
            this.cboAuthentification = new System.Windows.Forms.ComboBox();
            this.lblLogin = Libelle("Identifiant", 0, 150);
            this.txtLogin = new Visor.ucTextBox();
            this.lblMotDePasse = Libelle("Mot de passe", 0, 180);
            this.txtMotDePasse = new Visor.ucTextBox();
            this.pageResume = Page();
            this.lblResume = Libelle("", 0, 8);
            this.btnPrecedent = new System.Windows.Forms.Button();
            this.btnSuivant = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picAssistant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picAssistant
            // 
            this.picAssistant.Dock = System.Windows.Forms.DockStyle.Left;
            this.picAssistant.Image = Visor.Properties.Resources.AssistantInstallation;
            this.picAssistant.Name = "picAssistant";
            this.picAssistant.Size = new System.Drawing.Size(138, 360);
            this.picAssistant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAssistant.TabStop = false;
            // 
            // lblTitre
            // 
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblTitre.Name = "lblTitre";
            // 
            // lblErreur
            // 
            this.lblErreur.ForeColor = System.Drawing.Color.Red;
            this.lblErreur.Name = "lblErreur";
            this.lblErreur.Visible = false;
            // 
            // pageLibelle : nom et logo
            // 
            this.txtLibelle.Location = new System.Drawing.Point(0, 28);
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.Size = new System.Drawing.Size(330, 20);
            this.txtLibelle.TabIndex = 0;
            this.picLogo.Image = Visor.Properties.Resources.Installation;
            this.picLogo.Location = new System.Drawing.Point(0, 64);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(64, 64);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pageLibelle.Controls.Add(this.lblLibelle);
            this.pageLibelle.Controls.Add(this.txtLibelle);
            this.pageLibelle.Controls.Add(this.picLogo);
            this.pageLibelle.Name = "pageLibelle";
            // 
            // pageType : Access ou SQL Server
            // 
            this.rdAccess.AutoSize = true;
            this.rdAccess.Checked = true;
            this.rdAccess.Location = new System.Drawing.Point(0, 8);
            this.rdAccess.Name = "rdAccess";
            this.rdAccess.Text = "Access";
            this.rdSqlServer.AutoSize = true;
            this.rdSqlServer.Location = new System.Drawing.Point(0, 34);
            this.rdSqlServer.Name = "rdSqlServer";
            this.rdSqlServer.Text = "SQL Server";
            this.pageType.Controls.Add(this.rdAccess);
            this.pageType.Controls.Add(this.rdSqlServer);
            this.pageType.Name = "pageType";
            // 
            // pageAccess : dossier des installations
            // 
            this.txtChemin.Location = new System.Drawing.Point(0, 28);
            this.txtChemin.Name = "txtChemin";
            this.txtChemin.Size = new System.Drawing.Size(300, 20);
            this.btnParcourir.Location = new System.Drawing.Point(304, 27);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(30, 22);
            this.btnParcourir.Text = "...";
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            this.pageAccess.Controls.Add(this.lblChemin);
            this.pageAccess.Controls.Add(this.txtChemin);
            this.pageAccess.Controls.Add(this.btnParcourir);
            this.pageAccess.Name = "pageAccess";
            // 
            // pageSqlServer : serveur, installation locale ou distante, authentification
            // 
            this.txtServeur.Location = new System.Drawing.Point(0, 28);
            this.txtServeur.Name = "txtServeur";
            this.txtServeur.Size = new System.Drawing.Size(300, 20);
            this.btnRechercher.Location = new System.Drawing.Point(304, 27);
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.Size = new System.Drawing.Size(30, 22);
            this.btnRechercher.Text = "...";
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            this.rdInstallationLocale.AutoSize = true;
            this.rdInstallationLocale.Checked = true;
            this.rdInstallationLocale.Location = new System.Drawing.Point(0, 60);
            this.rdInstallationLocale.Name = "rdInstallationLocale";
            this.rdInstallationLocale.Text = Langues.GetTraduction("strInstallationLocale");
            this.rdInstallationDistante.AutoSize = true;
            this.rdInstallationDistante.Location = new System.Drawing.Point(0, 84);
            this.rdInstallationDistante.Name = "rdInstallationDistante";
            this.rdInstallationDistante.Text = Langues.GetTraduction("strInstallationDistante");
            this.cboAuthentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthentification.Items.AddRange(new object[] { "Authentification Windows", "Authentification SQL Server" });
            this.cboAuthentification.Location = new System.Drawing.Point(0, 118);
            this.cboAuthentification.Name = "cboAuthentification";
            this.cboAuthentification.Size = new System.Drawing.Size(330, 21);
            this.cboAuthentification.SelectedIndexChanged += new System.EventHandler(this.cboAuthentification_SelectedIndexChanged);
            this.txtLogin.Location = new System.Drawing.Point(110, 147);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(220, 20);
            this.txtMotDePasse.Location = new System.Drawing.Point(110, 177);
            this.txtMotDePasse.Name = "txtMotDePasse";
            this.txtMotDePasse.Size = new System.Drawing.Size(220, 20);
            this.txtMotDePasse.UseSystemPasswordChar = true;
            this.pageSqlServer.Controls.Add(this.lblServeur);
            this.pageSqlServer.Controls.Add(this.txtServeur);
            this.pageSqlServer.Controls.Add(this.btnRechercher);
            this.pageSqlServer.Controls.Add(this.rdInstallationLocale);
            this.pageSqlServer.Controls.Add(this.rdInstallationDistante);
            this.pageSqlServer.Controls.Add(this.cboAuthentification);
            this.pageSqlServer.Controls.Add(this.lblLogin);
            this.pageSqlServer.Controls.Add(this.txtLogin);
            this.pageSqlServer.Controls.Add(this.lblMotDePasse);
            this.pageSqlServer.Controls.Add(this.txtMotDePasse);
            this.pageSqlServer.Name = "pageSqlServer";
            // 
            // pageResume
            // 
            this.pageResume.Controls.Add(this.lblResume);
            this.pageResume.Name = "pageResume";
            // 
            // btnPrecedent, btnSuivant, btnAnnuler
            // 
            this.btnPrecedent.Location = new System.Drawing.Point(246, 328);
            this.btnPrecedent.Name = "btnPrecedent";
            this.btnPrecedent.Size = new System.Drawing.Size(78, 23);
            this.btnPrecedent.Text = "< Précédent";
            this.btnPrecedent.Click += new System.EventHandler(this.btnPrecedent_Click);
            this.btnSuivant.Location = new System.Drawing.Point(328, 328);
            this.btnSuivant.Name = "btnSuivant";
            this.btnSuivant.Size = new System.Drawing.Size(78, 23);
            this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(412, 328);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(78, 23);
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmAssistantInstallation
            // 
            this.AcceptButton = this.btnSuivant;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.picAssistant);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.lblErreur);
            this.Controls.Add(this.pageLibelle);
            this.Controls.Add(this.pageType);
            this.Controls.Add(this.pageAccess);
            this.Controls.Add(this.pageSqlServer);
            this.Controls.Add(this.pageResume);
            this.Controls.Add(this.btnPrecedent);
            this.Controls.Add(this.btnSuivant);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAssistantInstallation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Langues.GetTraduction("strCreationInstallation");
            this.Load += new System.EventHandler(this.FrmAssistantInstallation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAssistant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
