/*
 * A door element built on ucElement, with one image for the closed door and one for the open door,
 * both shown in the designer's Images category. Setting either image also shows it at once in the
 * picture control. A door created with index 0 copies its images, font, colours and size from
 * FrmEditionSynoptique.PorteDefaut when that default exists. In edit mode the state combo box
 * lists both door states; otherwise the context menu is removed.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Timers;
using System.Data.SqlClient;

namespace Visor
{
	public class ucPorte : ucElement
	{
		private System.ComponentModel.IContainer components;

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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

        [Browsable(true), Category("Images"), Description("Images")]
        public Size TailleImage
        {
            get { return this.ImageSize; }
            set { this.ImageSize = value; }
        }

        [Browsable(true), Category("Images"), Description("Images")]
        [Editor("Visor.ucEditorAttribute" ,typeof(System.Drawing.Design.UITypeEditor))]
        public ImagePlan PorteFermee
        {
            get { return this.Image1; }
            // The picture shows whichever image was assigned last, not the one that matches the
            // current state.
            set { this.Image1 = value; this.picture.Image = Image1.Image; }
        }

        [Browsable(true), Category("Images"), Description("Images")]
        [Editor("Visor.ucEditorAttribute" ,typeof(System.Drawing.Design.UITypeEditor))]
        public ImagePlan PorteOuverte
        {
            get { return this.Image2; }
            set { this.Image2 = value; this.picture.Image = Image2.Image; }
        }

        public ucPorte(int index, int indexElement, string libelle, bool ModeEdition)
            : base(index, indexElement, libelle, "Porte", ModeEdition)
        {
            // Only index 0 takes the shared defaults; any other index keeps what the base
            // constructor set.
            if ((index == 0) &&(FrmEditionSynoptique.PorteDefaut !=null))
            {
                Image1 = FrmEditionSynoptique.PorteDefaut.Image1;
                Image2 = FrmEditionSynoptique.PorteDefaut.Image2;
                Police = FrmEditionSynoptique.PorteDefaut.Police;
                Couleur = FrmEditionSynoptique.PorteDefaut.Couleur;
                ImageSize = FrmEditionSynoptique.PorteDefaut.ImageSize;
                CouleurTexte = FrmEditionSynoptique.PorteDefaut.CouleurTexte;
                // Called only after every default has been copied.
                UpdateEtat(0);
            }
            if (ModeEdition)
            {
                cboEtat.Items.Add("PorteOuverte");
                cboEtat.Items.Add("PorteFermee");
            }
            else
            {
                this.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Passes index 0 and non-edit mode, so a door built this way picks up PorteDefaut when it
        /// is set and has no context menu.
        /// </summary>
        public ucPorte():base(0,0,Langues.GetTraduction("strPorte"),"Porte",false)
        {
            
        }
        
    }
}
