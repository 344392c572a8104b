namespace Visor
{
	/// <summary>
	/// Automatisme d'une centrale, tel que listé dans l'éditeur de synoptique.
	/// </summary>
	public class Automatisme
	{
		public int Index;
		public string Libelle;

		public Automatisme(int index, string libelle)
		{
			Index = index;
			Libelle = libelle;
		}
	}
}
