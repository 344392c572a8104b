/*
 * Lists the time slots by overriding FrmListe. Chargement fills the grid, Edition opens FrmPlage
 * and returns the row values, and Suppression deletes a slot and then refreshes the control units.
 */
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des plages horaires
    /// </summary>
    public class FrmPlages : FrmListe
    {
        public FrmPlages()
        {
            Name = "FrmPlages";
            Text = "Plages horaires";
            AjouteColonne("IdPlage", "N°");
            AjouteColonne("Libelle", Langues.GetTraduction("strPlage"));
            MessageSuppression = "strSuppressionPlage";
            // La zone des plages de la centrale est limitée à MAX_PLAGES
            Maximum = PlageHoraire.MAX_PLAGES;
            // The key passed here matches the FrmPlagesHoraires entry of FrmProfil.TypesDroits,
            // not the form Name set above.
            Initialisation("FrmPlagesHoraires");
        }

        /// <summary>
        /// Charge la liste des plages horaires
        /// </summary>
        protected override void Chargement()
        {
            mdlDatabase db = new mdlDatabase();
            foreach (PlageHoraire plage in db.GetPlagesHoraires())
                lstListe.Rows.Add(plage.Index, plage.Libelle);
            db.Close();
        }

        protected override object[] Edition(int id)
        {
            FrmPlage frmPlage = new FrmPlage(id);
            if (frmPlage.ShowDialog() != DialogResult.OK)
                return null;
            // The array follows the order of the columns added in the constructor: number first,
            // then label.
            return new object[] { frmPlage.PlageHoraire.Index, frmPlage.PlageHoraire.Libelle };
        }

        protected override bool Suppression(int idPlage)
        {
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Plages WHERE IdPlage = ?", idPlage);
            db.Close();

            // The control units are refreshed once the row is gone from the base.
            srvCommunication.MajCentrales();
            return true;
        }
    }
}
