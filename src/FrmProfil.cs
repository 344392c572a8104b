/*
 * Edits one manager profile: its label and, for each right the software tests, a level stored as
 * its position in Niveaux. The constructor loads the profile, or a proposed name for a new one,
 * into the grid. The OK handler writes the label, then rewrites one DroitsProfilsGestionnaires row
 * per displayed right. If the edited profile is the one in use, it also reloads the session's
 * rights.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Edition d'un profil gestionnaire : libellé et niveau de chaque droit (0 aucun, 1 contrôle
    /// total, 2 lecture seule, voir Droit).
    /// </summary>
    public class FrmProfil : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ucTextBox txtLibelle;
        private DataGridView lstDroits;
        private DataGridViewTextBoxColumn TypeDroit;
        private DataGridViewTextBoxColumn LibelleDroit;
        private DataGridViewComboBoxColumn ColNiveau;
        private Button btnOK;
        private Button btnAnnuler;

        /// <summary>
        /// Profil édité (Index = IdProfil, 0 tant qu'un nouveau profil n'est pas enregistré)
        /// </summary>
        public ListBoxItem Profil;

        /// <summary>
        /// Droits testés par le logiciel : la base ne contient que les droits enregistrés, la liste
        /// complète est donc ici.
        /// </summary>
        private static readonly string[] TypesDroits = {
            "ConfigurationSite", "FrmCentrale", "FrmLecteur", "FrmAutomatisme", "FrmCompteur",
            "FrmEtatEquipements", "FrmNiveauSecurite", "FrmMajCentrales", "FrmMajLogiciel",
            "FrmPlagesHoraires", "FrmJoursFeries", "FrmListesJoursSpeciaux", "FrmGroupes",
            "FrmIdentifiants", "FrmUtilisateurs", "FrmCreationUtilisateurs", "FrmListing", "FrmRemiseEnCycle",
            "FrmEvenements", "FrmHistorique", "FrmTypesEvenements", "FrmEditionSynoptique", "FrmSynoptique",
            "FrmProfilsGestionnaires", "FrmGestionnaires", "FermetureLogiciel" };

        /// <summary>
        /// Libellés des niveaux, la position est la valeur enregistrée
        /// </summary>
        private static readonly string[] Niveaux = { "Aucun", "Contrôle total", "Lecture seule" };

        public FrmProfil(int idProfil)
        {
            InitializeComponent();
            // The combo items must exist before rows are added, because each level cell is given
            // one of these strings as its value.
            ColNiveau.Items.AddRange(Niveaux);
            // Sous Mono, le premier accès au BindingContext de la fenêtre termine l'édition en cours :
            // créé ici, il ne vide plus la première cellule de niveau ouverte
            BindingContext = new BindingContext();

            ChargementProfil(idProfil);
            // Read after loading, so the title is the stored label or the name proposed for a new
            // profile.
            Text = txtLibelle.Text;

            // Controle des droits
            btnOK.Visible = Droits.IsTotalControl("FrmProfilsGestionnaires");
        }

        private void ChargementProfil(int idProfil)
        {
            // Every right starts at 0 (Aucun), and a new profile or a right with no row in the
            // base keeps that level. A stored level outside 0 to 2, say 5, is also shown as Aucun
            // when the rows are added.
            int[] valeurs = new int[TypesDroits.Length];

            // A new profile keeps Index 0 and gets a name built from the ProfilsGestionnaires
            // counter, which btnOK_Click advances once the profile is inserted.
            if (idProfil == 0)
                Profil = new ListBoxItem(0, Langues.GetTraduction("strProfilGestionnaire") + " " + Parametres.GetIndex("ProfilsGestionnaires"));
            else
            {
                Profil = new ListBoxItem(idProfil, "");
                mdlDatabase db = new mdlDatabase();
                db.Requete("SELECT Libelle FROM ProfilsGestionnaires WHERE IdProfil = ?", idProfil);
                if (db.Read())
                    Profil.Libelle = db.GetString("Libelle");

                db.Requete("SELECT TypeDroit, Droit FROM DroitsProfilsGestionnaires WHERE IdProfil = ?", idProfil);
                while (db.Read())
                {
                    // A stored TypeDroit not in TypesDroits gives index -1 and is skipped.
                    int index = Array.IndexOf(TypesDroits, db.GetString("TypeDroit"));
                    if (index >= 0)
                        valeurs[index] = db.GetInt("Droit");
                }
                db.Close();
            }

            txtLibelle.Text = Profil.Libelle;

            // Les droits listés dans DroitsASupprimer ne sont pas proposés
            for (int i = 0; i < TypesDroits.Length; i++)
                if (Droits.IsAffichable(TypesDroits[i]))
                    lstDroits.Rows.Add(TypesDroits[i], Langues.GetTraductionDroit(TypesDroits[i]), Niveaux[valeurs[i] >= 0 && valeurs[i] < Niveaux.Length ? valeurs[i] : 0]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so a level just picked in the combo is part of what
            // gets saved.
            lstDroits.EndEdit();

            mdlDatabase db = new mdlDatabase();
            try
            {
                Profil.Libelle = txtLibelle.Text;

                if (Profil.Index == 0)
                {
                    // IdProfil est un numéro automatique, relu après l'insertion
                    if (!db.RequeteBase("INSERT INTO ProfilsGestionnaires (Libelle) VALUES (?)", Profil.Libelle))
                        return;
                    // The rights rows written below need this number read back from the base.
                    Profil.Index = db.GetIndex("ProfilsGestionnaires", "IdProfil");
                    // Advances the counter used for the proposed name of the next new profile.
                    Parametres.IncIndex("ProfilsGestionnaires");
                }
                else if (!db.RequeteBase("UPDATE ProfilsGestionnaires SET Libelle = ? WHERE IdProfil = ?", Profil.Libelle, Profil.Index))
                    return;

                // Seuls les droits affichés sont réécrits, les autres restent en base
                foreach (DataGridViewRow ligne in lstDroits.Rows)
                {
                    // Delete then insert leaves one row per displayed right, whether or not a row
                    // already existed.
                    db.RequeteBase("DELETE FROM DroitsProfilsGestionnaires WHERE IdProfil = ? AND TypeDroit = ?", Profil.Index, ligne.Cells[0].Value);
                    // The level is saved as its position in Niveaux: Lecture seule gives 2, and a
                    // value not found gives -1, which Math.Max raises to 0.
                    db.RequeteBase("INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (?,?,?)", Profil.Index, ligne.Cells[0].Value, Math.Max(0, Array.IndexOf(Niveaux, ligne.Cells[2].Value)));
                }
            }
            finally
            {
                // The connection is closed on every path, including the early returns after a
                // failed write.
                db.Close();
            }

            // Le profil du gestionnaire connecté prend effet tout de suite
            if (CurrentInstallation.Gestionnaire != null && Profil.Index == CurrentInstallation.IndexProfil)
                Droits.Chargement();

            // Closes the dialog; FrmProfils then reads Profil to build the list row.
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtLibelle = new Visor.ucTextBox();
            this.lstDroits = new System.Windows.Forms.DataGridView();
            this.TypeDroit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LibelleDroit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNiveau = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lstDroits)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Libellé :";
            // 
            // txtLibelle
            // 
            this.txtLibelle.Location = new System.Drawing.Point(80, 12);
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.Size = new System.Drawing.Size(328, 20);
            this.txtLibelle.TabIndex = 1;
            // 
            // lstDroits
            // 
            this.lstDroits.AllowUserToAddRows = false;
            this.lstDroits.AllowUserToDeleteRows = false;
            this.lstDroits.AllowUserToResizeRows = false;
            this.lstDroits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstDroits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TypeDroit,
            this.LibelleDroit,
            this.ColNiveau});
            this.lstDroits.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lstDroits.Location = new System.Drawing.Point(12, 42);
            this.lstDroits.Name = "lstDroits";
            this.lstDroits.RowHeadersVisible = false;
            this.lstDroits.Size = new System.Drawing.Size(396, 380);
            this.lstDroits.TabIndex = 2;
            // 
            // TypeDroit
            // 
            this.TypeDroit.Name = "TypeDroit";
            this.TypeDroit.Visible = false;
            // 
            // LibelleDroit
            // 
            this.LibelleDroit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LibelleDroit.HeaderText = "Droit";
            this.LibelleDroit.Name = "LibelleDroit";
            this.LibelleDroit.ReadOnly = true;
            // 
            // ColNiveau
            // 
            this.ColNiveau.HeaderText = "Niveau";
            this.ColNiveau.Name = "ColNiveau";
            this.ColNiveau.Width = 130;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(252, 432);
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
            this.btnAnnuler.Location = new System.Drawing.Point(333, 432);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 25);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // FrmProfil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(420, 469);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.lstDroits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProfil";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.lstDroits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
