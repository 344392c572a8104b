/*
 * Handles a status criterion holding one integer: the label shows Utilisateur.GetStatut of that
 * value, and the SQL clause is "Statut = n".
 */
using System;

namespace Visor
{
    public class ucCritereStatut : ucCritere
    {
        public ucCritereStatut(Critere critere) : base(critere)
        {
        }

        protected override void ChargementCritere()
        {
            // With an empty filter the label and link text are left unchanged.
            if(Critere.Filtre != "") 
            {
                Libelle.Text = Langues.GetTraduction("strCritereBoolean");
                LnkCritere.Text = Utilisateur.GetStatut(Int32.Parse(Critere.Filtre));
            }
        }

        public override string GetRequeteSQL()
        {
            if(Critere.Filtre == "")
                return "";
            return "Statut = " + Critere.Filtre;
        }
    }
}
