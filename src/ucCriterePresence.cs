/*
 * Shows and converts a presence criterion whose Filtre is a comma-separated list of codes: 0 for
 * undetermined, 1 for in and 2 for out. The label joins the matching Utilisateur texts, and
 * GetRequeteSQL puts the list inside an IN clause on Critere.Champ. For example, "1,2" shows the
 * in and out texts joined by a comma and gives "Champ IN (1,2)".
 */
using System;

namespace Visor
{
    public class ucCriterePresence : ucCritere
    {
        public ucCriterePresence(Critere critere) : base(critere)
        {
        }

        protected override void ChargementCritere()
        {
            Libelle.Text = Langues.GetTraduction("strCriterePresence");
            // An empty filter shows the not-defined text, and GetRequeteSQL then returns no
            // clause.
            if(Critere.Filtre == "")
            {
                LnkCritere.Text = Langues.GetTraduction("strNonDefini");
                return;
            }

            try
            {
                LnkCritere.Text = "";
                // Each code adds a separator only when text is already present, so the first label
                // has no leading comma.
                foreach(string FilteItem in Critere.Filtre.Split(new char[]{','}))
                {
                    if(LnkCritere.Text != "")
                        LnkCritere.Text += ", ";

                    switch(FilteItem)
                    {
                        case "0":
                            LnkCritere.Text += Utilisateur.strIndeterminee;
                            break;
                        case "1" :
                            LnkCritere.Text += Utilisateur.strEntre;
                            break;
                        case "2" :
                            LnkCritere.Text += Utilisateur.strSorti;
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        public override string GetRequeteSQL()
        {
            if(Critere.Filtre == "")
                return "";

            // The filter string is put into the SQL as it stands, so it must already be a
            // comma-separated list of numbers.
            return Critere.Champ + " IN (" + Critere.Filtre + ")" ;
        }
    }
}
