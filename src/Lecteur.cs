/*
 * Plain data holder for a reader: its id, central unit, label, position on that unit, module,
 * active flag and APB mode. GetEtatLecteur turns an event nature code into one of the Etat states.
 */
using System;

namespace Visor
{
	public class Lecteur
	{
		public int Index;
		public int IdCentrale;
		public string Libelle;
		public int Position;
		public int IdModule;
		public bool Actif;
		public APB ModeAPB;
		
		public enum Etat
		{
			Normal = 0,
			Effraction = 1,
			Bloque = 2,
			AccessLibre = 3,
			OuvertureMaintenue = 4,
			FermetureMaitenue = 5
		}
		
		public Lecteur(int index, string libelle)
		{
			Index = index;
			Libelle = libelle;
		}

		public Lecteur(int index, string libelle, int etatLecteur)
		{
			Index = index;
			Libelle = libelle;
		}

		public Lecteur(int index, int idCentrale, string libelle, int position, int idModule, bool actif, Etat etat, APB modeAPB)
		{
			Index = index;
			IdCentrale = idCentrale;
			Libelle = libelle;
			Position = position;
			IdModule = idModule;
			Actif = actif;
			ModeAPB = modeAPB;
		}

		/// <summary>
		/// Only codes 40, 41, 44, 47 and 48 map to special states, e.g. 44 gives AccessLibre; any
		/// other code gives Normal.
		/// </summary>
		public static Etat GetEtatLecteur(int nature)
		{
			switch(nature)
			{
				case 40 : return Etat.Effraction;
				case 41 : return Etat.Bloque;
				case 44 : return Etat.AccessLibre;
				case 47 : return Etat.OuvertureMaintenue;
				case 48 : return Etat.FermetureMaitenue;
				default : return Etat.Normal;
			}
		}
		
		/// <summary>
		/// Returning Libelle makes a Lecteur show its label when it is placed directly in a
		/// WinForms list or combo.
		/// </summary>
		public override string ToString()
		{
			return this.Libelle;
		}
	}
}
