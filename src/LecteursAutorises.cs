using System.Collections.Generic;

namespace Visor
{
	/// <summary>
	/// Lecteurs autorisés d'un groupe, avec la plage horaire de chacun (table GroupeLecteurs)
	/// </summary>
	public class LecteursAutorises
	{
		/// <summary>
		/// Mode horaire du groupe : accès permanent (toutes les plages à 0), une même plage pour
		/// tous les lecteurs, ou une plage par lecteur
		/// </summary>
		public enum TYPEHORAIRE
		{
			Permanent,
			AvecPlage,
			ParLecteur
		}

		private Dictionary<int, int> Liste = new Dictionary<int, int>();

		public void Add(int idLecteur, int plage)
		{
			Liste[idLecteur] = plage;
		}

		/// <summary>
		/// Retourne la plage du lecteur, ou -1 si le lecteur n'est pas autorisé pour le groupe
		/// </summary>
		public int GetPlage(int idLecteur)
		{
			int plage;
			return Liste.TryGetValue(idLecteur, out plage) ? plage : -1;
		}

		/// <summary>
		/// Retourne la plage commune à tous les lecteurs (celle du premier lecteur), 0 si aucun
		/// </summary>
		public int GetPlage()
		{
			foreach (int plage in Liste.Values)
			{
				return plage;
			}
			return 0;
		}

		public TYPEHORAIRE GetTypeHoraire()
		{
			int commune = GetPlage();
			foreach (int plage in Liste.Values)
			{
				if (plage != commune)
				{
					return TYPEHORAIRE.ParLecteur;
				}
			}
			return commune == 0 ? TYPEHORAIRE.Permanent : TYPEHORAIRE.AvecPlage;
		}
	}
}
