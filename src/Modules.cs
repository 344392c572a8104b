/*
 * Pairs IndexCentrale with a list of module ints that starts empty.
 */
using System.Collections.Generic;

namespace Visor
{
	public class Modules
	{
		public int IndexCentrale;
		public List<int> ListeModules = new List<int>();

		public Modules(int indexCentrale)
		{
			IndexCentrale = indexCentrale;
		}
	}
}
