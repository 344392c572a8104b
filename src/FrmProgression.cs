/*
 * Progress dialog that other threads drive through static methods, in one of two modes. With an
 * operation count, InvokeIncProgression steps the bar and re-estimates the time left every 50
 * steps. With a timeout, a one-second timer counts down and closes the form with Cancel at the
 * end. The static methods reach the most recently built instance through pBase and run its
 * handlers on the UI thread with Invoke. The form refuses to close until Fermeture is set, and
 * only FinOperation and InvokeFinOperation set it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Visor
{
    public partial class FrmProgression : Visor.ucForm
    {
        private delegate void IncProgressionDelagateHandler();
        /// <summary>
        /// Every constructor overwrites these static delegates and pBase, so the static methods
        /// target the latest form.
        /// </summary>
        private static IncProgressionDelagateHandler IncProgressionDelagate;

        private delegate void FinOperationDelagateHandler(DialogResult dialogResult);
        private static FinOperationDelagateHandler FinOperationDelagate;

        private delegate void SetMaximumDelagateHandler(int maximum);
        private static SetMaximumDelagateHandler SetMaximumDelagate;

        private static FrmProgression pBase;
        private DateTime Debut;
        /// <summary>
        /// Lowest estimate shown so far, in seconds; 0 means none yet.
        /// </summary>
        private int NbSecRestantes;
        private bool Fermeture;

        public FrmProgression(int nbOperation, string libelle)
        {
            InitializeComponent();

            IncProgressionDelagate = new IncProgressionDelagateHandler(IncProgression);
            FinOperationDelagate = new FinOperationDelagateHandler(FinOperation);
            SetMaximumDelagate = new SetMaximumDelagateHandler(FixeMaximum);

            this.progressBar1.Maximum = nbOperation;
            this.Text = libelle;
            pBase = this;
        }


        public FrmProgression(string libelle, int timeOut)
        {
            InitializeComponent();

            IncProgressionDelagate = new IncProgressionDelagateHandler(IncProgression);
            FinOperationDelagate = new FinOperationDelagateHandler(FinOperation);

            this.progressBar1.Maximum = timeOut;
            this.timer1.Enabled = true;
            this.Text = libelle;
            this.lblTempsRestant.Text = timeOut + " s.";
            pBase = this;
        }

        private void FrmProgression_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close, the user's included, until Fermeture is set.
            if (Fermeture == false)
                e.Cancel = true;
        }

        /// <summary>
        /// Does nothing once the bar is full. Every 50 steps, the time since Debut covers the last
        /// 50 steps: 2000 ms with Maximum 1000 and Value 100 gives 2000 / 50 * 900 = 36000 ms, so
        /// 36 s. The first estimate only seeds NbSecRestantes; the label changes only when a later
        /// estimate is lower, and Debut restarts for the next window.
        /// </summary>
        private void IncProgression()
        {
            if (this.progressBar1.Value == this.progressBar1.Maximum)
                return;

            if (this.progressBar1.Value == 0)
                Debut = DateTime.Now;

            if (this.progressBar1.Value % 50 == 0 && this.progressBar1.Value > 0)
            {
                TimeSpan ts = DateTime.Now - Debut;
                int nb = (int)(ts.TotalMilliseconds / 50.0 * (this.progressBar1.Maximum - this.progressBar1.Value));
                nb /= 1000;

                if (NbSecRestantes == 0)
                    NbSecRestantes = nb;

                if (nb < NbSecRestantes)
                {
                    this.lblTempsRestant.Text = nb + " s.";
                    NbSecRestantes = nb;
                }
                Debut = DateTime.Now;
            }
            this.progressBar1.Value += 1;
        }

        /// <summary>
        /// Invoke blocks the calling thread until IncProgression has run on the UI thread. Without
        /// a form nothing happens, and any exception goes to the console.
        /// </summary>
        public static void InvokeIncProgression()
        {
            try
            {
                if (pBase != null)
                    pBase.Invoke(IncProgressionDelagate);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void FixeMaximum(int maximum)
        {
            this.progressBar1.Maximum = maximum;
        }
 
        private void FinOperation(DialogResult dialogResult)
        {
            Fermeture = true;
            this.DialogResult = dialogResult;
            this.Close();
        }

        public static void InvokeFinOperation()
        {
            InvokeFinOperation(DialogResult.OK);
        }

        /// <summary>
        /// Waits 500 ms before closing. Fermeture is also set from the calling thread before the
        /// close runs on the UI thread.
        /// </summary>
        public static void InvokeFinOperation(DialogResult dialogResult)
        {
            try
            {
                Thread.Sleep(500);
                if (pBase != null)
                {
                    pBase.Fermeture = true;
                    pBase.Invoke(FinOperationDelagate, dialogResult);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Changes the bar's Maximum on the UI thread after construction.
        /// </summary>
        public static void SetMaximum(int maximum)
        {
            try
            {
                if (pBase != null)
                    pBase.Invoke(SetMaximumDelagate, maximum);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// In timeout mode each one-second tick adds 1, so Maximum is the timeout in seconds and
        /// the label shows Maximum minus Value. Reaching the end stops the timer and closes with
        /// Cancel; the tick runs on the UI thread, so it calls FinOperation directly.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            progressBar1.Value += 1;
            lblTempsRestant.Text = (progressBar1.Maximum - progressBar1.Value) + " s.";
            if (progressBar1.Value == progressBar1.Maximum)
            {
                timer1.Enabled = false;
                FinOperation(DialogResult.Cancel);
            }
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ProgressBar progressBar1;
 
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgression));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTempsRestant = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblTempsRestant
            // 
            resources.ApplyResources(this.lblTempsRestant, "lblTempsRestant");
            this.lblTempsRestant.Name = "lblTempsRestant";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmProgression
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTempsRestant);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgression";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProgression_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTempsRestant;
        private System.Windows.Forms.Timer timer1;

        #endregion
    }
}
