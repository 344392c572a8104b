/*
 * Lists manager profiles by overriding FrmListe. Chargement reads them in number order, and
 * Edition opens FrmProfil and returns the saved number and label. PeutSupprimer blocks profile 1,
 * and Suppression refuses any profile still assigned to a manager.
 */
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des profils gestionnaires. Le profil 1 (administrateur) et les profils attribués à un
    /// gestionnaire ne peuvent pas être supprimés.
    /// </summary>
    public class FrmProfils : FrmListe
    {
        public FrmProfils()
        {
            Name = "FrmProfils";
            Text = "Profils gestionnaires";
            AjouteColonne("IdProfil", "N°");
            AjouteColonne("Libelle", Langues.GetTraduction("strProfilGestionnaire"));
            MessageSuppression = "strSuppressionProfil";
            // The key matches the FrmProfilsGestionnaires right that FrmProfil checks to show its
            // OK button.
            Initialisation("FrmProfilsGestionnaires");
        }

        /// <summary>
        /// Charge la liste des profils
        /// </summary>
        protected override void Chargement()
        {
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT IdProfil, Libelle FROM ProfilsGestionnaires ORDER BY IdProfil");
            while (db.Read())
                lstListe.Rows.Add(db.GetInt("IdProfil"), db.GetString("Libelle"));
            db.Close();
        }

        protected override bool PeutSupprimer()
        {
            // Decided from the selected row's number alone; whether a manager uses the profile is
            // checked later in Suppression.
            return GetId() != 1;
        }

        protected override object[] Edition(int id)
        {
            FrmProfil frmProfil = new FrmProfil(id);
            if (frmProfil.ShowDialog() != DialogResult.OK)
                return null;
            // For a new profile, Index is the number read back after insertion, not 0.
            return new object[] { frmProfil.Profil.Index, frmProfil.Profil.Libelle };
        }

        protected override bool Suppression(int idProfil)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                // Un gestionnaire sans profil n'aurait plus aucun droit
                db.Requete("SELECT IdGestionnaire FROM Gestionnaires WHERE IdProfil = ?", idProfil);
                // One matching manager is enough to refuse, and returning false keeps the profile.
                if (db.Read())
                {
                    MessageBox.Show("Ce profil est attribué à au moins un gestionnaire.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The profile's rights rows are removed before the profile row itself.
                db.RequeteBase("DELETE FROM DroitsProfilsGestionnaires WHERE IdProfil = ?", idProfil);
                db.RequeteBase("DELETE FROM ProfilsGestionnaires WHERE IdProfil = ?", idProfil);
            }
            finally
            {
                db.Close();
            }
            return true;
        }
    }
}
