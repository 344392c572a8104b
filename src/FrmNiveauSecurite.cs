/*
 * Shows the stored security level as one of three radio buttons. On OK, it writes the chosen level
 * (0, 1 or 2) to the database and then calls srvCommunication.MajCentrales.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
	public class FrmNiveauSecurite : ucForm
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Label label1;
        private RadioButton rdNiveau1;
        private RadioButton rdNiveau2;
        private RadioButton rdNiveau3;
        private Button btnOK;
        private Button btnAnnuler;

		public FrmNiveauSecurite()
		{
			InitializeComponent();

			// Stored levels 0, 1 and 2 select the three buttons in order. Any other stored value
			// leaves no button checked.
			switch (CurrentInstallation.NiveauSecurite)
			{
                case 0: rdNiveau1.Checked = true;
					break;
                case 1: rdNiveau2.Checked = true;
					break;
                case 2: rdNiveau3.Checked = true;
					break;
			}

			// Without total control on this form, OK is hidden, so the dialog can only be
			// cancelled and nothing is written.
			btnOK.Visible = Droits.IsTotalControl("FrmNiveauSecurite");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			mdlDatabase mdl = new mdlDatabase();
            mdl.UpdateNiveauSecurite(GetNiveauSecurite());
            mdl.Close();

            srvCommunication.MajCentrales();

			DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Any state other than the first or second button checked, including no button checked,
		/// yields 2.
		/// </summary>
		private int GetNiveauSecurite()
		{
			if (rdNiveau1.Checked) return 0;
            else if (rdNiveau2.Checked) return 1;
            else return 2;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNiveauSecurite));
            this.label1 = new System.Windows.Forms.Label();
            this.rdNiveau1 = new System.Windows.Forms.RadioButton();
            this.rdNiveau2 = new System.Windows.Forms.RadioButton();
            this.rdNiveau3 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rdNiveau1
            // 
            resources.ApplyResources(this.rdNiveau1, "rdNiveau1");
            this.rdNiveau1.Name = "rdNiveau1";
            this.rdNiveau1.TabStop = true;
            this.rdNiveau1.UseVisualStyleBackColor = true;
            // 
            // rdNiveau2
            // 
            resources.ApplyResources(this.rdNiveau2, "rdNiveau2");
            this.rdNiveau2.Name = "rdNiveau2";
            this.rdNiveau2.TabStop = true;
            this.rdNiveau2.UseVisualStyleBackColor = true;
            // 
            // rdNiveau3
            // 
            resources.ApplyResources(this.rdNiveau3, "rdNiveau3");
            this.rdNiveau3.Name = "rdNiveau3";
            this.rdNiveau3.TabStop = true;
            this.rdNiveau3.UseVisualStyleBackColor = true;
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
            // FrmNiveauSecurite
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.rdNiveau3);
            this.Controls.Add(this.rdNiveau2);
            this.Controls.Add(this.rdNiveau1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNiveauSecurite";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
