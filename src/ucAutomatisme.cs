/*
 * Shows an automation output on a plan with two images: AutoOFF for state 0 and AutoON for state
 * 1, backed by the base element's first two image slots. A new element copies its look from the
 * editor's default automation. In edit mode it fills the base state list so the preview can switch
 * between both images.
 */
using System.ComponentModel;
using System.Drawing;

namespace Visor
{
    /// <summary>
    /// Automatisme posé sur un plan : image AutoOFF (état 0) ou AutoON (état 1).
    /// </summary>
    public class ucAutomatisme : ucElement
    {
        public ucAutomatisme(int index, int indexElement, string libelle, bool modeEdition)
            : base(index, indexElement, libelle, "Automatisme", modeEdition)
        {
            // Un nouvel élément prend l'aspect de l'automatisme par défaut
            if (index == 0 && FrmEditionSynoptique.AutomatismeDefaut != null)
            {
                // These assignments mark ElementModifie, so a new element copied from the default
                // look starts out as needing a save.
                Image1 = FrmEditionSynoptique.AutomatismeDefaut.Image1;
                Image2 = FrmEditionSynoptique.AutomatismeDefaut.Image2;
                Police = FrmEditionSynoptique.AutomatismeDefaut.Police;
                Couleur = FrmEditionSynoptique.AutomatismeDefaut.Couleur;
                ImageSize = FrmEditionSynoptique.AutomatismeDefaut.ImageSize;
                CouleurTexte = FrmEditionSynoptique.AutomatismeDefaut.CouleurTexte;
                UpdateEtat(0);
            }
            if (ModeEdition)
            {
                // Row order matters because the base uses the combo's SelectedIndex as the state:
                // Inactif selects Image1 and Actif selects Image2.
                cboEtat.Items.Add(Langues.GetTraduction("strInactif"));
                cboEtat.Items.Add(Langues.GetTraduction("strActif"));
            }
        }

        /// <summary>
        /// Passes index 0, yet unlike the main constructor it neither copies the default look nor
        /// fills the state list.
        /// </summary>
        public ucAutomatisme() : base(0, 0, Langues.GetTraduction("strAutomatisme"), "Automatisme", false)
        {
        }

        [Browsable(true), Category("Images"), Description("Images")]
        public Size TailleImage
        {
            get { return ImageSize; }
            set { ImageSize = value; }
        }

        [Browsable(true), Category("Images"), Description("Images")]
        [Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
        public ImagePlan AutoOFF
        {
            get { return Image1; }
            set { Image1 = value; }
        }

        [Browsable(true), Category("Images"), Description("Images")]
        [Editor("Visor.ucEditorAttribute", typeof(System.Drawing.Design.UITypeEditor))]
        public ImagePlan AutoON
        {
            get { return Image2; }
            set { Image2 = value; }
        }

        public override string GetEtat()
        {
            // Only state 1 reads as active; every other value is reported as inactive.
            return Langues.GetTraduction(Etat == 1 ? "strActif" : "strInactif");
        }
    }
}
