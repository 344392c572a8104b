/*
 * Shortcut element that sits on a plan and, outside edit mode, opens the plan whose Index equals
 * its IndexElement when clicked. A new shortcut (index 0) copies its look from
 * FrmEditionSynoptique.PlanDefaut when that default exists. Two browsable properties expose the
 * image size and first image to a property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Lien vers un autre plan (IndexElement = IdPlan) : un clic en visualisation affiche ce plan.
    /// </summary>
    public class ucRaccourciPlan : ucElement
    {
        public ucRaccourciPlan(int index, int indexElement, string libelle, bool modeEdition)
            : base(index, indexElement, libelle, "Plan", modeEdition)
        {
            // Un nouvel élément prend l'aspect du lien par défaut
            if (index == 0 && FrmEditionSynoptique.PlanDefaut != null)
            {
                // An index of 0 is what ucPlan passes for an element dropped from the list, before
                // the database insert gives it an id, so only fresh shortcuts take the default
                // look.
                Image1 = FrmEditionSynoptique.PlanDefaut.Image1;
                Police = FrmEditionSynoptique.PlanDefaut.Police;
                Couleur = FrmEditionSynoptique.PlanDefaut.Couleur;
                ImageSize = FrmEditionSynoptique.PlanDefaut.ImageSize;
                CouleurTexte = FrmEditionSynoptique.PlanDefaut.CouleurTexte;
                // Same order as ucPlan.AjouteElement: state 0 is applied only after the image and
                // colours are set.
                UpdateEtat(0);
            }
            // Only visualisation navigates; in edit mode the shortcut gets neither the hand cursor
            // nor a Click handler.
            if (!ModeEdition)
            {
                Cursor = Cursors.Hand;
                Click += new EventHandler(ucRaccourciPlan_Click);
            }
        }

        public ucRaccourciPlan() : base(0, 0, Langues.GetTraduction("strRaccourci"), "Plan", false)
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
        public ImagePlan Image
        {
            get { return Image1; }
            set { Image1 = value; }
        }

        /// <summary>
        /// Les plans sont frères dans le même conteneur : le bouton du plan visé le sélectionne
        /// </summary>
        private void ucRaccourciPlan_Click(object sender, EventArgs e)
        {
            // Parent is the ucPlan that added this element to its Controls, and that plan's parent
            // holds the ucPlan instances as siblings; a missing link means the element is not
            // placed yet.
            if (Parent == null || Parent.Parent == null) return;
            foreach (Control ctrl in Parent.Parent.Controls)
            {
                ucPlan plan = ctrl as ucPlan;
                if (plan != null && plan.Index == IndexElement)
                {
                    // PerformClick raises the target plan's toolbar button Click, so switching
                    // goes through the same handler as a user click on that button; the search
                    // stops at the first match.
                    plan.Button.PerformClick();
                    return;
                }
            }
        }
    }
}
