using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Listing des utilisateurs à partir des requêtes enregistrées (Requetes.Type = 1)
    /// </summary>
    public class FrmListing : FormPerso
    {
        /// <summary>
        /// Vrai pour exécuter une requête depuis un raccourci, sans la liste des requêtes
        /// </summary>
        private bool ModeExecution;

        private System.ComponentModel.IContainer components = null;

        public FrmListing()
        {
            InitializeComponent();
        }

        public FrmListing(bool modeExecution)
        {
            ModeExecution = modeExecution;

            InitializeComponent();
        }

        /// <summary>
        /// Exécute la requête d'un raccourci et affiche, imprime ou exporte le résultat
        /// </summary>
        /// <param name="parametre1">"IdRequete,Resultat,Format[,Dossier,Compresser]"</param>
        /// <param name="parametre2">"Contact,Compresser,Supprimer" ou "" (pas d'envoi)</param>
        public void ExecutionRequete(string parametre1, string parametre2, Form parent)
        {
            throw new NotImplementedException("FrmListing : exécution d'une requête");
        }

        private void FrmListing_Load(object sender, EventArgs e)
        {
            ChargementRequetes();
        }

        /// <summary>
        /// Liste des requêtes et exécution : travail d'une étape ultérieure
        /// </summary>
        private void ChargementRequetes()
        {
            throw new NotImplementedException("FrmListing : liste des requêtes");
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
            this.SuspendLayout();
            // 
            // FrmListing
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "FrmListing";
            this.PleinEcran = true;
            this.Load += new System.EventHandler(this.FrmListing_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
