/*
 * Shows the event history through a single ucRequetes control. The constructor declares the
 * displayed columns and hands Initialisation the table name, the label join, the row callback
 * AjoutLigne, the execution mode and the read-only right. When a query runs, the control calls
 * AjoutLigne once per record, with the database positioned on that record. ExecutionRequete
 * forwards a shortcut's parameters to the same control.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Historique des événements à partir des requêtes enregistrées (Requetes.Type = 0)
    /// </summary>
    public class FrmHistorique : FormPerso
    {
        /// <summary>
        /// Jointure des libellés, celle des postes clients (srvCommunication.ThreadPosteClient)
        /// </summary>
        private const string Jointure = "SELECT Evenements.*, Lecteurs.Libelle AS LibelleLecteur, Centrales.Libelle AS LibelleCentrale, Groupes.Libelle AS LibelleGroupe" +
            " FROM (Groupes RIGHT JOIN (Centrales INNER JOIN Evenements ON Centrales.[IdCentrale] = Evenements.[IdCentrale]) ON Groupes.[IdGroupe] = Evenements.[IdGroupe])" +
            " LEFT JOIN Lecteurs ON Evenements.IdLecteur = Lecteurs.IdLecteur";

        /// <summary>
        /// Vrai pour exécuter une requête depuis un raccourci, sans la liste des requêtes
        /// </summary>
        private bool ModeExecution;

        private System.ComponentModel.IContainer components = null;
        private ucRequetes lstRequetes;

        /// <summary>
        /// Opens the normal history window, with the list of saved queries.
        /// </summary>
        public FrmHistorique() : this(false)
        {
        }

        public FrmHistorique(bool modeExecution)
        {
            // Stored before Initialisation, which receives it as the execution-mode flag.
            ModeExecution = modeExecution;

            // Creates lstRequetes and sets Name to "FrmHistorique", so this call has to come
            // before every line below that uses them.
            InitializeComponent();

            // Noms attendus par FrmRequete et les ucCritere* : "Champ_TypeCritere"
            lstRequetes.AjouteColonne("DateEvenement_Date", Langues.GetTraduction("strDate"));
            lstRequetes.AjouteColonne("HeureEvenement_Heure", Langues.GetTraduction("strHeure"));
            lstRequetes.AjouteColonne("Nature_Nature", Langues.GetTraduction("strEvenement"));
            lstRequetes.AjouteColonne("IdCentrale_Centrale", "Centrale");
            lstRequetes.AjouteColonne("IdLecteur_Lecteur", Langues.GetTraduction("strLecteur"));
            lstRequetes.AjouteColonne("Identifiant_Identifiant", Langues.GetTraduction("strIdentifiant"));
            lstRequetes.AjouteColonne("Nom_Texte", Langues.GetTraduction("strNom"));
            lstRequetes.AjouteColonne("Prenom_Texte", Langues.GetTraduction("strPrenom"));
            lstRequetes.AjouteColonne("IdGroupe_Groupe", Langues.GetTraduction("strGroupe"));
            // The column order declared above must match the order of the values AjoutLigne passes
            // to Rows.Add. The read-only right is looked up under the Name set by
            // InitializeComponent.
            lstRequetes.Initialisation(0, "Evenements", Jointure, AjoutLigne, ModeExecution, Droits.IsReadOnly(Name));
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

        /// <summary>
        /// Reads the current record of the Jointure result; the LibelleGroupe, LibelleCentrale and
        /// LibelleLecteur aliases come from that join.
        /// </summary>
        private void AjoutLigne(ucDataGridView liste, mdlDatabase db)
        {
            Evenement evenement = new Evenement(db.GetDate("DateEvenement"), db.GetInt("Nature"), db.GetInt("IdLecteur"), db.GetLong("Identifiant"), db.GetString("Nom"), db.GetString("Prenom"),
                db.GetString("LibelleGroupe"), db.GetString("LibelleCentrale"), db.GetString("LibelleLecteur"), db.GetInt("IdUtilisateur"));

            // The date fills two cells, as short date ("d") and long time ("T") in the current
            // culture; an Identifiant of 0 is shown as an empty cell.
            int ligne = liste.Rows.Add(evenement.Date.ToString("d"), evenement.Date.ToString("T"), TypeEvenements.GetLibelle(evenement.Nature), evenement.LibelleCentrale,
                evenement.LibelleLecteur, evenement.Identifiant == 0 ? "" : evenement.Identifiant.ToString(), evenement.Nom, evenement.Prenom, evenement.LibelleGroupe);
            liste.SetRowColor(ligne, TypeEvenements.GetCouleur(evenement.Nature));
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
            // FrmHistorique
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.lstRequetes);
            this.Name = "FrmHistorique";
            this.PleinEcran = true;
            this.Text = "Historique des évènements";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
