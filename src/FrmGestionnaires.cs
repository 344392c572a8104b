/*
 * Fills the generic FrmListe with managers and supplies its hooks. The constructor declares four
 * columns and then calls Initialisation. Chargement adds one row per manager, ordered by name.
 * PeutSupprimer protects manager 1 and the connected manager. Edition opens FrmGestionnaire and
 * returns the new row values. Suppression deletes the row.
 */
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des gestionnaires. Le gestionnaire 1 (administrateur) et le gestionnaire connecté ne
    /// peuvent pas être supprimés.
    /// </summary>
    public class FrmGestionnaires : FrmListe
    {
        public FrmGestionnaires()
        {
            Name = "FrmGestionnaires";
            Text = "Gestionnaires";
            AjouteColonne("IdGestionnaire", "N°");
            AjouteColonne("Nom", Langues.GetTraduction("strNom"));
            AjouteColonne("Prenom", Langues.GetTraduction("strPrenom"));
            AjouteColonne("Profil", Langues.GetTraduction("strProfilGestionnaire"));
            MessageSuppression = "strSuppressionGestionnaire";
            // Called last, once the columns and the deletion message are set.
            Initialisation(this.Name);
        }

        /// <summary>
        /// Charge la liste des gestionnaires
        /// </summary>
        protected override void Chargement()
        {
            mdlDatabase db = new mdlDatabase();
            // The LEFT JOIN keeps managers that have no matching profile.
            db.Requete("SELECT Gestionnaires.IdGestionnaire, Gestionnaires.Nom, Gestionnaires.Prenom, ProfilsGestionnaires.Libelle FROM Gestionnaires LEFT JOIN ProfilsGestionnaires ON Gestionnaires.IdProfil = ProfilsGestionnaires.IdProfil ORDER BY Gestionnaires.Nom");
            while (db.Read())
                lstListe.Rows.Add(db.GetInt("IdGestionnaire"), db.GetString("Nom"), db.GetString("Prenom"), db.GetString("Libelle"));
            db.Close();
        }

        protected override bool PeutSupprimer()
        {
            // Id 1 is never deletable; when no manager is connected, only id 1 is protected.
            return GetId() != 1
                && (CurrentInstallation.Gestionnaire == null || GetId() != CurrentInstallation.Gestionnaire.Index);
        }

        protected override object[] Edition(int id)
        {
            FrmGestionnaire frmGestionnaire = new FrmGestionnaire(id);
            // Returns null when the edit dialog is not confirmed with OK.
            if (frmGestionnaire.ShowDialog() != DialogResult.OK)
                return null;
            Gestionnaire gestionnaire = frmGestionnaire.Gestionnaire;
            // Array order matches the four columns.
            return new object[] { gestionnaire.Index, gestionnaire.Nom, gestionnaire.Prenom, gestionnaire.Profil };
        }

        protected override bool Suppression(int idGestionnaire)
        {
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Gestionnaires WHERE IdGestionnaire = ?", idGestionnaire);
            db.Close();
            return true;
        }
    }
}
