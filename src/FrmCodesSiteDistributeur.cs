/*
 * Edits the 16-bit site or distributor codes of one centrale, with the flag passed to the
 * constructor choosing the table and the title. The constructor loads the codes. Add and Remove
 * only change the list box until OK. OK deletes every row for the centrale, inserts one row per
 * list entry, and then calls srvCommunication.MajCentrales. Annuler closes the form through
 * CancelButton without touching the database.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Codes site (table CodesSites) ou codes distributeur (table CodesDistributeurs) acceptés
    /// par une centrale. Ce sont des nombres de 16 bits envoyés dans l'image de la centrale.
    /// </summary>
    public class FrmCodesSiteDistributeur : ucForm
    {
        /// <summary>
        /// La zone des codes site de la centrale tient 16 codes de 2 octets
        /// </summary>
        private const int MaxCodesSite = 16;

        /// <summary>
        /// Set once in the constructor; GetTable and the Add limit both depend on it.
        /// </summary>
        private bool CodesSite;
        private int IdCentrale;

        private System.ComponentModel.IContainer components = null;
        private ListBox lstCodes;
        private Button btnAjouter;
        private Button btnSupprimer;
        private Button btnOK;
        private Button btnAnnuler;

        /// <param name="codesSite">Vrai pour les codes site, faux pour les codes distributeur</param>
        public FrmCodesSiteDistributeur(bool codesSite, int idCentrale)
        {
            CodesSite = codesSite;
            IdCentrale = idCentrale;

            InitializeComponent();

            Text = Langues.GetTraduction(CodesSite ? "strCodeSite" : "strCodeDistributeur");

            mdlDatabase db = new mdlDatabase();
            // The table name comes only from GetTable's two fixed names, and the centrale id is
            // passed as a parameter.
            db.Requete("SELECT Code FROM " + GetTable() + " WHERE IdCentrale = ?", IdCentrale);
            while (db.Read())
                lstCodes.Items.Add(db.GetInt("Code"));
            db.Close();

            UpdateControls();
        }

        private string GetTable()
        {
            return CodesSite ? "CodesSites" : "CodesDistributeurs";
        }

        private void UpdateControls()
        {
            // Only site codes are capped: with 16 codes Add is disabled, and it is enabled again
            // once one is removed. Distributor codes have no limit here.
            btnAjouter.Enabled = !CodesSite || lstCodes.Items.Count < MaxCodesSite;
            btnSupprimer.Enabled = lstCodes.SelectedIndex >= 0;
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmSaisie frmSaisie = new FrmSaisie(TypesSaisie.Compteur, Text, "", true);
            // Only a value confirmed with OK and not negative is added.
            if (frmSaisie.ShowDialog() == DialogResult.OK && frmSaisie.Valeur >= 0)
            {
                lstCodes.Items.Add(frmSaisie.Valeur);
                UpdateControls();
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (lstCodes.SelectedIndex >= 0)
                lstCodes.Items.RemoveAt(lstCodes.SelectedIndex);
            // Runs after the removal because the count may have dropped below the cap and the
            // selection may have changed.
            UpdateControls();
        }

        private void lstCodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Remplace les codes de la centrale par ceux de la liste
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                // If the DELETE fails, the method returns before any insert and before setting
                // DialogResult, so the dialog stays open.
                if (!db.RequeteBase("DELETE FROM " + GetTable() + " WHERE IdCentrale = ?", IdCentrale))
                    return;
                foreach (int code in lstCodes.Items)
                    db.RequeteBase("INSERT INTO " + GetTable() + " (IdCentrale,Code) VALUES (?,?)", IdCentrale, code);
            }
            finally
            {
                // The connection is closed even on an early return or an exception.
                db.Close();
            }

            // Runs only after the old rows are deleted and the list is written.
            srvCommunication.MajCentrales();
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
            this.lstCodes = new System.Windows.Forms.ListBox();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstCodes
            // 
            this.lstCodes.Location = new System.Drawing.Point(12, 12);
            this.lstCodes.Name = "lstCodes";
            this.lstCodes.Size = new System.Drawing.Size(150, 160);
            this.lstCodes.SelectedIndexChanged += new System.EventHandler(this.lstCodes_SelectedIndexChanged);
            // 
            // btnAjouter
            // 
            this.btnAjouter.Location = new System.Drawing.Point(172, 12);
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.Size = new System.Drawing.Size(85, 23);
            this.btnAjouter.Text = "Ajouter";
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Location = new System.Drawing.Point(172, 41);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(85, 23);
            this.btnSupprimer.Text = Langues.GetTraduction("strSupprimer");
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(101, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(182, 184);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmCodesSiteDistributeur
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(269, 219);
            this.Controls.Add(this.lstCodes);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCodesSiteDistributeur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
