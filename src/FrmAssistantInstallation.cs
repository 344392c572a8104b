using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Assistant de création d'une installation : il crée la base et l'enregistre dans la table
    /// Installations, puis rend l'installation créée.
    /// </summary>
    public class FrmAssistantInstallation : ucForm
    {
        /// <summary>
        /// Installation créée, lue par l'appelant quand le résultat est OK
        /// </summary>
        public Installation Installation;

        private System.ComponentModel.IContainer components = null;

        public FrmAssistantInstallation()
        {
            InitializeComponent();
        }

        private void FrmAssistantInstallation_Load(object sender, EventArgs e)
        {
            ChargementAssistant();
        }

        /// <summary>
        /// Étapes de l'assistant : travail d'une étape ultérieure
        /// </summary>
        private void ChargementAssistant()
        {
            throw new NotImplementedException("FrmAssistantInstallation : assistant de création d'une installation");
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
            // FrmAssistantInstallation
            // 
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAssistantInstallation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Langues.GetTraduction("strCreationInstallation");
            this.Load += new System.EventHandler(this.FrmAssistantInstallation_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
