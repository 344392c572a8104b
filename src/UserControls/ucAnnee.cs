/*
 * Lays out one month control per month, from the given month through December of the following
 * year, three per row. A packed period string is parsed into Periode objects, which are given to
 * every month control. GetPeriodes later rebuilds the periods from the day colors in those
 * controls and concatenates them back into a string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Visor.UserControls
{
    public class ucAnnee : UserControl
    {
        private System.ComponentModel.IContainer components;

        public List<Periode> Periodes = new List<Periode>();

        public ucAnnee()
        {
            InitializeComponent();
        }

        public void Initialize(int month, int year, string liste)
        {
            InitListePeriodes(liste);

            // For month 7 and year 2015, the loop stops once the year reaches 2017, so it creates
            // 18 controls.
            for (var m = new DateTime(year, month, 1); m.Year != year + 2; m = m.AddMonths(1))
            {
                ucMois um = new ucMois(m.Month, m.Year, Periodes.ToArray());
                um.Location = GetPosition(um.Size);
                Controls.Add(um);
            }
        }

        public Point GetPosition(Size size)
        {
            var countUC = Controls.Count;
            // Controls.Count is read before the new control is added. The fourth control (count 3)
            // therefore lands in column 0 of row 1.
            return new Point((countUC % 3) * (size.Width + 5), (countUC / 3) * (size.Height + 5));
        }

        public void EffacerTout()
        {
            // The foreach cast assumes every child control is a ucMois.
            foreach (ucMois item in Controls)
                item.EffacerTout();
        }

        public void UpdateColor(Color selectedColor)
        {
            foreach (ucMois item in Controls)
                item.UpdateColor(selectedColor);
        }

        /// <param name="liste">18072015070820150107201700072015080420150104201700...</param>
        public void InitListePeriodes(string liste)
        {
            try
            {
                while (liste != "")
                {
                    // Each record is 20 characters long: the start date is at offset 0, the end
                    // date is at offset 8, and the two-character flag is at offset 16. A short
                    // trailing chunk throws, and the periods parsed before it are kept.
                    var str = liste.Substring(0, 20);
                    Periodes.Add(new Periode(GetDate(str.Substring(0, 6)), GetDate(str.Substring(8, 6)), str.Substring(16, 2) == "01"));
                    liste = liste.Substring(20);
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.ToString()); }
        }

        private DateTime GetDate(string strDate)
        {
            try
            {
                var jour = int.Parse(strDate.Substring(0, 2));
                var mois = int.Parse(strDate.Substring(2, 2));
                // The date is read as ddMMyy, and 2000 is added to the year. Unparseable input
                // falls back to the current date.
                var annee = int.Parse(strDate.Substring(4, 2)) + 2000;
                return new DateTime(annee, mois, jour);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return DateTime.Now;
            }
        }

        public string GetPeriodes()
        {
            UpdatePeriodes();
            string str = "";
            foreach (var item in Periodes)
            {
                str += item.ToString();
            }
            return str;
        }

        private void UpdatePeriodes()
        {
            Periodes.Clear();
            var allDays = new List<Day>();
            foreach (ucMois item in Controls)
                allDays.AddRange(item.GetJours());

            if (allDays.Count > 0)
            {
                Day previous = allDays[0], last = previous;
                foreach (var current in allDays)
                {
                    // The first day is only the seed of the first period, so it is skipped here.
                    if ((object)current == (object)previous) continue;
                    // A period closes when the next day is not consecutive or has a different
                    // color. For example, green days on the 1st, 2nd, 3rd and 5th give the periods
                    // 1–3 and 5–5.
                    if (last.Jour.AddDays(1) != current.Jour || previous.BackColor != current.BackColor)
                    {
                        Periodes.Add(new Periode(previous.Jour, last.Jour, previous.BackColor == Color.LightGreen));
                        // Building stops after 32 periods, and the trailing period is then not
                        // added.
                        if (Periodes.Count == 32) return;
                        previous = current;
                    }
                    last = current;
                }
                Periodes.Add(new Periode(previous.Jour, last.Jour, previous.BackColor == Color.LightGreen));
            }
        }

        public void AddDay(DateTime day, Color color)
        {
            foreach (ucMois item in Controls)
            {
                // A day outside the displayed months matches no control and is ignored.
                if (item.Month == day.Month && item.Year == day.Year)
                {
                    item.AddDay(day, color);
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "ucAnnee";
            this.Size = new Size(770, 377);
            this.ResumeLayout(false);
        }
    }
}
