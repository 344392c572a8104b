/*
 * Opens a session. The combo lists every manager read from Gestionnaires, and OK passes the typed
 * password to Controle, which checks the password, the ban flag and the validity period. On
 * success the manager becomes CurrentInstallation.Gestionnaire and any required password change
 * runs through FrmModificationMdp. Only after that are the profile's rights loaded with
 * Droits.Chargement.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Ouverture de session : choix d'un gestionnaire de l'installation et contrôle de son mot de
    /// passe, puis chargement des droits de son profil.
    /// </summary>
    public class FrmSession : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picSession;
        private Label lblGestionnaire;
        private ComboBox cboGestionnaire;
        private Label lblMdp;
        private ucTextBox txtMdp;
        private Button btnOK;
        private Button btnAnnuler;

        public FrmSession()
        {
            InitializeComponent();

            ChargementGestionnaires();
        }

        /// <summary>
        /// Charge les gestionnaires de l'installation, triés par nom
        /// </summary>
        private void ChargementGestionnaires()
        {
            mdlDatabase db = new mdlDatabase();
            // Each row becomes a Gestionnaire item holding its password, flags and validity, which
            // Controle reads later without another query.
            db.Requete("SELECT * FROM Gestionnaires ORDER BY Nom, Prenom");
            while (db.Read())
                cboGestionnaire.Items.Add(new Gestionnaire(db.GetInt("IdGestionnaire"), db.GetString("Nom"), db.GetString("Prenom"), db.GetString("Mdp"), db.GetBool("DoitChangerMdp"), db.GetBool("DroitChangerMdp"), db.GetInt("IdProfil"), db.GetDate("DebutValidite"), db.GetDate("FinValidite"), db.GetBool("Interdit")));
            db.Close();

            // With no managers the combo stays empty, and OK does nothing because SelectedItem is
            // null.
            if (cboGestionnaire.Items.Count > 0)
                cboGestionnaire.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Gestionnaire gestionnaire = cboGestionnaire.SelectedItem as Gestionnaire;
            if (gestionnaire == null)
                return;

            string refus = Controle(gestionnaire, txtMdp.Text);
            // The password box is cleared after every attempt, whether accepted or refused.
            txtMdp.Text = "";
            if (refus != null)
            {
                Refus(refus);
                return;
            }

            Gestionnaire precedent = CurrentInstallation.Gestionnaire;
            // Must be set before FrmModificationMdp opens, because that form reads the session
            // manager for its title and its old-password check.
            CurrentInstallation.Gestionnaire = gestionnaire;

            // Le changement de mot de passe imposé doit aboutir pour ouvrir la session
            if (gestionnaire.DoitChangerMdp && new FrmModificationMdp().ShowDialog() != DialogResult.OK)
            {
                // Cancelling the forced change restores the previous session manager and keeps
                // this dialog open.
                CurrentInstallation.Gestionnaire = precedent;
                return;
            }

            // Rights are loaded last, for the manager now stored in CurrentInstallation.
            Droits.Chargement();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clé (dans langue) du message qui refuse la session, null si le gestionnaire peut l'ouvrir
        /// </summary>
        internal static string Controle(Gestionnaire gestionnaire, string mdp)
        {
            // Comparaison exacte avec le mot de passe enregistré, comme pour l'administrateur
            if (mdp != gestionnaire.Mdp)
                return "strErreurMotDePasse";
            // The checks run in order, so a banned manager who types a wrong password gets the
            // password message.
            if (gestionnaire.Interdit)
                return "strGestionnaireInterdit";
            // Le 1er janvier 2000 marque une validité sans limite (FrmGestionnaire)
            if (gestionnaire.Debut.Date != new DateTime(2000, 1, 1) && (DateTime.Today < gestionnaire.Debut.Date || DateTime.Today > gestionnaire.Fin.Date))
                return "strGestionnaireHorsValidite";
            // Also reached when Debut holds the unlimited marker; in that case Fin is not checked
            // at all.
            return null;
        }

        private void Refus(string message)
        {
            MessageBox.Show(Langues.GetTraduction(message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Focus returns to the now empty password box for another try.
            txtMdp.Focus();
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
        private void InitializeComponent()
        {
            this.picSession = new System.Windows.Forms.PictureBox();
            this.lblGestionnaire = new System.Windows.Forms.Label();
            this.cboGestionnaire = new System.Windows.Forms.ComboBox();
            this.lblMdp = new System.Windows.Forms.Label();
            this.txtMdp = new Visor.ucTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picSession)).BeginInit();
            this.SuspendLayout();
            // 
            // picSession
            // 
            this.picSession.Image = Visor.Properties.Resources.FrmSession;
            this.picSession.Location = new System.Drawing.Point(12, 12);
            this.picSession.Name = "picSession";
            this.picSession.Size = new System.Drawing.Size(64, 64);
            this.picSession.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSession.TabStop = false;
            // 
            // lblGestionnaire
            // 
            this.lblGestionnaire.AutoSize = true;
            this.lblGestionnaire.Location = new System.Drawing.Point(88, 12);
            this.lblGestionnaire.Name = "lblGestionnaire";
            this.lblGestionnaire.Text = Langues.GetTraduction("strGestionnaire");
            // 
            // cboGestionnaire
            // 
            this.cboGestionnaire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGestionnaire.Location = new System.Drawing.Point(88, 30);
            this.cboGestionnaire.Name = "cboGestionnaire";
            this.cboGestionnaire.Size = new System.Drawing.Size(220, 21);
            this.cboGestionnaire.TabIndex = 0;
            // 
            // lblMdp
            // 
            this.lblMdp.AutoSize = true;
            this.lblMdp.Location = new System.Drawing.Point(88, 60);
            this.lblMdp.Name = "lblMdp";
            this.lblMdp.Text = "Mot de passe";
            // 
            // txtMdp
            // 
            this.txtMdp.Location = new System.Drawing.Point(88, 78);
            this.txtMdp.Name = "txtMdp";
            this.txtMdp.Size = new System.Drawing.Size(220, 20);
            this.txtMdp.TabIndex = 1;
            this.txtMdp.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(233, 112);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmSession
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(320, 147);
            this.Controls.Add(this.picSession);
            this.Controls.Add(this.lblGestionnaire);
            this.Controls.Add(this.cboGestionnaire);
            this.Controls.Add(this.lblMdp);
            this.Controls.Add(this.txtMdp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSession";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Session";
            ((System.ComponentModel.ISupportInitialize)(this.picSession)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
