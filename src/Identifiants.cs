/*
 * Wraps a list of identifiers and builds, for one user, a comma-separated string of that user's
 * identifier numbers, or "-" when the user has none.
 */
using System.Collections.Generic;

namespace Visor
{
	public class Identifiants
	{
		public List<Identifiant> Liste;

		public Identifiants(List<Identifiant> liste)
		{
			Liste = liste;
		}

		~Identifiants()
		{
			Liste.Clear();
		}

		public string GetListeIdentifiants(int idUtilisateur)
		{
			string res = "";

			foreach (Identifiant identifiant in Liste)
			{
				if (identifiant.IdUtilisateur == idUtilisateur)
				{
					if (res != "")
					{
						res += ", ";
					}
					res += identifiant.Numero;
				}
			}

			if (res == "")
			{
				return "-";
			}

			return res;

		}
	}
}
