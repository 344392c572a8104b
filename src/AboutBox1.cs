using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// A propos : nom du logiciel, version et site internet
    /// </summary>
    public class AboutBox1 : ucForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picApropos;
        private Label lblNom;
        private Label lblVersion;
        private LinkLabel lnkSite;
        private Button btnOK;

        public AboutBox1()
        {
            InitializeComponent();

            Text = Properties.Resources.Nom;
            lblNom.Text = Properties.Resources.Nom;
            lblVersion.Text = Langues.GetTraduction("strVersion") + " " + typeof(AboutBox1).Assembly.GetName().Version;
            lnkSite.Text = Properties.Resources.WebSite;
        }

        private void lnkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(lnkSite.Text);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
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
            this.picApropos = new System.Windows.Forms.PictureBox();
            this.lblNom = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lnkSite = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picApropos)).BeginInit();
            this.SuspendLayout();
            // 
            // picApropos
            // 
            this.picApropos.Image = Visor.Properties.Resources.Apropos;
            this.picApropos.Location = new System.Drawing.Point(12, 12);
            this.picApropos.Name = "picApropos";
            this.picApropos.Size = new System.Drawing.Size(128, 128);
            this.picApropos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picApropos.TabStop = false;
            // 
            // lblNom
            // 
            this.lblNom.AutoSize = true;
            this.lblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblNom.Location = new System.Drawing.Point(152, 20);
            this.lblNom.Name = "lblNom";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(152, 56);
            this.lblVersion.Name = "lblVersion";
            // 
            // lnkSite
            // 
            this.lnkSite.AutoSize = true;
            this.lnkSite.Location = new System.Drawing.Point(152, 84);
            this.lnkSite.Name = "lnkSite";
            this.lnkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSite_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(257, 117);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(344, 152);
            this.Controls.Add(this.picApropos);
            this.Controls.Add(this.lblNom);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lnkSite);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picApropos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
