/*
 * Plain data holder pairing an index and a position with a label; the constructor sets all three
 * public fields.
 */
using System;

namespace Visor
{
	// ---------------------------------------------------
	// CLASS DELAI TRANSIT
	// ---------------------------------------------------
	public class DelaiTransit
	{
		public int Position;
		public int Index;
		public string Libelle = "";
		
		public DelaiTransit(int index, string libelle, int position)
		{
			Index = index;
			Libelle = libelle;
			Position = position;
		}
	}
}
