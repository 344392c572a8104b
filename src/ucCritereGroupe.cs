/*
 * Shows and applies a group criterion. Filtre holds comma-separated group ids. ChargementCritere
 * lists their labels one per line, and GetRequeteSQL turns them into an IN clause.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Visor
{
	public class ucCritereGroupe : ucCritere
	{
		public ucCritereGroupe(Critere critere) : base(critere) {}

		protected override void ChargementCritere()
		{
			Libelle.Text = Langues.GetTraduction("strCritereGroupe");
			if (Critere.Filtre == "")
			{
				LnkCritere.Text = Langues.GetTraduction("strNonDefini");
				return;
			}
			try
			{
				LnkCritere.Text = "";
				foreach(string groupe in Critere.Filtre.Split(','))
				{
					if (LnkCritere.Text != "")
						LnkCritere.Text += "\n";
					LnkCritere.Text += Groupe.GetLibelle(int.Parse(groupe));
				}
			}
			catch {}
		}

		public override string GetRequeteSQL()
		{
			if(Critere.Filtre=="")
				return "";
			string groupes = "";
			try
			{
				foreach(string groupe in Critere.Filtre.Split(','))
				{
					if (groupes != "")
						groupes += ",";
					// Each id is reparsed as an int and written in invariant culture, so only
					// numbers reach the SQL. For example, "3,7" gives "Evenements.[IdGroupe] IN
					// (3,7)".
					groupes += int.Parse(groupe).ToString(CultureInfo.InvariantCulture);
				}
			}
			catch
			{
				return "";
			}
			// IdGroupe is qualified with the Evenements table, and any other Champ is used as it
			// stands.
			return (Critere.Champ == "IdGroupe" ?  "Evenements.[IdGroupe]" : Critere.Champ) + " IN (" + groupes + ")";
		}
	}
}
