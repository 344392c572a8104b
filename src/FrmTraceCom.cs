using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Trace des trames échangées avec les centrales (Alt+Ctrl+V dans l'état des équipements).
    /// Les traces ne sont gardées que pendant que la fenêtre est ouverte.
    /// </summary>
    public class FrmTraceCom : ucForm
    {
        /// <summary>
        /// Nombre de lignes gardées dans la liste
        /// </summary>
        private const int MaxLignes = 1000;

        /// <summary>
        /// Fenêtre ouverte, null sinon
        /// </summary>
        private static FrmTraceCom pBase;

        private delegate void AjoutTraceHandler(string ligne);

        private System.ComponentModel.IContainer components = null;
        private ListBox lstTrace;

        public FrmTraceCom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ouvre la fenêtre de trace, ou l'active si elle est déjà ouverte
        /// </summary>
        public static void ShowCommunication()
        {
            if (pBase == null || pBase.IsDisposed)
                pBase = new FrmTraceCom();
            pBase.Show();
            pBase.Activate();
        }

        /// <summary>
        /// Ajoute une ligne de trace ; appelé par les threads de polling, sans effet si la fenêtre
        /// est fermée
        /// </summary>
        public static void AjoutTrace(int indexCentrale, string message)
        {
            FrmTraceCom frm = pBase;
            if (frm != null)
                frm.InvokeMethod(new AjoutTraceHandler(frm.AjouteLigne), DateTime.Now.ToString("HH:mm:ss.fff") + " [" + indexCentrale + "] " + message);
        }

        private void AjouteLigne(string ligne)
        {
            lstTrace.Items.Add(ligne);
            if (lstTrace.Items.Count > MaxLignes)
                lstTrace.Items.RemoveAt(0);
            lstTrace.TopIndex = lstTrace.Items.Count - 1;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            pBase = null;
            base.OnFormClosed(e);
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
            this.lstTrace = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstTrace
            // 
            this.lstTrace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTrace.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.lstTrace.HorizontalScrollbar = true;
            this.lstTrace.IntegralHeight = false;
            this.lstTrace.Location = new System.Drawing.Point(0, 0);
            this.lstTrace.Name = "lstTrace";
            this.lstTrace.Size = new System.Drawing.Size(600, 400);
            // 
            // FrmTraceCom
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lstTrace);
            this.Name = "FrmTraceCom";
            this.Text = "Trace des communications";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
