/*
 * Event arguments that carry the mouse position reported for a cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
	public class ucCelluleMouseEvtArgs : EventArgs
	{
		public Point MouseLocation;

		public ucCelluleMouseEvtArgs(Point mouseLocation)
		{
			MouseLocation = mouseLocation;
		}
	}

}
