/*
 * Describes one shortcut: a label, an action kind from the nested Type enum, two free string
 * parameters and a button image.
 */
namespace Visor {

	public class Raccourci
	{
		public int Index;
		public string Libelle;
		public Type TypeRaccourci;
		public string Parametre1;
		public string Parametre2;
		public System.Drawing.Image ImageBouton;

		public Raccourci()
		{
			Index = 0;
			Libelle = Langues.GetTraduction("strRaccourci") + " " + Parametres.GetIndex("Raccourcis");
			TypeRaccourci = Type.OuvrirFenetre;
			Parametre1 = "";
			Parametre2 = "";
		}

		public Raccourci(int index, string libelle, int typeRaccourci, string parametre1, string parametre2, System.Drawing.Image imageBouton)
		{
			Index = index;
			Libelle = libelle;
			// The integer maps to Type by position: 0 is OuvrirFenetre and 7 is Sauvegarde.
			TypeRaccourci = (Type)typeRaccourci;
			Parametre1 = parametre1;
			Parametre2 = parametre2;
			ImageBouton = imageBouton;
		}

		public enum Type
		{ 
			OuvrirFenetre,
			Creer,
			ApprendreIdentifiant,
			Historique,
			Listing,
            CommandeLecteurs,
            RechercherUtilisateur,
            Sauvegarde
		}

	}
}
