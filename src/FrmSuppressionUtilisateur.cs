/*
 * Asks which users to delete and reports the choice as a code in Type once the user confirms. The
 * caller reads Type after ShowDialog returns OK. Cancel, or declining the confirmation, leaves
 * Type at 0. The constructor always checks one of the options, so OK can never find none selected.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Choix des utilisateurs à supprimer. La suppression elle-même est faite par l'appelant
    /// (FrmUtilisateurs) selon Type.
    /// </summary>
    public class FrmSuppressionUtilisateur : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdSuppressionSelection;
        private RadioButton rdSupprimerTout;
        private RadioButton rdSansIdentifiant;
        private Button btnOK;
        private Button btnAnnuler;

        /// <summary>
        /// 1 utilisateur sélectionné, 2 tous les utilisateurs, 3 utilisateurs sans identifiant
        /// </summary>
        public int Type = 0;

        /// <summary>
        /// eltSelectionne désactive le choix "utilisateur sélectionné" quand rien n'est sélectionné
        /// dans la liste.
        /// </summary>
        public FrmSuppressionUtilisateur(bool eltSelectionne)
        {
            InitializeComponent();
            // With nothing selected in the caller's list, this option is disabled and the default
            // falls to rdSansIdentifiant, not rdSupprimerTout.
            rdSuppressionSelection.Enabled = eltSelectionne;
            if (eltSelectionne)
                rdSuppressionSelection.Checked = true;
            else
                rdSansIdentifiant.Checked = true;
        }

        /// <summary>
        /// bouton OK, la fenêtre ne se ferme qu'après confirmation
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes returns with the dialog still open and Type unchanged.
            if (MessageBox.Show(Langues.GetTraduction("strSuppressionUtilisateur"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The three radio buttons share one container, so exactly one is checked. The final
            // else therefore stands for rdSansIdentifiant.
            if (rdSuppressionSelection.Checked)
                Type = 1;
            else if (rdSupprimerTout.Checked)
                Type = 2;
            else
                Type = 3;
            // Type is set before DialogResult closes the modal form, so the caller sees the code.
            DialogResult = DialogResult.OK;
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
            this.rdSuppressionSelection = new System.Windows.Forms.RadioButton();
            this.rdSupprimerTout = new System.Windows.Forms.RadioButton();
            this.rdSansIdentifiant = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdSuppressionSelection
            // 
            this.rdSuppressionSelection.AutoSize = true;
            this.rdSuppressionSelection.Location = new System.Drawing.Point(16, 16);
            this.rdSuppressionSelection.Name = "rdSuppressionSelection";
            this.rdSuppressionSelection.Size = new System.Drawing.Size(140, 17);
            this.rdSuppressionSelection.TabIndex = 0;
            this.rdSuppressionSelection.Text = "Utilisateur sélectionné";
            this.rdSuppressionSelection.UseVisualStyleBackColor = true;
            // 
            // rdSupprimerTout
            // 
            this.rdSupprimerTout.AutoSize = true;
            this.rdSupprimerTout.Location = new System.Drawing.Point(16, 42);
            this.rdSupprimerTout.Name = "rdSupprimerTout";
            this.rdSupprimerTout.Size = new System.Drawing.Size(120, 17);
            this.rdSupprimerTout.TabIndex = 1;
            this.rdSupprimerTout.Text = Langues.GetTraduction("strTousUtilisateurs");
            this.rdSupprimerTout.UseVisualStyleBackColor = true;
            // 
            // rdSansIdentifiant
            // 
            this.rdSansIdentifiant.AutoSize = true;
            this.rdSansIdentifiant.Location = new System.Drawing.Point(16, 68);
            this.rdSansIdentifiant.Name = "rdSansIdentifiant";
            this.rdSansIdentifiant.Size = new System.Drawing.Size(170, 17);
            this.rdSansIdentifiant.TabIndex = 2;
            this.rdSansIdentifiant.Text = "Utilisateurs sans identifiant";
            this.rdSansIdentifiant.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(96, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(177, 100);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 25);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // FrmSuppressionUtilisateur
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(264, 137);
            this.Controls.Add(this.rdSuppressionSelection);
            this.Controls.Add(this.rdSupprimerTout);
            this.Controls.Add(this.rdSansIdentifiant);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSuppressionUtilisateur";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Langues.GetTraduction("strSupprimer");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
