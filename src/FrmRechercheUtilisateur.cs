/*
 * Searches users and returns one of them. The position of the chosen criterion and the typed text
 * go to Utilisateur.Recherche, and the results are kept in the same order as the list rows. OK or
 * a double click takes the selected user. When OuvrirFiche is set, that user's FrmUtilisateur
 * sheet opens first and the form returns the user the sheet gives back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Recherche d'un utilisateur par nom, prénom ou numéro d'identifiant (Utilisateur.Recherche).
    /// </summary>
    public class FrmRechercheUtilisateur : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboTypeRecherche;
        private ucTextBox txtRecherche;
        private Button btnRechercher;
        private ListBox lstResultats;
        private Button btnOK;
        private Button btnAnnuler;

        /// <summary>
        /// Utilisateur choisi ; après édition de sa fiche, c'est l'utilisateur enregistré
        /// </summary>
        public Utilisateur Utilisateur;

        /// <summary>
        /// Vrai : le choix ouvre la fiche de l'utilisateur (FrmUtilisateur)
        /// </summary>
        private bool OuvrirFiche;

        /// <summary>
        /// Kept parallel to lstResultats, so a list index is also an index here; each search
        /// rebuilds both together.
        /// </summary>
        private List<Utilisateur> Resultats = new List<Utilisateur>();

        public FrmRechercheUtilisateur(bool ouvrirFiche)
        {
            OuvrirFiche = ouvrirFiche;
            InitializeComponent();
            // Les positions correspondent aux types de Utilisateur.Recherche
            cboTypeRecherche.Items.AddRange(new object[] { Langues.GetTraduction("strNom"), Langues.GetTraduction("strPrenom"), Langues.GetTraduction("strIdentifiant") });
            cboTypeRecherche.SelectedIndex = 0;
            // OK stays disabled until a search finds at least one user.
            btnOK.Enabled = false;
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            // SelectedIndex is 0 for last name, 1 for first name and 2 for identifier, following
            // the order in which the combo items were added.
            Resultats = Utilisateur.Recherche(cboTypeRecherche.SelectedIndex, txtRecherche.Text);

            lstResultats.Items.Clear();
            foreach (Utilisateur utilisateur in Resultats)
                lstResultats.Items.Add(utilisateur.GetIdentite());

            if (lstResultats.Items.Count > 0)
                lstResultats.SelectedIndex = 0;
            else
                MessageBox.Show(Langues.GetTraduction("strAucuneCorrespondance"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // A search with no results disables OK again, even if an earlier search had enabled
            // it.
            btnOK.Enabled = lstResultats.Items.Count > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A double click on the list also lands here, possibly with no row selected.
            if (lstResultats.SelectedIndex < 0)
                return;

            Utilisateur utilisateur = Resultats[lstResultats.SelectedIndex];
            if (OuvrirFiche)
            {
                // La recherche reste ouverte si la fiche est annulée
                FrmUtilisateur frmUtilisateur = new FrmUtilisateur(utilisateur.Index);
                if (frmUtilisateur.ShowDialog() != DialogResult.OK)
                    return;
                // The user returned by the saved sheet replaces the search result, which holds the
                // values from before the edit.
                utilisateur = frmUtilisateur.Utilisateur;
            }
            Utilisateur = utilisateur;
            DialogResult = DialogResult.OK;
        }

        private void txtRecherche_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search; this form sets no AcceptButton, so Enter does not trigger OK.
            if (e.KeyCode == Keys.Enter)
                btnRechercher_Click(sender, e);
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
            this.cboTypeRecherche = new System.Windows.Forms.ComboBox();
            this.txtRecherche = new Visor.ucTextBox();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.lstResultats = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboTypeRecherche
            // 
            this.cboTypeRecherche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeRecherche.FormattingEnabled = true;
            this.cboTypeRecherche.Location = new System.Drawing.Point(12, 12);
            this.cboTypeRecherche.Name = "cboTypeRecherche";
            this.cboTypeRecherche.Size = new System.Drawing.Size(100, 21);
            this.cboTypeRecherche.TabIndex = 0;
            // 
            // txtRecherche
            // 
            this.txtRecherche.Location = new System.Drawing.Point(118, 12);
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.Size = new System.Drawing.Size(150, 20);
            this.txtRecherche.TabIndex = 1;
            this.txtRecherche.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRecherche_KeyDown);
            // 
            // btnRechercher
            // 
            this.btnRechercher.Image = global::Visor.Properties.Resources.Rechercher;
            this.btnRechercher.Location = new System.Drawing.Point(274, 10);
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.Size = new System.Drawing.Size(34, 25);
            this.btnRechercher.TabIndex = 2;
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // lstResultats
            // 
            this.lstResultats.FormattingEnabled = true;
            this.lstResultats.Location = new System.Drawing.Point(12, 42);
            this.lstResultats.Name = "lstResultats";
            this.lstResultats.Size = new System.Drawing.Size(296, 160);
            this.lstResultats.TabIndex = 3;
            this.lstResultats.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(233, 212);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 25);
            this.btnAnnuler.TabIndex = 5;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // FrmRechercheUtilisateur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(320, 249);
            this.Controls.Add(this.cboTypeRecherche);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.lstResultats);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRechercheUtilisateur";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rechercher un utilisateur";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
