namespace Visor
{
	/// <summary>
	///  'APB' state of an entity
	/// </summary>
	public enum APB
	{
		/// <summary>
		///  Neutral state
		/// </summary>
		Neutre,
		/// <summary>
		///  Entree state
		/// </summary>
		Entrée,
		/// <summary>
		///  Sortie state
		/// </summary>
		Sortie
	}
}
