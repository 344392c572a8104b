/*
 * Lets the user pick one image from the shared ImagesPlans list, with adding and removing images.
 * Changes stay pending in the list view items and in ImagesPlanASupprimer until OK, a double-click
 * or the no-image button calls SauvegardeImages, which writes them to the ImagesPlans table and
 * the shared list. Only when that succeeds is the choice put in ImagePlan and the dialog closed
 * with OK. Cancel closes without saving pending changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Visor
{
	public class FrmChoixImage : ucForm
	{
		private System.ComponentModel.IContainer components;
		private Button btnOK;
		private Button btnAnnuler;
		private Button btnAucune;
		private PictureBox picApercu;
		private GroupBox groupBox1;
		private ListView lstImages;
		private Button btnAjouter;
		private Button btnSupprimer;
		private ImageList imageList1;

		public int IdImage;
		public ImagePlan ImagePlan;

		/// <summary>
		/// Images removed from the view, deleted from the database only when SauvegardeImages runs.
		/// </summary>
		List<ImagePlan> ImagesPlanASupprimer = new List<ImagePlan>();

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Composants Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChoixImage));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.btnAucune = new System.Windows.Forms.Button();
			this.picApercu = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lstImages = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnAjouter = new System.Windows.Forms.Button();
			this.btnSupprimer = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picApercu)).BeginInit();
			this.groupBox1.SuspendLayout();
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
			this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// btnAucune
			// 
			resources.ApplyResources(this.btnAucune, "btnAucune");
			this.btnAucune.Name = "btnAucune";
			this.btnAucune.UseVisualStyleBackColor = true;
			this.btnAucune.Click += new System.EventHandler(this.btnAucune_Click);
			// 
			// picApercu
			// 
			resources.ApplyResources(this.picApercu, "picApercu");
			this.picApercu.Name = "picApercu";
			this.picApercu.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.picApercu);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lstImages
			// 
			this.lstImages.HideSelection = false;
			this.lstImages.LargeImageList = this.imageList1;
			resources.ApplyResources(this.lstImages, "lstImages");
			this.lstImages.MultiSelect = false;
			this.lstImages.Name = "lstImages";
			this.lstImages.UseCompatibleStateImageBehavior = false;
			this.lstImages.SelectedIndexChanged += new System.EventHandler(this.lstImages_SelectedIndexChanged);
			this.lstImages.DoubleClick += new System.EventHandler(this.lstImages_DoubleClick);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnAjouter
			// 
			resources.ApplyResources(this.btnAjouter, "btnAjouter");
			this.btnAjouter.Name = "btnAjouter";
			this.btnAjouter.UseVisualStyleBackColor = true;
			this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
			// 
			// btnSupprimer
			// 
			resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
			this.btnSupprimer.Name = "btnSupprimer";
			this.btnSupprimer.UseVisualStyleBackColor = true;
			this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
			// 
			// FrmChoixImage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnSupprimer);
			this.Controls.Add(this.btnAjouter);
			this.Controls.Add(this.lstImages);
			this.Controls.Add(this.btnAucune);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmChoixImage";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.picApercu)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public FrmChoixImage()
		{
			InitializeComponent();
			ChargementListeImages();
		}

		void ChargementListeImages()
		{
			foreach (ImagePlan planImage in ImagesPlans.Liste)
			{
				imageList1.Images.Add(planImage.Image);
				ListViewItem item = new ListViewItem(planImage.Libelle);
				// Each image is appended, so its index is the last one; ImageIndex and Tag tie the
				// item to its image for display and saving.
				item.ImageIndex = imageList1.Images.Count - 1;
				item.Tag = planImage;
				lstImages.Items.Add(item);
			}
			UpdateControls();
		}

		void UpdateControls()
		{
			// OK and Supprimer both need a selection; with MultiSelect off there is at most one.
			btnOK.Enabled = lstImages.SelectedItems.Count > 0;
			btnSupprimer.Enabled = btnOK.Enabled;
		}

		private void btnAjouter_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = Parametres.CurrentDirectory + @"\Icons";
			dlg.Filter = Langues.GetTraduction("strFichierImage") + " |*.jpg;*.bmp;*.gif;*.png";
			dlg.Multiselect = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// FileNames and SafeFileNames are parallel, so index i gives the full path and the
				// bare name of the same file; a file that fails to load is reported and the rest
				// are still added.
				for (int i = 0; i < dlg.FileNames.Count(); i++)
				{
					try
					{
						string strFileName = dlg.FileNames[i];
						string strSafeFileName = dlg.SafeFileNames[i];
						// Index 0 marks an image not yet in the database, which SauvegardeImages
						// inserts.
						ImagePlan nouvelleImage = new ImagePlan(0, Image.FromFile(strFileName), Outils.GetFileName(strSafeFileName));
						imageList1.Images.Add(nouvelleImage.Image);
						ListViewItem item = new ListViewItem(nouvelleImage.Libelle);
						item.ImageIndex = imageList1.Images.Count - 1;
						item.Tag = nouvelleImage;
						// Selecting each new item leaves the last added one selected, since only
						// one item can be selected.
						lstImages.Items.Add(item).Selected = true;
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		private void lstImages_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// With no selection SelectedItems[0] throws and the preview is cleared instead.
				picApercu.Image = ((ImagePlan)lstImages.SelectedItems[0].Tag).Image;
			}
			catch
			{
				picApercu.Image = null;
			}
			UpdateControls();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstImages.SelectedItems.Count > 0)
			{
				if (!SauvegardeImages())
					return;
				ImagePlan = (ImagePlan)lstImages.SelectedItems[0].Tag;
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// New images (Index 0) are inserted and get their database id back, renamed items are
		/// updated, and removed images are deleted. Any failure stops the remaining steps, is shown
		/// and returns false, so the dialog stays open, but the connection is always closed.
		/// </summary>
		bool SauvegardeImages()
		{
			mdlDatabase db = new mdlDatabase();
			try
			{
				foreach (ListViewItem item in lstImages.Items)
				{
					ImagePlan planImage = (ImagePlan)item.Tag;
					if (planImage.Index == 0)
					{
						if (db.AjouteImage("INSERT INTO ImagesPlans (Libelle,ImagePlan) VALUES ('" + (planImage.Libelle ?? "").Replace("'", "''") + "',?)", planImage.Image))
						{
							// If AjouteImage returns false the image keeps Index 0, is not added
							// to ImagesPlans, and the save still returns true.
							planImage.Index = db.GetIndex("ImagesPlans", "IdImage");
							ImagesPlans.Add(planImage);
						}
					}
					else if (planImage.Libelle != item.Text)
					{
						planImage.Libelle = item.Text;
						db.RequeteBase("UPDATE ImagesPlans SET Libelle= '" + (planImage.Libelle ?? "").Replace("'", "''") + "' WHERE IdImage = " + planImage.Index);
					}
				}
				foreach (ImagePlan planImageASuppr in ImagesPlanASupprimer)
				{
					db.RequeteBase("DELETE FROM ImagesPlans WHERE IdImage = " + planImageASuppr.Index);
					ImagesPlans.RemoveAt(planImageASuppr);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			finally
			{
				db.Close();
			}
			return true;
		}

		private void btnAucune_Click(object sender, EventArgs e)
		{
			if (!SauvegardeImages())
				return;
			// An empty ImagePlan is returned to mean no image, after pending changes are saved.
			ImagePlan = new ImagePlan();
			this.DialogResult = DialogResult.OK;
		}

		private void lstImages_DoubleClick(object sender, EventArgs e)
		{
			if (lstImages.SelectedItems.Count > 0)
			{
				if (!SauvegardeImages())
					return;
				ImagePlan = (ImagePlan)lstImages.SelectedItems[0].Tag;
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btnSupprimer_Click(object sender, EventArgs e)
		{
			if (lstImages.SelectedItems.Count > 0)
			{
				ImagesPlanASupprimer.Add((ImagePlan)lstImages.SelectedItems[0].Tag);
				// Removing only the item defers the delete; Cancel leaves the table unchanged.
				lstImages.SelectedItems[0].Remove();
			}
		}
	}
}
