/*
 * Shows shortcut buttons in a toolbar above a rolling list of the latest events, newest first. The
 * constructor stores the instance in the static pBase, so the static AjoutEvenement reaches the
 * most recently created form and passes each event to AjouteLigne through InvokeMethod. The owner
 * adds and removes buttons, which are matched by the Index of the Raccourci held in their Tag. A
 * close by the user only hides the form, so the buttons and list survive until it is shown again.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Télécommande : boutons des raccourcis et derniers événements. Une seule instance, créée par
    /// la fenêtre principale ; la fermer ne fait que la masquer.
    /// </summary>
    public class FrmTelecommande : ucForm
    {
        /// <summary>
        /// Nombre d'événements gardés dans la liste
        /// </summary>
        private const int MaxEvenements = 50;

        /// <summary>
        /// Instance unique, appelée par les threads de communication
        /// </summary>
        private static FrmTelecommande pBase;

        /// <summary>
        /// Has the same signature as AjouteLigne, so AjoutEvenement can hand that method to
        /// InvokeMethod instead of calling it directly from a communication thread.
        /// </summary>
        private delegate void AjoutEvenementHandler(Evenement evenement);

        private System.ComponentModel.IContainer components = null;
        private ToolStrip tsRaccourcis;
        private ListView lstEvenements;
        private ColumnHeader colDate;
        private ColumnHeader colEvenement;
        private ColumnHeader colLecteur;
        private ColumnHeader colNom;

        public FrmTelecommande()
        {
            InitializeComponent();

            // If the form is constructed twice, pBase points to the newer instance and events stop
            // reaching the older one.
            pBase = this;
        }

        /// <summary>
        /// Ajoute le bouton d'un raccourci ; son Tag est le Raccourci et son clic est déjà câblé
        /// </summary>
        public void AjouteRaccourci(ToolStripItem bouton)
        {
            tsRaccourcis.Items.Add(bouton);
        }

        /// <summary>
        /// Retire le bouton du raccourci d'index indexRaccourci
        /// </summary>
        public void SupprimeRaccourci(int indexRaccourci)
        {
            foreach (ToolStripItem bouton in tsRaccourcis.Items)
            {
                // Items whose Tag is not a Raccourci are skipped. If no index matches, nothing is
                // removed.
                if (bouton.Tag is Raccourci && ((Raccourci)bouton.Tag).Index == indexRaccourci)
                {
                    tsRaccourcis.Items.Remove(bouton);
                    // Returning right after Remove stops the foreach from moving on over a
                    // collection it has just changed, which would throw.
                    return;
                }
            }
        }

        /// <summary>
        /// Ajoute un événement en tête de liste ; ignoré tant que la télécommande est masquée
        /// </summary>
        public static void AjoutEvenement(Evenement evenement)
        {
            // Events that arrive while the form is hidden are dropped, not buffered, so showing it
            // again lists only later events.
            if (pBase != null && pBase.Visible)
                pBase.InvokeMethod(new AjoutEvenementHandler(pBase.AjouteLigne), evenement);
        }

        private void AjouteLigne(Evenement evenement)
        {
            // Date uses the "G" format of the current culture. The name is trimmed, so a missing
            // first name leaves no trailing space.
            ListViewItem item = new ListViewItem(new string[] { evenement.Date.ToString("G"), TypeEvenements.GetLibelle(evenement.Nature), evenement.LibelleLecteur, (evenement.Nom + " " + evenement.Prenom).Trim() });
            item.ForeColor = TypeEvenements.GetCouleur(evenement.Nature);
            lstEvenements.Items.Insert(0, item);
            // Example: with 50 rows, a new row inserted at index 0 pushes the oldest to index 50,
            // which is removed, leaving 50.
            if (lstEvenements.Items.Count > MaxEvenements)
                lstEvenements.Items.RemoveAt(MaxEvenements);
        }

        /// <summary>
        /// L'instance est réutilisée : une fermeture par l'utilisateur la masque seulement
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Other close reasons, such as application shutdown, leave Cancel alone, so the form
            // really closes.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            // The base is still called, so FormClosing handlers see the cancelled close.
            base.OnFormClosing(e);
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
            this.tsRaccourcis = new System.Windows.Forms.ToolStrip();
            this.lstEvenements = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colEvenement = new System.Windows.Forms.ColumnHeader();
            this.colLecteur = new System.Windows.Forms.ColumnHeader();
            this.colNom = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // tsRaccourcis
            // 
            this.tsRaccourcis.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRaccourcis.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsRaccourcis.Location = new System.Drawing.Point(0, 0);
            this.tsRaccourcis.Name = "tsRaccourcis";
            this.tsRaccourcis.Size = new System.Drawing.Size(420, 25);
            // 
            // colDate
            // 
            this.colDate.Text = Langues.GetTraduction("strDate");
            this.colDate.Width = 120;
            // 
            // colEvenement
            // 
            this.colEvenement.Text = Langues.GetTraduction("strEvenement");
            this.colEvenement.Width = 120;
            // 
            // colLecteur
            // 
            this.colLecteur.Text = Langues.GetTraduction("strLecteur");
            this.colLecteur.Width = 80;
            // 
            // colNom
            // 
            this.colNom.Text = Langues.GetTraduction("strNom");
            this.colNom.Width = 80;
            // 
            // lstEvenements
            // 
            this.lstEvenements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colEvenement,
            this.colLecteur,
            this.colNom});
            this.lstEvenements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEvenements.FullRowSelect = true;
            this.lstEvenements.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstEvenements.Location = new System.Drawing.Point(0, 25);
            this.lstEvenements.Name = "lstEvenements";
            this.lstEvenements.Size = new System.Drawing.Size(420, 175);
            this.lstEvenements.View = System.Windows.Forms.View.Details;
            // 
            // FrmTelecommande
            // 
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.lstEvenements);
            this.Controls.Add(this.tsRaccourcis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmTelecommande";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Télécommande";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
