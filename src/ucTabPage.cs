/*
 * Builds a fixed-size white panel for one event: a bold header in the event type's colour with the
 * date and type label, above a label filling the rest with reader, holder name and identifier.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Page de la fenêtre d'évènements du synoptique : affiche un évènement (date, nature dans sa
    /// couleur, lecteur, utilisateur, identifiant).
    /// </summary>
    public class ucTabPage : UserControl
    {
        public ucTabPage(Evenement evenement)
        {
            Size = new Size(139, 250);
            BackColor = Color.White;

            // When the event carries no reader label, it is looked up by reader id; an unknown id
            // leaves it empty.
            string lecteur = evenement.LibelleLecteur;
            if (string.IsNullOrEmpty(lecteur))
            {
                Lecteur lect = Lecteurs.Get(evenement.IdLecteur);
                lecteur = (lect != null) ? lect.Libelle : "";
            }

            Label lblDetail = new Label();
            lblDetail.Dock = DockStyle.Fill;
            // An identifier of 0 shows as an empty last line.
            lblDetail.Text = lecteur + "\n\n" + evenement.Nom + " " + evenement.Prenom
                + "\n" + (evenement.Identifiant == 0 ? "" : evenement.Identifiant.ToString());

            Label lblNature = new Label();
            lblNature.Dock = DockStyle.Top;
            lblNature.AutoSize = false;
            lblNature.Height = 48;
            lblNature.Font = new Font(Font, FontStyle.Bold);
            lblNature.ForeColor = TypeEvenements.GetCouleur(evenement.Nature);
            lblNature.Text = evenement.Date.ToString("G") + "\n" + TypeEvenements.GetLibelle(evenement.Nature);

            // Fill is added before Top because docking is laid out from the last-added control
            // back. The header therefore takes the top 48 pixels and the detail fills what
            // remains.
            Controls.Add(lblDetail);
            Controls.Add(lblNature);
        }
    }
}
