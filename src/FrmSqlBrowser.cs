/*
 * Lists the SQL Server sources found on the network and lets the user pick one or type a name,
 * which is returned in CheminBase. LancerRecherche fills the list and then shows the form modally,
 * so a plain ShowDialog would open it with an empty list. Choosing an entry copies it into the
 * text box. OK and a double-click on the list both read the trimmed text box, so the text box
 * decides what is returned.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Choix d'un serveur SQL Server (serveur ou serveur\instance) parmi ceux trouvés sur le
    /// réseau, ou saisi librement
    /// </summary>
    public class FrmSqlBrowser : ucForm
    {
        /// <summary>
        /// Serveur choisi, utilisé comme "Data Source" de la connexion
        /// </summary>
        public string CheminBase = "";

        private System.ComponentModel.IContainer components = null;
        private ListBox lstServeurs;
        private ucTextBox txtServeur;
        private Button btnOK;
        private Button btnAnnuler;

        public FrmSqlBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recherche les serveurs puis affiche la liste
        /// </summary>
        public DialogResult LancerRecherche()
        {
            // The enumeration below can block for a while. The finally block puts the cursor back
            // even when it throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                DataTable serveurs = SqlDataSourceEnumerator.Instance.GetDataSources();
                foreach (DataRow serveur in serveurs.Rows)
                {
                    string instance = serveur["InstanceName"].ToString();
                    // Builds "server\instance" only when there is a named instance. For example,
                    // ServerName "SRV" with InstanceName "SQLEXPRESS" gives "SRV\SQLEXPRESS", and
                    // an empty InstanceName gives "SRV".
                    lstServeurs.Items.Add(serveur["ServerName"] + (instance == "" ? "" : "\\" + instance));
                }
            }
            catch (Exception ex)
            {
                // A failed enumeration only goes to the console, which can leave the list empty or
                // partial.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Aucun serveur trouvé : le nom peut encore être saisi
            if (lstServeurs.Items.Count == 0)
                MessageBox.Show(Langues.GetTraduction("strSqlServerNonInstalle"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Returns OK only once btnOK_Click has accepted a non-blank name. Cancel leaves
            // CheminBase unchanged.
            return ShowDialog();
        }

        private void lstServeurs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstServeurs.SelectedItem != null)
                txtServeur.Text = lstServeurs.SelectedItem.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name keeps the dialog open.
            if (txtServeur.Text.Trim() == "")
                return;

            CheminBase = txtServeur.Text.Trim();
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
        /// <summary>
        /// The list's DoubleClick is wired to btnOK_Click. The click has already selected the item,
        /// so its text is in the text box and gets accepted.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstServeurs = new System.Windows.Forms.ListBox();
            this.txtServeur = new Visor.ucTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstServeurs
            // 
            this.lstServeurs.Location = new System.Drawing.Point(12, 12);
            this.lstServeurs.Name = "lstServeurs";
            this.lstServeurs.Size = new System.Drawing.Size(280, 160);
            this.lstServeurs.SelectedIndexChanged += new System.EventHandler(this.lstServeurs_SelectedIndexChanged);
            this.lstServeurs.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // txtServeur
            // 
            this.txtServeur.Location = new System.Drawing.Point(12, 180);
            this.txtServeur.Name = "txtServeur";
            this.txtServeur.Size = new System.Drawing.Size(280, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(217, 212);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmSqlBrowser
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(304, 247);
            this.Controls.Add(this.lstServeurs);
            this.Controls.Add(this.txtServeur);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSqlBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
