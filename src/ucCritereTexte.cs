/*
 * Displays and turns into SQL a text criterion whose filter lists comma-separated entries, each
 * shown through CritereTexte.Parse.
 */
using System;


namespace Visor
{
	public class ucCritereTexte : ucCritere
	{
		public ucCritereTexte(Critere critere)
			: base(critere)
		{
		}

		protected override void ChargementCritere()
		{
			Libelle.Text = Langues.GetTraduction("strCritereTexte") + " " + Critere.Libelle;
			if (Critere.Filtre == "")
			{
				LnkCritere.Text = Langues.GetTraduction("strNonDefini");
			}
			else
			{
				LnkCritere.Text = "";
				foreach (string strLigne in Critere.Filtre.Split(','))
				{
					if (LnkCritere.Text != "")
						LnkCritere.Text += "\n";
					LnkCritere.Text += CritereTexte.Parse(strLigne);
				}
			}
		}

		public override string GetRequeteSQL()
		{
			if (Critere.Filtre == "")
			{
				return "";
			}
			else
			{
				string strRequete = "";
				if (Critere.ASaisir)
				{
					// An ASaisir filter goes whole to CritereTexte with Critere.Index instead of
					// being split.
					strRequete = CritereTexte.GetRequeteSQL(Critere.Filtre, Critere.Champ, Critere.Index);
				}
				else
				{
					foreach (string strLigne in Critere.Filtre.Split(','))
					{
						if (strRequete != "")
						{
							strRequete += " OR ";
						}
						strRequete += CritereTexte.GetRequeteSQL(strLigne, Critere.Champ);
					}
				}
				// Entry conditions are joined with OR and wrapped in parentheses, so a filter a,b
				// gives (A OR B) and stays one term beside other criteria.
				return "(" + strRequete + ")";
			}
		}
	}
}
