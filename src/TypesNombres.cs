namespace Visor
{
	/// <summary>
	/// Nature d'un bit de la trame d'un format de lecteur personnalisé ; égale à la ligne de la
	/// grille des paramètres plus 1 (0 = bit libre, Canal + 1 = seconde parité).
	/// </summary>
	public enum TypesNombres : int
	{
		Badge = 1,
		Site = 2,
		Distributeur = 3,
		Canal = 4
	}
}
