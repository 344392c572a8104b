/*
 * Displays and turns into SQL a criterion on the Identifiant column whose filter is a
 * comma-separated list. An empty filter yields no condition, an ASaisir filter yields a parameter
 * named after Critere.Champ, and otherwise each nonblank value becomes an item of an IN list.
 */
using System;
using System.Globalization;


namespace Visor
{
	public class ucCritereIdentifiant : ucCritere
	{
		public ucCritereIdentifiant(Critere critere)
			: base(critere)
		{
		}

		protected override void ChargementCritere()
		{
			Libelle.Text = Langues.GetTraduction("strCritereIdentifiant");
			if (Critere.Filtre == "")
			{
				LnkCritere.Text = Langues.GetTraduction("strNonDefini");
			}
			else
			{
				try
				{
					if (Critere.ASaisir)
					{
						LnkCritere.Text = Langues.GetTraduction("strDemandeAvantExecution");
					}
					else
					{
						LnkCritere.Text = "";
						// Entries are shown one per line as typed, without trimming.
						foreach (string strLigne in Critere.Filtre.Split(','))
						{
							if (LnkCritere.Text != "")
								LnkCritere.Text += "\n";
							LnkCritere.Text += strLigne;
						}
					}
				}
				catch
				{ }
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
				if (Critere.ASaisir)
				{
					return "Identifiant IN (@" + Critere.Champ + ")";
				}
				else
				{
					string strListe = "";
					foreach (string strLigne in Critere.Filtre.Split(','))
					{
						string strValeur = strLigne.Trim();
						if (strValeur == "")
							continue;
						if (strListe != "")
							strListe += ",";
						strListe += GetValeurSQL(strValeur);
					}
					return "Identifiant IN (" + strListe + ")";
				}
			}
		}

		/// <summary>
		/// Integers are written bare and other text is quoted with doubled quotes: 007 gives 7,
		/// 'AB' loses its quotes and gives 'AB', and O'Neil gives 'O''Neil'.
		/// </summary>
		private static string GetValeurSQL(string strValeur)
		{
			long lValeur;
			if (long.TryParse(strValeur, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValeur))
				return lValeur.ToString(CultureInfo.InvariantCulture);
			if (strValeur.Length >= 2 && strValeur.StartsWith("'") && strValeur.EndsWith("'"))
				strValeur = strValeur.Substring(1, strValeur.Length - 2);
			return "'" + strValeur.Replace("'", "''") + "'";
		}
	}
}
