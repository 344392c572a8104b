namespace Visor
{
	/// <summary>
	/// Compteur d'une centrale : IdCompteur en base, valeur courante et emplacement (1 à 32) dans la
	/// zone compteurs de la centrale.
	/// </summary>
	public class Compteur
	{
		public int Index;
		public int Valeur;
		public int IndexCompteurCentrale;
		public string Libelle;
		/// <summary>
		/// Vrai quand la mise à jour vient d'un ordre d'un poste client : la valeur est alors relue
		/// en base.
		/// </summary>
		public bool OrdreClient;

		public Compteur(int index, int valeur, int indexCompteurCentrale)
		{
			Index = index;
			Valeur = valeur;
			IndexCompteurCentrale = indexCompteurCentrale;
		}

		public Compteur(int index, int valeur, string libelle, int indexCompteurCentrale)
		{
			Index = index;
			Valeur = valeur;
			Libelle = libelle;
			IndexCompteurCentrale = indexCompteurCentrale;
		}
	}
}
