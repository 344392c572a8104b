namespace Visor
{
	partial class FrmAutoDetection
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutoDetection));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lstUTL = new System.Windows.Forms.DataGridView();
			this.Image = new System.Windows.Forms.DataGridViewImageColumn();
			this.AdresseMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AdresseIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Menus = new System.Windows.Forms.ToolStrip();
			this.btnRechercher = new System.Windows.Forms.ToolStripButton();
			this.btnConfigurer = new System.Windows.Forms.ToolStripButton();
			this.btnVosAdressesIP = new System.Windows.Forms.ToolStripDropDownButton();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.lstUTL)).BeginInit();
			this.Menus.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Centrale-acces.png");
			// 
			// lstUTL
			// 
			this.lstUTL.AllowUserToAddRows = false;
			this.lstUTL.AllowUserToDeleteRows = false;
			this.lstUTL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstUTL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Image,
			this.AdresseMAC,
			this.AdresseIP});
			resources.ApplyResources(this.lstUTL, "lstUTL");
			this.lstUTL.MultiSelect = false;
			this.lstUTL.Name = "lstUTL";
			this.lstUTL.ReadOnly = true;
			this.lstUTL.RowTemplate.Height = 32;
			this.lstUTL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lstUTL.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstUTL_CellDoubleClick);
			// 
			// Image
			// 
			resources.ApplyResources(this.Image, "Image");
			this.Image.Name = "Image";
			this.Image.ReadOnly = true;
			// 
			// AdresseMAC
			// 
			resources.ApplyResources(this.AdresseMAC, "AdresseMAC");
			this.AdresseMAC.Name = "AdresseMAC";
			this.AdresseMAC.ReadOnly = true;
			this.AdresseMAC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.AdresseMAC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AdresseIP
			// 
			resources.ApplyResources(this.AdresseIP, "AdresseIP");
			this.AdresseIP.Name = "AdresseIP";
			this.AdresseIP.ReadOnly = true;
			this.AdresseIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.AdresseIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Menus
			// 
			this.Menus.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.Menus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnRechercher,
			this.btnConfigurer,
			this.btnVosAdressesIP});
			resources.ApplyResources(this.Menus, "Menus");
			this.Menus.Name = "Menus";
			// 
			// btnRechercher
			// 
			this.btnRechercher.Image = global::Visor.Properties.Resources.Rechercher;
			resources.ApplyResources(this.btnRechercher, "btnRechercher");
			this.btnRechercher.Name = "btnRechercher";
			this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
			// 
			// btnConfigurer
			// 
			this.btnConfigurer.Image = global::Visor.Properties.Resources.Configurer;
			resources.ApplyResources(this.btnConfigurer, "btnConfigurer");
			this.btnConfigurer.Name = "btnConfigurer";
			this.btnConfigurer.Click += new System.EventHandler(this.btnConfigurer_Click);
			// 
			// btnVosAdressesIP
			// 
			this.btnVosAdressesIP.Image = global::Visor.Properties.Resources.AdresseIP;
			resources.ApplyResources(this.btnVosAdressesIP, "btnVosAdressesIP");
			this.btnVosAdressesIP.Name = "btnVosAdressesIP";
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Maximum = 5;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Step = 1;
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
			this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FrmAutoDetection
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.Menus);
			this.Controls.Add(this.lstUTL);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAutoDetection";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FrmAutoDetection_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutoDetection_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.lstUTL)).EndInit();
			this.Menus.ResumeLayout(false);
			this.Menus.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.DataGridView lstUTL;
		private System.Windows.Forms.ToolStrip Menus;
		private System.Windows.Forms.ToolStripButton btnRechercher;
		private System.Windows.Forms.ToolStripButton btnConfigurer;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripDropDownButton btnVosAdressesIP;
		private System.Windows.Forms.DataGridViewImageColumn Image;
		private System.Windows.Forms.DataGridViewTextBoxColumn AdresseMAC;
		private System.Windows.Forms.DataGridViewTextBoxColumn AdresseIP;
	}
}
