/*
 * Date criterion control: it shows a readable description of the stored filter in the link label
 * and turns the same filter into an SQL condition. Critere.Complement picks the comparison: 0
 * means on or after the date, 1 means before it, 2 means a range whose two bounds are stored
 * comma-separated in Filtre.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Visor
{
	/// <summary>
	///  This custom control displays date criteria user controls
	/// </summary>
	public class ucCritereDate : ucCritere
	{
		public ucCritereDate(Critere critere) : base (critere)
		{
		}

		/// <summary>
		///  Loads the criterium given
		/// </summary>
		protected override void ChargementCritere()
		{
			Libelle.Text = Critere.Libelle;
			// An empty filter only shows a default "after today" text; GetRequeteSQL still returns
			// an empty condition for it.
			if (Critere.Filtre == "")
			{
				//comparison mode + Date
				LnkCritere.Text = Langues.GetTraduction("strSuperieure") + " " + DateTime.Now.ToString("d");
			}
			else
			{
				try
				{
					//extract the comparator
					int numOperateur = this.Critere.Complement;
					// Other Complement values leave the label unchanged.
					switch (numOperateur)
					{
                        case 0:
                            LnkCritere.Text = Langues.GetTraduction("strSuperieure") + " " + DateTime.Parse(Critere.Filtre).ToString("d");
                            break;
                        case 1:
                            LnkCritere.Text = Langues.GetTraduction("strInferieure") + " " + DateTime.Parse(Critere.Filtre).ToString("d");
                            break;
                        case 2:
                            // Filtre is expected as "A,B"; the label then reads roughly "after A
                            // and before B".
                            string[] ValeursFiltres = Critere.Filtre.Split(',');
                            LnkCritere.Text = Langues.GetTraduction("strSuperieure") + " " + DateTime.Parse(ValeursFiltres[0]).ToString("d") + " " +
                                Langues.GetTraduction("strEt") + " " + Langues.GetTraduction("strInferieure") + " " + DateTime.Parse(ValeursFiltres[1]).ToString("d");
                            break;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		///  Returns the comparation element for this type of criterium
		/// </summary>
		/// <returns>Query element</returns>
		public override string GetRequeteSQL()
		{
			if (Critere.Filtre == "")
			{
				return "";
			}
			else
			{
				//extract the comparator
				int numOperateur = this.Critere.Complement;
                switch (numOperateur)
                {
                    case 0:
						// The lower bound is inclusive and the upper bound exclusive, so a range
						// "A,B" matches A up to but not including B.
						return Critere.Champ + " >= " + Outils.GetDateTime(Critere.Filtre);
					case 1:
						return Critere.Champ + " < " + Outils.GetDateTime(Critere.Filtre);
					case 2:
						string[] ValeursFiltres = Critere.Filtre.Split(',');
                        return Critere.Champ + " >= " + Outils.GetDateTime(ValeursFiltres[0]) + " AND " + 
							Critere.Champ + " < " + Outils.GetDateTime(ValeursFiltres[1]);
					// An unknown comparator yields no condition, like an empty filter.
					default:
						return "";
				}
			}
		}
	}
}
