namespace Visor
{
	/// <summary>
	/// Commande mise en file pour une centrale et exécutée par son thread de scrutation.
	/// </summary>
	public class Commande
	{
		/// <summary>
		/// Types de commandes
		/// </summary>
		public enum Type
		{
			OuvertureGTC,
			ConfigAuto,
			AjoutCompteur,
			ModificationCompteur,
			SuppressionCompteur
		}

		public Type TypeCommande;
		public int Parametre1;
		public int Parametre2;
		public Compteur Compteur;

		public Commande(Type type, int parametre1)
		{
			TypeCommande = type;
			Parametre1 = parametre1;
		}

		public Commande(Type type, int parametre1, int parametre2)
		{
			TypeCommande = type;
			Parametre1 = parametre1;
			Parametre2 = parametre2;
		}

		public Commande(Type type, Compteur compteur)
		{
			TypeCommande = type;
			Compteur = compteur;
		}
	}
}
