/*
 * Search criterion on event nature whose filter is a comma-separated list of nature numbers. It
 * shows their labels one per line and builds a SQL IN clause from them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
	public class ucCritereNature : ucCritere
	{

        public ucCritereNature(Critere critere) : base(critere)
        {
        }

        protected override void ChargementCritere()
		{
			Libelle.Text = Langues.GetTraduction("strCritereNature");
			if (Critere.Filtre == "")
			{
				LnkCritere.Text = Langues.GetTraduction("strNonDefini");
			}
			else
			{
				string[] filtres = Critere.Filtre.Split(',');

                try
                {
                    LnkCritere.Text = "";
                    // A non-numeric item makes int.Parse throw, which stops the loop and leaves
                    // the labels read so far.
                    foreach (string filtre in filtres)
                    {
                        if (LnkCritere.Text != "")
                        {
                            LnkCritere.Text += "\n";
                        }
                        LnkCritere.Text += TypeEvenements.GetLibelle(int.Parse(filtre));
                    }
                }catch{}
			}
		}
		
		public override string GetRequeteSQL()
		{
			if (Critere.Filtre == "")
			{
				return "";
			}
			List<string> natures = new List<string>();
			foreach (string filtre in Critere.Filtre.Split(','))
			{
				int nature;
				// Items are trimmed and rewritten from int, so invalid ones are dropped: "3, x,12"
				// gives "Nature IN (3,12)".
				if (int.TryParse(filtre.Trim(), out nature))
				{
					natures.Add(nature.ToString());
				}
			}
			// When no item parses, the result is empty, just as for an empty filter.
			if (natures.Count == 0)
			{
				return "";
			}
			return "Nature IN (" + string.Join(",", natures.ToArray()) + ")";
		}

	}
}
