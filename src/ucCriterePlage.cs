/*
 * Shows and applies a time-range criterion whose filter is a comma-separated list of integers.
 * ChargementCritere lists one translated label per value, each on its own line. GetRequeteSQL
 * turns the same list into a SQL IN clause on the criterion's field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    public class ucCriterePlage : ucCritere
    {
        public ucCriterePlage(Critere critere)
            : base(critere)
        {
        }

        protected override void ChargementCritere()
        {
            Libelle.Text = Langues.GetTraduction("strCriterePlage");
            if (Critere.Filtre == "")
            {
                LnkCritere.Text = Langues.GetTraduction("strNonDefini");
                return;
            }
            try
            {
                LnkCritere.Text = "";
                foreach (String valeur in Critere.Filtre.Split(','))
                {
                    if (LnkCritere.Text != "")
                    {
                        LnkCritere.Text += "\n";
                    }
                    // If any value fails int.Parse, the catch keeps the labels already built.
                    LnkCritere.Text += PlageHoraire.GetLibelle(int.Parse(valeur));
                }
            }
            catch
            {
            }
        }

        public override string GetRequeteSQL()
        {
            if (Critere.Filtre == "")
                return "";
            List<String> valeurs = new List<String>();
            foreach (String valeur in (Critere.Filtre ?? "").Split(','))
            {
                int numero;
                // Parts that are not integers are skipped; for example, the filter "1,x,3" gives
                // Champ IN (1,3).
                if (int.TryParse(valeur, out numero))
                    valeurs.Add(numero.ToString());
            }
            return Critere.Champ + " IN (" + String.Join(",", valeurs) + ")";
        }
    }
}
