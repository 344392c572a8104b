/*
 * Shows and applies a time-of-day criterion. Filtre holds two comma-separated date-time strings,
 * displayed as "HH:mm and HH:mm". GetRequeteSQL turns them into a HeureEvenement range through
 * Outils.GetTime.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
	public class ucCritereHeure : ucCritere
	{
		public ucCritereHeure(Critere critere) : base(critere) {}

		protected override void ChargementCritere()
		{
			Libelle.Text = Langues.GetTraduction("strCritereHeure");
			if (Critere.Filtre == "")
			{
				// An empty filter displays 00:00 to 00:00, while GetRequeteSQL adds no condition.
				LnkCritere.Text = "00:00 " + Langues.GetTraduction("strEt") + " 00:00";
				return;
			}
			try
			{
				string[] horaires = Critere.Filtre.Split(',');
				LnkCritere.Text = DateTime.Parse(horaires[0]).ToString("HH:mm") + " " + Langues.GetTraduction("strEt") + " " + DateTime.Parse(horaires[1]).ToString("HH:mm");
			}
			catch {}
		}

		public override string GetRequeteSQL()
		{
			if(Critere.Filtre=="")
				return "";
			try
			{
				string[] heures=Critere.Filtre.Split(',');
				// An end of exactly "2000/01/01 00:00" becomes 23:59:59, so a midnight end covers
				// the whole day. A filter with no second part throws, which gives an empty string.
				return "HeureEvenement >= " + Outils.GetTime(heures[0]) + " AND HeureEvenement <= " + ((heures[1]) == "2000/01/01 00:00" ? Outils.GetTime("2000/01/01 23:59:59") : Outils.GetTime(heures[1]));
			}
			catch
			{
				return "";
			}
		}
	}
}
