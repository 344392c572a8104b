namespace Visor
{
	/// <summary>
	/// Colonnes de la grille des paramètres d'un format de lecteur personnalisé (FrmTypePerso)
	/// </summary>
	public enum TypesParametres : int
	{
		Couleur = 0,
		Activer = 1,
		Parametre = 2,
		De = 3,
		A = 4
	}
}
