using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Liste des groupes d'accès. En mode popup (CenterScreen), un double-clic renvoie le groupe
    /// choisi dans Groupe au lieu d'ouvrir l'éditeur.
    /// </summary>
    public class FrmGroupes : FrmListe
    {
        /// <summary>
        /// Groupe choisi en mode popup
        /// </summary>
        public Groupe Groupe;

        public FrmGroupes()
        {
            Name = "FrmGroupes";
            Text = Langues.GetTraduction("strGroupes");
            AjouteColonne("IdGroupe", "N°");
            AjouteColonne("Libelle", Langues.GetTraduction("strGroupe"));
            MessageSuppression = "strSuppressionGroupe";
            // La zone des groupes de la centrale est limitée à MAX_GROUPES
            Maximum = Groupe.MAX_GROUPES;
            Initialisation(this.Name);
        }

        /// <summary>
        /// Charge la liste des groupes
        /// </summary>
        protected override void Chargement()
        {
            mdlDatabase db = new mdlDatabase();
            foreach (Groupe groupe in db.GetGroupes())
                lstListe.Rows.Add(groupe.Index, groupe.Libelle);
            db.Close();
        }

        protected override object[] Edition(int id)
        {
            FrmGroupe frmGroupe = new FrmGroupe(id);
            if (frmGroupe.ShowDialog() != DialogResult.OK)
                return null;
            return new object[] { frmGroupe.Groupe.Index, frmGroupe.Groupe.Libelle };
        }

        protected override bool Suppression(int idGroupe)
        {
            mdlDatabase db = new mdlDatabase();
            db.RequeteBase("DELETE FROM Groupes WHERE IdGroupe = ?", idGroupe);
            db.RequeteBase("DELETE FROM GroupeLecteurs WHERE IdGroupe = ?", idGroupe);
            db.Close();

            srvCommunication.MajCentrales();
            return true;
        }

        protected override void lstListe_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (lstListe.SelectedRows.Count == 0)
                return;

            if (ModePopup)
            {
                // Le groupe choisi est rendu à l'appelant au lieu d'ouvrir l'éditeur
                Groupe = new Groupe(GetId(), lstListe.SelectedRows[0].Cells[1].Value.ToString());
                DialogResult = DialogResult.OK;
            }
            else
                Modification();
        }
    }
}
