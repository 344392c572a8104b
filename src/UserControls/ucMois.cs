/*
 * Shows one month as a Monday-first calendar grid, one row per week, and lets the user paint a run
 * of days by dragging. SetDate fills the cells and creates one Day per date, coloured from the
 * given periods. A mouse press on a dated cell starts a drag, entering other cells recolours the
 * range live, and releasing the button ends the drag and calls Update on every Day. GetJours reads
 * back the coloured days.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visor.UserControls {

    public partial class ucMois : UserControl {

        // ------------------------------------------------------------
        // Code d'initialisation

        public ucMois(int month, int year, Periode[] periodes) {
            Month = month;
            Year = year;
            InitializeComponent();
            
            SetDate(month, year, periodes);
        }

        public void SetDate(int month, int year, Periode[] periodes) {
            DateTime date = new DateTime(year, month, 1);

            lblMois1.Text = date.ToString("MMMM yyyy");

            // Maps the Sunday-based DayOfWeek to a Monday-first column: Sunday (0) becomes 6 and
            // any other day becomes DayOfWeek - 1, so a month starting on a Friday (5) starts in
            // column 4.
            int dayWeek = (int)date.DayOfWeek == 0 ? 6 : (int)date.DayOfWeek - 1;

            // Each pass adds one week row. Only the first row starts at that column and later rows
            // start at 0; the inner break leaves the cells after the month's last day empty.
            while (date.Month == month) {

                int newRow = lstMois1.Rows.Add(1);

                for (int i = dayWeek; i < 7; i++) {

                    Days.Add(new Day(date, lstMois1.Rows[newRow].Cells[i],GetColor(date,periodes)));

                    date = date.AddDays(1);

                    if (date.Month != month) break;
                }
                dayWeek = 0;
            }
        }

        private Color GetColor(DateTime date, Periode[] periodes) {
            // The first matching period wins, so overlapping periods resolve in array order. No
            // match, or an empty array, gives White.
            foreach (Periode periode in periodes) {
                if (periode.IsDateInPeriode(date)) {
                    return periode.Renouvelable ? Color.LightGreen : Color.LightBlue;
                }
            }
            return Color.White;
        }

        // ------------------------------------------------------------
        // Gestion de la sélection

        private void lstMois1_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
            if (TraitementEnCours && IsNotNull(e.RowIndex, e.ColumnIndex)) {

                Selection(e.RowIndex, e.ColumnIndex);
            }
        }

        private bool IsNotNull(int rowIndex, int columnIndex) {
            // Negative indexes are header cells, and padding cells outside the month hold no
            // value, so neither can start or extend a selection.
            if (rowIndex < 0 || columnIndex < 0) return false;

            return lstMois1.Rows[rowIndex].Cells[columnIndex].Value != null;
        }

        private void lstMois1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (IsNotNull(e.RowIndex, e.ColumnIndex)) {
                TraitementEnCours = true;
                DateDebutSelection = SelectCell(e.RowIndex, e.ColumnIndex);
            }
        }

        private int SelectCell(int rowIndex, int columnIndex) {
            int date = GetDate(rowIndex, columnIndex);
            // Days were appended in date order from the 1st, so index date - 1 is the Day for the
            // cell's day-of-month value.
            Days[date - 1].SetBackColor(SelectedColor);
            return date;
        }

        private void lstMois1_MouseUp(object sender, MouseEventArgs e) {
            TraitementEnCours = false;
            UpdateSelection();
        }

        private void Selection(int rowIndex, int columnIndex) {
            int date = GetDate(rowIndex, columnIndex);
            // Orders the endpoints so that a backward drag works too: start 12 and current 9
            // select days 9 to 12.
            if (DateDebutSelection < date) {
                SelectionRange(DateDebutSelection, date);
            } else {
                SelectionRange(date, DateDebutSelection);
            }
        }

        private void SelectionRange(int debut, int fin) {
            foreach (Day day in Days) {
                // Days outside the range get their own BackColor back, which undoes cells painted
                // earlier in this drag when the pointer moves back.
                day.SetBackColor((day.Date >= debut && day.Date <= fin) ? SelectedColor : day.BackColor);
            }
        }

        private void UpdateSelection() {
            foreach (Day day in Days) day.Update();
        }

        private int GetDate(int rowIndex, int columnIndex) {
            return (int)lstMois1.Rows[rowIndex].Cells[columnIndex].Value;
        }

        private void lstMois1_SelectionChanged(object sender, EventArgs e) {
            // Removes the grid's own highlight so that only the Day colours are visible.
            if (lstMois1.SelectedCells.Count > 0) lstMois1.SelectedCells[0].Selected = false;
        }

        // ---------------------------------------------------------
        // Utilitaire

        public void EffacerTout() {
            foreach (Day day in Days) day.Effacer();
        }

        public void UpdateColor(Color color) {
            SelectedColor = color;
        }

        public Day[] GetJours() {
            List<Day> jours = new List<Day>();
            foreach (Day day in Days) {
                if (day.BackColor != Color.White) jours.Add(day);
            }
            return jours.ToArray();
        }

        public Day GetDay(DateTime date) {
            foreach (Day day in Days) {
                if (day.Jour == date) return day;
            }
            // Returns null for dates outside this month, and AddDay then ignores them.
            return null;
        }

        public void AddDay(DateTime day, Color color) {

            Day d = GetDay(day);

            if (d != null) d.Update(color);
        }

        // Propriètès internes ----------------------
        private Color SelectedColor = Color.White;

        private bool TraitementEnCours = false; // indique si la souris est maintenue enfoncée

        private int DateDebutSelection; // Numéro du jour de début de la sélection

        public int Month, Year;

        private List<Day> Days = new List<Day>();
    }
}
