namespace Visor
{
	/// <summary>
	/// Niveaux de droit d'un profil, comparés à la valeur entière renvoyée par Droits.GetDroit
	/// </summary>
	public static class Niveau
	{
		public const int Aucun = 0;
		public const int ControleTotal = 1;
		public const int LectureSeule = 2;
	}
}
