/*
 * Groups nine ucPlage rows from the designer and adds a row of hour labels above them. It relabels
 * and hides rows for three weekday groupings, saves and restores their slot strings by index, and
 * highlights the row for the current day. ListePlages follows the order of Controls.Add, so index
 * 0 to 8 maps to ucPlage1 to ucPlage9. Index 7 is the public-holiday row and index 8 is the
 * special-day list row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visor.UserControls
{
    public partial class ucPlages : UserControl
    {
        /// <summary>
        /// Filled once in the constructor. Every index-based method depends on its order.
        /// </summary>
        private List<ucPlage> ListePlages = new List<ucPlage>();
        /// <summary>
        /// These positions are kept so that grouping 0 can move the rows back after grouping 1 or 2
        /// has moved them up.
        /// </summary>
        private Point LocationP6;
        private Point LocationP8;
        private Point LocationP9;

        public ucPlages()
        {
            InitializeComponent();

            // This must run before the hour labels are added, because each control is cast to
            // ucPlage and a Label would fail the cast.
            foreach (ucPlage p in Controls)
            {
                ListePlages.Add(p);
                p.OnSpecialDayModified += new ucPlage.SpecialDayModifiedHandler(plage_OnSpecialDayModified);
            }

            // Adds 24 labels, from 0h to 23h, one every 30 pixels. Each label is centred on its
            // offset from the start of the row strip. For example, heure 60 gives "2h" centred at
            // 60 plus LocationPlage.
            for (int heure = 0; heure < 720; heure += 30)
            {
                Label lblTemps = new Label();
                lblTemps.Text = (heure / 30) + "h";
                lblTemps.AutoSize = true;
                this.Controls.Add(lblTemps);
                lblTemps.Left = heure - (lblTemps.Width / 2) + ucPlage1.LocationPlage;
            }

            ucPlage8.Libelle = Langues.GetTraduction("strJoursFeries");
            ucPlage8.IsJoursFeries = Droits.IsAutorized("FrmJoursFeries");

            LocationP6 = ucPlage6.Location;
            LocationP8 = ucPlage8.Location;
            LocationP9 = ucPlage9.Location;
        }

        public void InitJoursSpeciaux()
        {
            // The lists are loaded first because GetJourActuel reads the list selected in
            // ucPlage9.
            ucPlage9.InitListesJours();
            UpdateJourActuel();
        }

        private void plage_OnSpecialDayModified()
        {
            UpdateJourActuel();
        }

        public void UpdateLibelles(int type)
        {
            // For grouping 1, rows 6, 8 and 9 move up into the places of rows 2, 3 and 4. For
            // grouping 2, rows 8 and 9 move into the places of rows 2 and 3, so no gaps are left.
            // Any other value changes nothing.
            switch (type)
            {
                case 0: //lundi => dimanche
                    ucPlage1.Libelle = Langues.GetTraduction("strLundi");
                    ucPlage2.Libelle = Langues.GetTraduction("strMardi");
                    ucPlage3.Libelle = Langues.GetTraduction("strMercredi");
                    ucPlage4.Libelle = Langues.GetTraduction("strJeudi");
                    ucPlage5.Libelle = Langues.GetTraduction("strVendredi");
                    ucPlage6.Libelle = Langues.GetTraduction("strSamedi");
                    ucPlage7.Libelle = Langues.GetTraduction("strDimanche");
                    ucPlage2.Visible = true;
                    ucPlage3.Visible = true;
                    ucPlage4.Visible = true;
                    ucPlage5.Visible = true;
                    ucPlage6.Visible = true;
                    ucPlage7.Visible = true;
                    ucPlage6.Location = LocationP6;
                    ucPlage8.Location = LocationP8;
                    ucPlage9.Location = LocationP9;
                    break;
                case 1: //lundi à vendredi - samedi à dimanche
                    ucPlage1.Libelle = Langues.GetTraduction("strLundiAVendredi");
                    ucPlage6.Libelle = Langues.GetTraduction("strSamediADimanche");
                    ucPlage2.Visible = false;
                    ucPlage3.Visible = false;
                    ucPlage4.Visible = false;
                    ucPlage5.Visible = false;
                    ucPlage6.Visible = true;
                    ucPlage7.Visible = false;
                    ucPlage6.Location = ucPlage2.Location;
                    ucPlage8.Location = ucPlage3.Location;
                    ucPlage9.Location = ucPlage4.Location;
                    break;
                case 2: // lundi à dimanche
                    ucPlage1.Libelle = Langues.GetTraduction("strLundiADimanche");
                    ucPlage2.Visible = false;
                    ucPlage3.Visible = false;
                    ucPlage4.Visible = false;
                    ucPlage5.Visible = false;
                    ucPlage6.Visible = false;
                    ucPlage7.Visible = false;
                    ucPlage8.Location = ucPlage2.Location;
                    ucPlage9.Location = ucPlage3.Location;
                    break;
            }
        }

        public void Sauvegarde()
        {
            // The strings that each row returns are ignored here; GetCreneaux collects them
            // instead.
            foreach (ucPlage p in ListePlages)
            {
                p.Sauvegarde();
            }
        }

        public void Restaure(string[] creneaux)
        {
            // creneaux needs at least nine entries, and entry i goes to ucPlage(i+1).
            for (int i = 0; i < 9; i++)
            {
                ListePlages[i].Restaure(creneaux[i]);
            }
        }

        public string[] GetCreneaux()
        {
            string[] creneaux = new string[9];
            for (int i = 0; i < 9; i++)
            {
                creneaux[i] = ListePlages[i].Sauvegarde();
            }
            return creneaux;
        }

        public int GetIndexListeJours()
        {
            return ucPlage9.GetIndexListeJours();
        }

        public string GetLibelleListeJours()
        {
            return ucPlage9.GetLibelleListeJours();
        }

        public void SetIndexListeJour(int idListe)
        {
            ucPlage9.SetIndexListeJour(idListe);
        }

        private void UpdateJourActuel()
        {
            // All rows are cleared before one is set, so only one row stays active.
            foreach(ucPlage plage in ListePlages)
            {
                plage.SetActive(false);
            }
            ListePlages[GetJourActuel()].SetActive(true);
        }

        private int GetJourActuel()
        {
            // Checked in priority order: holidays first, then the list chosen in ucPlage9, then
            // the weekday. Sunday needs its own case because DayOfWeek.Sunday is 0, so subtracting
            // 1 would give -1. Monday (1) gives 0 and Saturday (6) gives 5.
            if(ListesJoursSpeciaux.IsListeActive(1)) return 7; //Jours Fériés
            if (ListesJoursSpeciaux.IsListeActive(ucPlage9.GetIndexListeJours())) return 8; //Jours spéciaux
            if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday) return 6;
            return ((int)DateTime.Now.DayOfWeek) - 1;
        }
    }
}
