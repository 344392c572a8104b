/*
 * Holds one special-days list: its id, its label and a string of fixed-width 20-character periods.
 * IsActive tells whether the current time falls inside any of those periods.
 * ChargementListeParDefaut seeds the table with a row of id 1 when it is empty.
 */
using System;

namespace Visor
{
	public class ListeJoursSpeciaux
	{
		public const int	MAX_LISTES	 = 8;

		public int		Index;
		public string	Libelle;
		public string	ListePeriodes;
		
		public ListeJoursSpeciaux(int index,string libelle,string listePeriodes)
		{
			Index = index;
			Libelle = libelle;
            ListePeriodes = listePeriodes;
		}

		public static void ChargementListeParDefaut()
		{
			mdlDatabase mdlDatabase = new mdlDatabase();

			// Valeurs de la liste par défaut
			mdlDatabase.Requete("SELECT IdListeJoursSpeciaux FROM ListesJoursSpeciaux");
			// Inserts only when the table has no rows at all. ListeJours is not given a value in
			// this insert.
			if (!mdlDatabase.Read())
				mdlDatabase.RequeteBase("INSERT INTO ListesJoursSpeciaux (IdListeJoursSpeciaux,Libelle) VALUES (1,'" + Langues.GetTraduction("strJoursFeries").Replace("'", "''") + "')");

			mdlDatabase.Close();
		}

		public override string ToString()
		{
			return Libelle;
		}

		public bool IsActive()
		{
			string listePeriodes = ListePeriodes;
			try
			{
				// Steps through the string 20 characters at a time. A trailing piece shorter than
				// 20 characters, bad digits or a null string throw, and the catch reports false.
				while(listePeriodes != "")
				{
					if (IsPeriodeActive(listePeriodes.Substring(0, 20)))
						return true;
					listePeriodes = listePeriodes.Substring(20);
				}
				return false;
			}
			catch
			{ 
			return false;
			}
		}

		private bool IsPeriodeActive(string periode)
		{
			// The start date reads the day from characters 0-1 and the month from 2-3. The
			// two-digit year in 4-5 is added to 2000, and the time is midnight.
			DateTime dateDebut = new DateTime(int.Parse(periode.Substring(4, 2)) + 2000, int.Parse(periode.Substring(2, 2)), int.Parse(periode.Substring(0, 2)));
			// The end date reads characters 8-9, 10-11 and 12-13 the same way, at 23:59:59, so the
			// whole end day counts.
			DateTime dateFin = new DateTime(int.Parse(periode.Substring(12, 2)) + 2000, int.Parse(periode.Substring(10, 2)), int.Parse(periode.Substring(8, 2)), 23, 59, 59);
			return DateTime.Now >= dateDebut && DateTime.Now <= dateFin;
		}
	}
}
