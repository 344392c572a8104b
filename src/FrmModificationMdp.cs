/*
 * Lets the manager of the current session replace their own password. The OK handler checks the
 * entries through ChampErrone and reports a wrong field through Erreur. Only then does it write
 * the new password to the Gestionnaires table. The in-memory Gestionnaire is updated only after
 * that write succeeds, and a failed write leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Changement du mot de passe du gestionnaire de la session : l'ancien mot de passe est
    /// contrôlé et le nouveau saisi deux fois.
    /// </summary>
    public class FrmModificationMdp : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblAncienMdp;
        private ucTextBox txtAncienMdp;
        private Label lblNouveauMdp;
        private ucTextBox txtNouveauMdp;
        private Label lblConfirmerMdp;
        private ucTextBox txtConfirmerMdp;
        private Button btnOK;
        private Button btnAnnuler;

        public FrmModificationMdp()
        {
            InitializeComponent();

            // The title shows the session's manager, so CurrentInstallation.Gestionnaire must
            // already be set when this form is built, as FrmSession does before opening it.
            Text = CurrentInstallation.Gestionnaire.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Gestionnaire gestionnaire = CurrentInstallation.Gestionnaire;

            ucTextBox erreur = ChampErrone();
            if (erreur != null)
            {
                Erreur(erreur);
                return;
            }

            mdlDatabase db = new mdlDatabase();
            // Clearing DoitChangerMdp here ends the forced change that FrmSession requires before
            // it opens a session.
            bool ok = db.RequeteBase("UPDATE Gestionnaires SET Mdp = ?, DoitChangerMdp = 0 WHERE IdGestionnaire = ?", txtNouveauMdp.Text, gestionnaire.Index);
            db.Close();
            if (!ok)
                return;

            // Copies the stored values to the session object, since ChampErrone and
            // FrmSession.Controle compare against the Gestionnaire in memory, not the base.
            gestionnaire.Mdp = txtNouveauMdp.Text;
            gestionnaire.DoitChangerMdp = false;
            // Setting DialogResult closes the modal dialog, and FrmSession opens the session only
            // on OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Champ à corriger : l'ancien mot de passe s'il est faux, le nouveau si la confirmation
        /// diffère ; null si la saisie est bonne
        /// </summary>
        private ucTextBox ChampErrone()
        {
            // The old password is tested first, so when both checks fail the focus goes to the old
            // password.
            if (txtAncienMdp.Text != CurrentInstallation.Gestionnaire.Mdp)
                return txtAncienMdp;
            if (txtNouveauMdp.Text != txtConfirmerMdp.Text)
                return txtNouveauMdp;
            return null;
        }

        private void Erreur(ucTextBox champ)
        {
            MessageBox.Show(Langues.GetTraduction("strErreurMotDePasse"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Selecting the whole text lets the user retype the field at once.
            champ.SelectAll();
            champ.Focus();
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
            this.lblAncienMdp = new System.Windows.Forms.Label();
            this.txtAncienMdp = new Visor.ucTextBox();
            this.lblNouveauMdp = new System.Windows.Forms.Label();
            this.txtNouveauMdp = new Visor.ucTextBox();
            this.lblConfirmerMdp = new System.Windows.Forms.Label();
            this.txtConfirmerMdp = new Visor.ucTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAncienMdp
            // 
            this.lblAncienMdp.AutoSize = true;
            this.lblAncienMdp.Location = new System.Drawing.Point(12, 15);
            this.lblAncienMdp.Name = "lblAncienMdp";
            this.lblAncienMdp.Text = "Ancien mot de passe";
            // 
            // txtAncienMdp
            // 
            this.txtAncienMdp.Location = new System.Drawing.Point(175, 12);
            this.txtAncienMdp.Name = "txtAncienMdp";
            this.txtAncienMdp.Size = new System.Drawing.Size(160, 20);
            this.txtAncienMdp.TabIndex = 0;
            this.txtAncienMdp.UseSystemPasswordChar = true;
            // 
            // lblNouveauMdp
            // 
            this.lblNouveauMdp.AutoSize = true;
            this.lblNouveauMdp.Location = new System.Drawing.Point(12, 45);
            this.lblNouveauMdp.Name = "lblNouveauMdp";
            this.lblNouveauMdp.Text = "Nouveau mot de passe";
            // 
            // txtNouveauMdp
            // 
            this.txtNouveauMdp.Location = new System.Drawing.Point(175, 42);
            this.txtNouveauMdp.Name = "txtNouveauMdp";
            this.txtNouveauMdp.Size = new System.Drawing.Size(160, 20);
            this.txtNouveauMdp.TabIndex = 1;
            this.txtNouveauMdp.UseSystemPasswordChar = true;
            // 
            // lblConfirmerMdp
            // 
            this.lblConfirmerMdp.AutoSize = true;
            this.lblConfirmerMdp.Location = new System.Drawing.Point(12, 75);
            this.lblConfirmerMdp.Name = "lblConfirmerMdp";
            this.lblConfirmerMdp.Text = "Confirmer le mot de passe";
            // 
            // txtConfirmerMdp
            // 
            this.txtConfirmerMdp.Location = new System.Drawing.Point(175, 72);
            this.txtConfirmerMdp.Name = "txtConfirmerMdp";
            this.txtConfirmerMdp.Size = new System.Drawing.Size(160, 20);
            this.txtConfirmerMdp.TabIndex = 2;
            this.txtConfirmerMdp.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(179, 106);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(260, 106);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmModificationMdp
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(347, 141);
            this.Controls.Add(this.lblAncienMdp);
            this.Controls.Add(this.txtAncienMdp);
            this.Controls.Add(this.lblNouveauMdp);
            this.Controls.Add(this.txtNouveauMdp);
            this.Controls.Add(this.lblConfirmerMdp);
            this.Controls.Add(this.txtConfirmerMdp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModificationMdp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
