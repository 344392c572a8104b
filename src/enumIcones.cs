namespace Visor
{
	/// <summary>
	/// Index des images de l'arbre de configuration du site (ordre fixé dans MDIMain)
	/// </summary>
	public enum enumIcones : int
	{
		iDefaut = 0,
		iSite = 1,
		iModule = 2,
		iLecteur = 3,
		iLecteurInactif = 4,
		iCompteur = 5
	}
}
