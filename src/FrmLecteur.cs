using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Configuration d'un lecteur (ligne de la table Lecteurs) ; le Tag du noeud est IdLecteur.
    /// Plusieurs lecteurs peuvent être ouverts à la fois.
    /// </summary>
    public class FrmLecteur : FormPerso
    {
        private TreeNode Node;

        private System.ComponentModel.IContainer components = null;

        public FrmLecteur(TreeNode node)
        {
            Node = node;

            InitializeComponent();

            Name = "FrmLecteur" + node.Tag;
            Text = node.Text;
        }

        private void FrmLecteur_Load(object sender, EventArgs e)
        {
            ChargementLecteur();
        }

        /// <summary>
        /// Chargement et édition des paramètres du lecteur : travail d'une étape ultérieure
        /// </summary>
        private void ChargementLecteur()
        {
            throw new NotImplementedException("FrmLecteur : édition d'un lecteur");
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
            // FrmLecteur
            // 
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Name = "FrmLecteur";
            this.Load += new System.EventHandler(this.FrmLecteur_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
