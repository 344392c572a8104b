/*
 * Keeps the loaded lists in a process-wide static list. Lookups scan it by Index, and with
 * duplicate indexes the first match wins.
 */
using System;
using System.Collections.Generic;

namespace Visor
{
	public static class ListesJoursSpeciaux
	{
		public static List<ListeJoursSpeciaux> Liste = new List<ListeJoursSpeciaux>();	// Liste des périodes

		public static void Add(ListeJoursSpeciaux listeJoursSpeciaux)
		{
			Liste.Add(listeJoursSpeciaux);
		}

		public static string GetLibelleJoursSpeciaux(int index)
		{
			foreach(ListeJoursSpeciaux listeJoursSpeciaux in Liste)
				if (listeJoursSpeciaux.Index == index)
					return listeJoursSpeciaux.Libelle;
			// An unknown index gives an empty label.
			return "";
		}

		public static bool IsListeActive(int index)
		{
			// Index 0 means no list is attached, so it is never active. An unknown index is also
			// inactive.
			if (index == 0)
				return false;
			foreach(ListeJoursSpeciaux listeJoursSpeciaux in Liste)
				if (listeJoursSpeciaux.Index == index)
					return listeJoursSpeciaux.IsActive();
			return false;
		}
	}
}
