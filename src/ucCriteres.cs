/*
 * Shows a stack of filter-criterion controls under a label and turns them into a SQL WHERE clause.
 * Criteria come in through AjouteCritere, are laid out top to bottom, leave through
 * SupprimeCritere, and are re-laid out whenever one reports a change. ListeCriteres and Controls
 * are kept in step, so the SQL order follows insertion order.
 */
namespace Visor {
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class ucCriteres : UserControl {
        /// <summary>
        /// Shown in the label only while at least one criterion exists.
        /// </summary>
        private string LibelleCriteres = "";		//Libellé par défaut
        public List<ucCritere> ListeCriteres = new List<ucCritere>();

        public ucCriteres() {
            InitializeComponent();
        }

        public void AjouteCritere(Critere critere) {
            ucCritere c = GetControl(critere);
            // GetControl gives null for an unhandled criterion type, so such criteria are skipped.
            if ( c != null ) AjouteCritere(c);
        }

        public void AjouteCritere(ucCritere critere) {
            // The label is always the first child, so Controls is never empty here. If the last
            // child's bottom is 40, the new control goes at 42.
            critere.Top = Controls[Controls.Count - 1].Bottom + 2;
            critere.Width = Width - 2;
            critere.OnItemModified += OnItemModified;
            Controls.Add(critere);
            ListeCriteres.Add(critere);
            ScrollControlIntoView(critere);
            UpdateLibelle();
        }

        public void SupprimeCritere(string champ) {
            foreach (ucCritere ctrl in ListeCriteres ) {
                if ( ctrl.Critere.Champ == champ ) {
                    // Only the first match is removed, and the break is needed because changing
                    // the list would break the running foreach.
                    ListeCriteres.Remove(ctrl);
                      Controls.Remove(ctrl);
                      break;	
                }
            }
            UpdateLibelle();       
            // Moves the later controls up to close the gap left by the removed one.
            ReorganiseControles();
        }

        public void UpdateLibelle(string libelle) 
        {
            LibelleCriteres = libelle;
            UpdateLibelle();
        }

        public void UpdateLibelle() 
        {
            Libelle.Text = (ListeCriteres.Count == 0) ? Langues.GetTraduction("strAucunFiltre") : LibelleCriteres;
        }

        //Réorganise les controles
        private void ReorganiseControles() {
            // Index 0 stays in place and each later child sits 2 pixels below the one before it.
            if ( Controls.Count > 1 ) for ( int i = 1; i < Controls.Count; i++ ) {
                Controls[i].Top = Controls[i-1].Bottom+2;
            }
        }

        //Renvoie le controle pour le critère correspondant passé en paramètre
        public ucCritere GetControl(Critere critere) {
            switch(critere.TypeCritere) {
                case TypesCritere.Date:			return new ucCritereDate(critere);
                case TypesCritere.Heure:		return new ucCritereHeure(critere);
                case TypesCritere.Identifiant:	return new ucCritereIdentifiant(critere);
                case TypesCritere.Texte:		return new ucCritereTexte(critere);
                case TypesCritere.Nature:		return new ucCritereNature(critere);
                case TypesCritere.Centrale:     return new ucCritereCentrale(critere);
                case TypesCritere.Lecteur:		return new ucCritereLecteur(critere);
                case TypesCritere.Groupe:		return new ucCritereGroupe(critere);
                case TypesCritere.Plage:		return new ucCriterePlage(critere);
                case TypesCritere.Presence:		return new ucCriterePresence(critere);
                case TypesCritere.Bool:         return new ucCritereBoolean(critere);
                case TypesCritere.Statut:       return new ucCritereStatut(critere);
                default:						return null;
            }		
        }

        //Notification que le critère a changé
        void OnItemModified(ucCritere sender) {
            ReorganiseControles();
            ScrollControlIntoView(sender);
        }

        //Renvoie les critères sous la forme d'une requête SQL
        public string GetRequeteSQL() {
            string r = "";
            foreach ( ucCritere item in ListeCriteres ) {
                if ( r != "" ) r += " AND ";
                r += item.GetRequeteSQL();
            }
            // For items giving "A=1" and "B=2" this returns " WHERE A=1 AND B=2". With no criteria
            // it returns "".
            return (r != "") ? " WHERE " + r : "";
        }
    }
}
