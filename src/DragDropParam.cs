namespace Visor
{
	/// <summary>
	/// Données glissées de la liste des éléments de l'éditeur de synoptique vers un plan.
	/// </summary>
	public class DragDropParam
	{
		public int IdElement;
		/// <summary>
		/// "Lecteur", "Automatisme", "Compteur" ou "Plan"
		/// </summary>
		public string Type;
		public string Libelle;
		/// <summary>
		/// Ligne de la liste à retirer une fois l'élément posé sur le plan
		/// </summary>
		public int RowIndex;

		public DragDropParam(int idElement, string type, string libelle, int rowIndex)
		{
			IdElement = idElement;
			Type = type;
			Libelle = libelle;
			RowIndex = rowIndex;
		}
	}
}
