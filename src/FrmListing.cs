using System;
using System.Linq;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Listing des utilisateurs à partir des requêtes enregistrées (Requetes.Type = 1)
    /// </summary>
    public class FrmListing : FormPerso
    {
        /// <summary>
        /// Jointure des libellés, celle de FrmUtilisateurs
        /// </summary>
        private const string Jointure = "SELECT Utilisateurs.*, Groupes.Libelle AS LibelleGroupe, Plages.Libelle AS LibellePlage" +
            " FROM Groupes RIGHT JOIN (Plages RIGHT JOIN Utilisateurs ON Plages.[IdPlage] = Utilisateurs.[Plage]) ON Groupes.[IdGroupe] = Utilisateurs.[Groupe1]";

        /// <summary>
        /// Vrai pour exécuter une requête depuis un raccourci, sans la liste des requêtes
        /// </summary>
        private bool ModeExecution;

        /// <summary>
        /// Identifiants des utilisateurs, relus à chaque exécution
        /// </summary>
        private Identifiants Ids;

        private System.ComponentModel.IContainer components = null;
        private ucRequetes lstRequetes;

        public FrmListing() : this(false)
        {
        }

        public FrmListing(bool modeExecution)
        {
            ModeExecution = modeExecution;

            InitializeComponent();

            // Noms attendus par FrmRequete et les ucCritere* : "Champ_TypeCritere" ; trois parties
            // pour un résultat sans filtre ni tri. Les champs complémentaires restent les derniers :
            // Requetes.Resultats garde la position des colonnes.
            lstRequetes.AjouteColonne("IdUtilisateur", "");
            lstRequetes.AjouteColonne("Nom_Texte", Langues.GetTraduction("strNom"));
            lstRequetes.AjouteColonne("Prenom_Texte", Langues.GetTraduction("strPrenom"));
            lstRequetes.AjouteColonne("Groupe1_Groupe", Langues.GetTraduction("strGroupe"));
            lstRequetes.AjouteColonne("Plage_Plage", Langues.GetTraduction("strPlage"));
            lstRequetes.AjouteColonne("Statut_Statut", "Statut");
            lstRequetes.AjouteColonne("DateDebut_Date", "Début");
            lstRequetes.AjouteColonne("DateFin_Date", "Fin");
            lstRequetes.AjouteColonne("Presence_Presence", "Présence");
            lstRequetes.AjouteColonne("Alarme_Bool", "Alarme");
            lstRequetes.AjouteColonne("RazAPB_Bool", "RazAPB");
            lstRequetes.AjouteColonne("Passe_Bool", "Passe");
            lstRequetes.AjouteColonne("Accompagne_Bool", "Accompagné");
            lstRequetes.AjouteColonne("Identifiants_Liste_Resultat", "Identifiants");
            foreach (ChampComp champ in Preferences.Champs)
            {
                lstRequetes.AjouteColonne(champ.GetNom() + "_Texte", champ.Libelle);
            }
            lstRequetes.Initialisation(1, "Utilisateurs", Jointure, AjoutLigne, ModeExecution, Droits.IsReadOnly(Name));
        }

        /// <summary>
        /// Exécute la requête d'un raccourci et affiche, imprime ou exporte le résultat
        /// </summary>
        /// <param name="parametre1">"IdRequete,Resultat,Format[,Dossier,Compresser]"</param>
        /// <param name="parametre2">"Contact,Compresser,Supprimer" ou "" (pas d'envoi)</param>
        public void ExecutionRequete(string parametre1, string parametre2, Form parent)
        {
            lstRequetes.ExecutionRequete(parametre1, parametre2, parent);
        }

        private void AjoutLigne(ucDataGridView liste, mdlDatabase db)
        {
            if (liste.RowCount == 0)
            {
                mdlDatabase dbIdentifiants = new mdlDatabase();
                Ids = new Identifiants(dbIdentifiants.GetIdentifiants());
                dbIdentifiants.Close();
            }
            string[] champs = Preferences.Champs.Select(champ => db.GetString(champ.GetNom())).ToArray();
            Utilisateur utilisateur = new Utilisateur(db.GetInt("IdUtilisateur"), db.GetString("Nom"), db.GetString("Prenom"), db.GetInt("Groupe1"), db.GetString("LibelleGroupe"),
                db.GetInt("Plage"), db.GetString("LibellePlage"), db.GetInt("Statut"), db.GetDate("DateDebut"), db.GetDate("DateFin"), db.GetInt("Presence"),
                db.GetBool("Alarme"), db.GetBool("RazAPB"), db.GetBool("Passe"), db.GetInt("IdAccompagnateur") != 0 || db.GetInt("IdGroupeAccompagnateur") != 0, champs);

            object[] ligne = { utilisateur.Index, utilisateur.GetNom(), utilisateur.Prenom, utilisateur.GetGroupe(), utilisateur.GetPlage(), utilisateur.GetStatut(),
                GetDate(utilisateur.DateDebut), GetDate(utilisateur.DateFin), utilisateur.GetPresence(), Langues.GetOuiNon(utilisateur.Alarme), Langues.GetOuiNon(utilisateur.RazAPB),
                Langues.GetOuiNon(utilisateur.Passe), Langues.GetOuiNon(utilisateur.Accompagne), Ids.GetListeIdentifiants(utilisateur.Index) };
            liste.Rows.Add(ligne.Concat(utilisateur.ChampsAdd).ToArray());
        }

        /// <summary>
        /// Le 01/01/2000 est la date d'une validité non activée (FrmUtilisateur)
        /// </summary>
        private string GetDate(DateTime date)
        {
            return date == new DateTime(2000, 1, 1) ? "" : date.ToString("d");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.lstRequetes = new Visor.ucRequetes();
            this.SuspendLayout();
            // 
            // lstRequetes
            // 
            this.lstRequetes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRequetes.Name = "lstRequetes";
            // 
            // FrmListing
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.lstRequetes);
            this.Name = "FrmListing";
            this.PleinEcran = true;
            this.Text = "Listing des utilisateurs";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
