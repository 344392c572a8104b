/*
 * Dialog that edits one time slot, placed by the caller and seeded with its start and end, and
 * hands back either an ordered start/end pair or a delete request. It is closed with
 * DialogResult.OK in both cases, so the caller reads DemandeSuppression to tell them apart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmHeureCreneau : Form
    {
        private DateTimePicker HeureFin;
        private Label label2;
        private DateTimePicker HeureDebut;
        private Label label1;
        private Button btnAnnuler;

        public bool DemandeSuppression;
        public DateTime Debut;
        public DateTime Fin;
        public FrmHeureCreneau(Point location, DateTime heureDebut, DateTime heureFin)
        {
            InitializeComponent();
            Location = location;
            HeureDebut.Value = heureDebut;
            HeureFin.Value = heureFin;
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            // An end of 00:00 becomes midnight on 2 January 2000, one day after the 1 January 2000
            // used for every other end. Midnight therefore counts as the end of the day, not its
            // start.
            if (HeureFin.Value.ToString("HHmm") == "0000") HeureFin.Value = new DateTime(2000, 1, 2, 0, 0, 0);
            else HeureFin.Value = new DateTime(2000, 1, 1, HeureFin.Value.Hour, HeureFin.Value.Minute, 0);
            // If the start is after the end, the two are swapped, so Debut is never after Fin.
            if (HeureDebut.Value > HeureFin.Value)
            {
                Debut = HeureFin.Value;
                Fin = HeureDebut.Value;
            }
            else
            {
                Debut = HeureDebut.Value;
                Fin = HeureFin.Value;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // Debut and Fin are not set on this path.
            DemandeSuppression = true;
            DialogResult = DialogResult.OK;
        }
    }
}
