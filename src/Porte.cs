/*
 * Plain record of an index, a parent identifier, a position, a label and a two-valued state
 * (Fermee 0, Ouverte 1). The single constructor sets every public field.
 */
using System;

namespace Visor
{
	/// <summary>
	/// Classe PORTE
	/// </summary>
	public class Porte
	{
        // Etat possible d'une porte
        public enum Etat
        {
            Fermee = 0,
            Ouverte = 1
        }

		public int Index;
		public int IdCentrale;
		public int Position;
		public string Libelle;
		public Etat EtatPorte;

		public Porte(int index, int idCentrale, int position, string libelle, Etat etat)
		{
			Index      = index;
			IdCentrale = idCentrale;
			Position   = position;
			Libelle    = libelle;
			EtatPorte  = etat;
		}
	}
}
