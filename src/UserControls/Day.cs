/*
 * Ties a calendar day to one grid cell, writing its day-of-month number and colour into the cell;
 * BackColor keeps a separate copy, so SetBackColor repaints only the cell while both Update
 * overloads resync the copy.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Visor.UserControls
{

    public class Day
    {
        public DataGridViewCell Cell;
        public Color BackColor;

        public Int32 Date
        {
            get
            {
                // The unboxing cast needs the cell to hold a boxed int, as the constructor's
                // jour.Day is.
                return (Int32)Cell.Value;
            }
        }

        public DateTime Jour;


        public Day(DateTime jour, DataGridViewCell cell, Color backColor)
        {
            this.Jour = jour;
            this.Cell = cell;
            this.BackColor = backColor;
            Cell.Value = jour.Day;
            Cell.Style.BackColor = backColor;
        }


        public void SetBackColor(Color color)
        {
            Cell.Style.BackColor = color;
        }

        public void Effacer()
        {
           Cell.Style.BackColor = Color.White;
           this.BackColor = Color.White;
        }


        public void Update(Color color)
        {
            BackColor = color;
            Cell.Style.BackColor = color;
        }

        public void Update()
        {
            BackColor =Cell.Style.BackColor;
        }

        
    }
}
