namespace Visor
{
	partial class FrmSaisie
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaisie));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.lblSaisie = new System.Windows.Forms.Label();
			this.txtSaisie = new ucTextBox();
			this.picMdp = new System.Windows.Forms.PictureBox();
			this.picSaisie = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picMdp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSaisie)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAnnuler
			// 
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// lblSaisie
			// 
			resources.ApplyResources(this.lblSaisie, "lblSaisie");
			this.lblSaisie.Name = "lblSaisie";
			// 
			// txtSaisie
			// 
			resources.ApplyResources(this.txtSaisie, "txtSaisie");
			this.txtSaisie.Name = "txtSaisie";
			// 
			// picMdp
			// 
			resources.ApplyResources(this.picMdp, "picMdp");
			this.picMdp.Name = "picMdp";
			this.picMdp.TabStop = false;
			// 
			// picSaisie
			// 
			resources.ApplyResources(this.picSaisie, "picSaisie");
			this.picSaisie.Name = "picSaisie";
			this.picSaisie.TabStop = false;
			// 
			// FrmSaisie
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnnuler;
			this.Controls.Add(this.picSaisie);
			this.Controls.Add(this.picMdp);
			this.Controls.Add(this.txtSaisie);
			this.Controls.Add(this.lblSaisie);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSaisie";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.picMdp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSaisie)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.Label lblSaisie;
		private ucTextBox txtSaisie;
		private System.Windows.Forms.PictureBox picMdp;
		private System.Windows.Forms.PictureBox picSaisie;
	}
}
