namespace Visor
{
    /// <summary>
    ///  Different kinds of databases supported
    /// </summary>
    public enum DataBaseTypes
    {
        /// <summary>
        /// The order gives Access the value 0 and SQLServer the value 1.
        /// </summary>
        Access,
        SQLServer
    }

	/// <summary>
	///  Different kind of conditions
	/// </summary>
	public enum TypesCondition : int
	{
		/// <summary>
		///  Check of a thematic zone
		/// </summary>
		Plage = 1,
		/// <summary>
		///  Check of a entry
		/// </summary>
		Entrée = 2,
		/// <summary>
		///  Check of an external entry
		/// </summary>
		EntreeExt = 3,
		/// <summary>
		///  Check of an automatism
		/// </summary>
		Automatisme = 4,
		/// <summary>
		///  State of an event
		/// </summary>
		Evènement = 5,
		/// <summary>
		///  Value of a counter
		/// </summary>
		Compteur = 9,
		/// <summary>
		///  Security level
		/// </summary>
		NiveauSecurite = 11,
        /// <summary>
        ///  Time range
		/// </summary>
        Heure = 15,
		/// <summary>
        ///  Date
		/// </summary>
        Date = 16
	}	

	/// <summary>
	///  Different kinds of actions
	/// </summary>
	public enum TypesAction : int
	{
		/// <summary>
		///  Action upon a ouput
		/// </summary>
		Sortie = 6,
		/// <summary>
		///  Groups management
		/// </summary>
		Groupe = 7,
		/// <summary>
		///  Action upon a lector
		/// </summary>
		Lecteur = 8,
		/// <summary>
		///  Modify value about a counter
		/// </summary>
		Compteur = 9,
		/// <summary>
		///  RAZ af an APB structure
		/// </summary>
		RazAPB = 10,
		/// <summary>
		///  Modify the security level
		/// </summary>
		NiveauSecurite = 11
	}	

	/// <summary>
	///  Different kinds of criteria
	/// </summary>
	public enum TypesCritere : int
	{
		/// <summary>
		///  Date
		/// </summary>
		Date = 0,
		/// <summary>
		///  Hour
		/// </summary>
		Heure,
		/// <summary>
		///  Event nature or type
		/// </summary>
		Nature,
		/// <summary>
		///  Central unit
		/// </summary>
		Centrale,
		/// <summary>
		///  Lector
		/// </summary>
		Lecteur,
		/// <summary>
		///  Cardholder's name or identifier
		/// </summary>
		Identifiant,
		/// <summary>
		///  Event message (or part of)
		/// </summary>
		Texte,
		/// <summary>
		///  Associated user group
		/// </summary>
		Groupe,
		/// <summary>
		///  Associated thematic zone
		/// </summary>
		Plage,
		/// <summary>
		///  Presence
		/// </summary>
		Presence,
		/// <summary>
		///  Boolean of an event
		/// </summary>
		Bool,
		/// <summary>
		///  Associated status
		/// </summary>
		Statut
	}	

	/// <summary>
	///  Different kinds of saving format
	/// </summary>
	public enum TypesSaisie : int
	{
		/// <summary>
		///  IP adress 
		/// </summary>
		AdresseIP,
		/// <summary>
		///  Password
		/// </summary>
		MotDePasse,
		/// <summary>
		///  Numeric
		/// </summary>
		Nombre,
		/// <summary>
		///  Text
		/// </summary>
		Texte,
		/// <summary>
		///  Counters 
		/// </summary>
		Compteur,
		/// <summary>
		///  Valeur numérique ou liste de valeurs séparées par des virgules
		/// </summary>
		Valeur
	}	

	/// <summary>
	///  Logical operators
	/// </summary>
	public enum TypesOperateur : int
	{
		/// <summary>
		///  AND
		/// </summary>
		Et = 1,
		/// <summary>
		///  OR
		/// </summary>
		Ou
	}	
}
