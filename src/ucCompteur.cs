using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Compteur posé sur un plan : son image et son libellé suivi de la valeur courante.
    /// </summary>
    public class ucCompteur : ucElement
    {
        private int Valeur;

        public ucCompteur(int index, int indexElement, string libelle, bool modeEdition)
            : base(index, indexElement, libelle, "Compteur", modeEdition)
        {
            // Un nouvel élément prend l'aspect du compteur par défaut
            if (index == 0 && FrmEditionSynoptique.CompteurDefaut != null)
            {
                Image1 = FrmEditionSynoptique.CompteurDefaut.Image1;
                Police = FrmEditionSynoptique.CompteurDefaut.Police;
                Couleur = FrmEditionSynoptique.CompteurDefaut.Couleur;
                ImageSize = FrmEditionSynoptique.CompteurDefaut.ImageSize;
                CouleurTexte = FrmEditionSynoptique.CompteurDefaut.CouleurTexte;
                UpdateEtat(0);
            }
            // En visualisation, la valeur peut être changée depuis le plan
            if (!ModeEdition && Droits.IsTotalControl("FrmSynoptique"))
            {
                ContextMenuStrip = new ContextMenuStrip();
                ContextMenuStrip.Items.Add(Langues.GetTraduction("strValeurCompteur"), null, new EventHandler(MenuValeur_Click));
            }
        }

        private void MenuValeur_Click(object sender, EventArgs e)
        {
            FrmSaisie frm = new FrmSaisie(TypesSaisie.Compteur, Texte, Valeur.ToString(), true);
            if (frm.ShowDialog() == DialogResult.OK)
                ModificationValeur(frm.Valeur);
        }

        /// <summary>
        /// Enregistre la valeur et l'envoie à la centrale du compteur ; le chemin local ne prévient
        /// pas le synoptique, l'élément se met donc à jour lui-même
        /// </summary>
        public void ModificationValeur(int valeur)
        {
            mdlDatabase db = new mdlDatabase();
            db.UpdateCompteur(IndexElement, valeur);
            db.Close();
            UpdateEtat(valeur);
        }

        public ucCompteur() : base(0, 0, Langues.GetTraduction("strCompteur"), "Compteur", false)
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
        /// L'état d'un compteur est sa valeur : elle est affichée après le libellé
        /// </summary>
        public override void UpdateEtat(int etat)
        {
            Valeur = etat;
            base.UpdateEtat(0);
            Disposition();
        }

        public override string GetEtat()
        {
            return Valeur.ToString();
        }

        protected override string TexteAffiche
        {
            get { return Texte + " : " + Valeur; }
        }
    }
}
