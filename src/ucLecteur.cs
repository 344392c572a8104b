/*
 * Defines the reader element drawn on a plan, built on ucElement. The constructor seeds its six
 * state images and display settings from the editor's default reader. It then either fills the
 * state list for editing or attaches the reader menu, depending on user rights. The named
 * properties expose the base slots Image1 to Image6 and the event-window settings in the property
 * grid under readable names. GetEtat turns the current state into a translated label.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing;

namespace Visor
{
	/// <summary>
	/// Description résumée de ucLecteur.
	/// </summary>
	public class ucLecteur : Visor.ucElement
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public ucLecteur(int index, int indexElement, String libelle, Boolean modeEdition):base(index, indexElement, libelle, "Lecteur", modeEdition)
		{
			// Initialisation des paramètres par défaut du lecteur
			if (index == 0 && FrmEditionSynoptique.LecteurDefaut!=null)
			{
				Normal = FrmEditionSynoptique.LecteurDefaut.Image1;
				Effraction = FrmEditionSynoptique.LecteurDefaut.Image2;
				PorteBloquee = FrmEditionSynoptique.LecteurDefaut.Image3;
				AccesLibre = FrmEditionSynoptique.LecteurDefaut.Image4;
				OuvertureMaintenue = FrmEditionSynoptique.LecteurDefaut.Image5;
				FermetureMaintenue = FrmEditionSynoptique.LecteurDefaut.Image6;
				Police = FrmEditionSynoptique.LecteurDefaut.Police;
				Couleur = FrmEditionSynoptique.LecteurDefaut.Couleur;
				TailleImage = FrmEditionSynoptique.LecteurDefaut.TailleImage;
				CouleurTexte = FrmEditionSynoptique.LecteurDefaut.CouleurTexte;
				UpdateEtat(0);
			}
			
			// The six labels are added in the same order as the cases in GetEtat, so a state's
			// position in the list follows that order.
			if (ModeEdition)
			{
				cboEtat.Items.Add(Langues.GetTraduction("strNormal"));
				cboEtat.Items.Add(Langues.GetTraduction("strEffraction"));
				cboEtat.Items.Add(Langues.GetTraduction("strBloque"));
				cboEtat.Items.Add(Langues.GetTraduction("strAccesLibre"));
				cboEtat.Items.Add(Langues.GetTraduction("strOuvertureMaintenue"));
				cboEtat.Items.Add(Langues.GetTraduction("strFermetureMaintenue"));
			}
			else
			{
				// Outside edit mode, the reader menu is offered only to users with total control
				// over FrmSynoptique; for anyone else, the menu is cleared to null.
				if (Droits.IsTotalControl("FrmSynoptique"))
					this.ContextMenuStrip = MenuLecteur;
				else
					this.ContextMenuStrip = null;
			}
		}
		
		/// <summary>
		/// Passes index 0 and edit mode off to the base. Because its body is empty, it copies no
		/// defaults, fills no state list and sets no menu.
		/// </summary>
		public ucLecteur() : base(0, 0, Langues.GetTraduction("strLecteur"), "Lecteur", false)
		{
		}
		
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if  (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Property-grid alias for the base ImageSize, shared by all six state images.
		/// </summary>
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images")]
		public Size TailleImage
		{
			get
			{return ImageSize;}
			set
			{ImageSize = value;}
		}

		#region Images
		/// <summary>
		/// Each state property maps to one base slot, from Normal on Image1 through
		/// FermetureMaintenue on Image6. Each is edited in the grid with the editor type named
		/// Visor.ucEditorAttribute.
		/// </summary>
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan Normal
		{
			get
			{return Image1;}
			set
			{Image1 = value;}
		}
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan Effraction
		{
			get
			{return Image2;}
			set
			{Image2 = value;}
		}
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan PorteBloquee
		{
			get
			{return Image3;}
			set
			{Image3 = value;}
		}
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan AccesLibre
		{
			get
			{return Image4;}
			set
			{Image4 = value;}
		}
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan OuvertureMaintenue
		{
			get
			{return Image5;}
			set
			{Image5 = value;}
		}
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Images"),
			System.ComponentModel.Description("Images"),
			System.ComponentModel.Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
		public ImagePlan FermetureMaintenue
		{
			get
			{return Image6;}
			set
			{Image6 = value;}
		}
		#endregion
		
		#region FrmEvènement
		/// <summary>
		/// Property-grid alias for the base AfficherFrmEvenement flag.
		/// </summary>
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("FenetreEvènement"),
			System.ComponentModel.Description("Fenêtre évènement")]
		public Boolean Afficher
		{
			get
			{return AfficherFrmEvenement;}
			set
			{AfficherFrmEvenement = value;}
		}
		/// <summary>
		/// Property-grid alias for the base PositionFrmEvenement alignment.
		/// </summary>
		[	System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("FenetreEvènement"),
			System.ComponentModel.Description("Fenêtre évènement")]
		public ContentAlignment PositionFenetre
		{
			get
			{return PositionFrmEvenement;}
			set
			{PositionFrmEvenement = value;}
		}
		#endregion
		
		/// <summary>
		/// Casts the integer Etat to Lecteur.Etat and returns the matching translated label. A
		/// value that matches none of the six cases falls through and returns an empty string.
		/// </summary>
		public override String GetEtat()
		{
			switch ((Lecteur.Etat)Etat)
			{	
				case Lecteur.Etat.Normal:
					return Langues.GetTraduction("strNormal");
				case Lecteur.Etat.Effraction:
					return Langues.GetTraduction("strEffraction");
				case Lecteur.Etat.Bloque:
					return Langues.GetTraduction("strBloque");
				case Lecteur.Etat.AccessLibre:
					return Langues.GetTraduction("strAccesLibre");
				case Lecteur.Etat.OuvertureMaintenue:
					return Langues.GetTraduction("strOuvertureMaintenue");
				case Lecteur.Etat.FermetureMaitenue:
					return Langues.GetTraduction("strFermetureMaintenue");
			}
			return "";
		}
	}
}
