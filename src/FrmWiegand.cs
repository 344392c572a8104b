/*
 * Dialog that edits a reader type's Wiegand settings for one bit count. The constructor shows each
 * option group only when asked and ticks a box when the reader already has a nonzero start. OK
 * writes the bit count and fixed start and end positions into the public TypeLec field. Cancel
 * leaves it untouched.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmWiegand : ucForm
    {
        public Visor.TypeLecteur TypeLec;

        bool CodeDistributeur;
        bool CodeSite;
        int NbBits;
        int IdCentrale;

        public FrmWiegand(int nbBits, bool codeSite, bool codeDistributeur, Visor.TypeLecteur typeLec, int idCentrale)
        {
            NbBits = nbBits;
            CodeSite = codeSite;
            CodeDistributeur = codeDistributeur;
            TypeLec = typeLec;
            IdCentrale = idCentrale;

            InitializeComponent();
            this.Text = "Wiegand " + nbBits + " bits";
            
            grpCodeSite.Visible = codeSite;
            grpCodeDistributeur.Visible = codeDistributeur;

            // A start of 0 means the option is off, so 2 shows checked and 0 unchecked.
            chkCodeSite.Checked = typeLec.DebutSite > 0;
            chkCodeDistributeur.Checked = typeLec.DebutDistributeur > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TypeLec.NombreBits = NbBits;
            TypeLec.DebutSite = chkCodeSite.Checked ? 2 : 0;
            TypeLec.FinSite = chkCodeSite.Checked ? 9 : 9;
            TypeLec.DebutDistributeur = chkCodeDistributeur.Checked ? 10 : 0;
            TypeLec.FinDistributeur = chkCodeDistributeur.Checked ? 13 : 0;
         
            // Setting DialogResult closes the modal form, so the caller can read TypeLec
            // afterwards.
            DialogResult = DialogResult.OK;
        }

        private void btnCodesSites_Click(object sender, EventArgs e)
        {
            // The flag is true here and false in the distributor handler; that is the only
            // difference between the two calls.
            FrmCodesSiteDistributeur frm = new FrmCodesSiteDistributeur(true, IdCentrale);
            frm.ShowDialog();
        }

        private void btnCodesDistributeurs_Click(object sender, EventArgs e)
        {
            FrmCodesSiteDistributeur frm = new FrmCodesSiteDistributeur(false, IdCentrale);
            frm.ShowDialog();
        }
    }
}
