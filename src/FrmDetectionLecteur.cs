/*
 * Finds where a badge identifier sits inside a reader's raw frame. The start button asks
 * srvCommunication to configure the reader and then shows a progress dialog. The static
 * InvokeEndOfDetection passes the received frame to EndOfDetection on the form's thread, which
 * decodes the frame and closes the dialog. On OK, the user's number is converted according to the
 * reader type and searched for in the decoded frame, and the match position is published in the
 * public fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmDetectionLecteur : ucForm
    {
        private delegate void EndOfDetectionDelagateHandler(string trame);
        private static EndOfDetectionDelagateHandler EndOfDetectionDelagate;
        private static FrmDetectionLecteur pBase;
        private int IdCentrale, PositionLecteur, TypeLecteur;
        /// <summary>
        /// True only from the start click to the next UpdateStatut; while it is false,
        /// InvokeEndOfDetection ignores incoming frames.
        /// </summary>
        private bool AttenteIdentifiant = false;
        public int NombreBits = 0, DebutBadge = 0, FinBadge = 0;
        public FrmDetectionLecteur(int idCentrale, int positionLecteur, int typeLecteur, string libelle)
        {
            InitializeComponent();
            this.IdCentrale = idCentrale;
            this.PositionLecteur = positionLecteur;
            this.TypeLecteur = typeLecteur;
            this.txtType.Text = libelle;
            // The handler is static and holds only the EndOfDetection of the most recently
            // created dialog.
            EndOfDetectionDelagate = new EndOfDetectionDelagateHandler(EndOfDetection);
            pBase = this;
        }
        private void btnDemarrer_Click(object sender, EventArgs e)
        {
            this.txtTrame.Text = "";
            this.btnOK.Enabled = false;
            this.lblStatut.Visible = false;
            // Set before the request so a frame arriving during ConfigurationAuto is still
            // accepted; every path below ends in UpdateStatut, which clears it.
            this.AttenteIdentifiant = true;
            // The third argument is 3 for reader type 5 and 1 for any other type; a false return
            // skips the progress dialog.
            if (srvCommunication.ConfigurationAuto(this.IdCentrale, this.PositionLecteur, this.TypeLecteur == 5 ? 3 : 1))
            {
                FrmProgression frm = new FrmProgression("Attente identifiant", 15);
                // OK means EndOfDetection received a non-empty frame and has already written the
                // decoded frame to txtTrame.
                if(frm.ShowDialog() == DialogResult.OK)
                {
                    this.btnOK.Enabled = GetCorrespondance();
                }
                else this.UpdateStatut(Langues.GetTraduction("strEchecApprentissage"), Color.Red);
            }
            else this.UpdateStatut(Langues.GetTraduction("strEchecApprentissage"), Color.Red);
        }

        // Mise à jour du statut final
        private void UpdateStatut(string libelle, Color color)
        {
            this.AttenteIdentifiant = false;
            this.lblStatut.Text = libelle;
            this.lblStatut.Visible = true;
            this.lblStatut.ForeColor = color;
        }
        private bool GetCorrespondance()
        {
            string identifiant = GetIdentifiant();

            this.DebutBadge = txtTrame.Text.IndexOf(identifiant);
            if (this.DebutBadge == -1)
            {
                this.UpdateStatut(Langues.GetTraduction("strAucuneCorrespondance"), Color.Red);
                return false;
            }
            else
            {
                // Only the first occurrence counts. Example: frame 0011010 and identifier 110 give
                // IndexOf 2, so NombreBits is 7, FinBadge is 5 and DebutBadge is 3, which are
                // 1-based bounds.
                this.NombreBits = txtTrame.Text.Length;
                this.FinBadge = this.DebutBadge + identifiant.Length;
                this.DebutBadge += 1;
                this.UpdateStatut(Langues.GetTraduction("strCorrespondanceTrouvee"), Color.Green);
                return true;
            }
        }
        private string GetIdentifiant()
        {
            long identifiant;

            // Type 3 gives the binary text of the value, so 5 becomes 101. Type 7 reads the
            // decimal digits as hexadecimal, so 10 becomes 16 and then 10000.
            switch (TypeLecteur)
            {
                case 3:
                    return Convert.ToString((long)this.numIdentifiant.Value, 2);
                case 5:
                    return this.numIdentifiant.Value.ToString();
                case 7:
                    identifiant = long.Parse(this.numIdentifiant.Value.ToString(), System.Globalization.NumberStyles.HexNumber);
                    return Convert.ToString(identifiant, 2);
                default: return "";
            }
        }

        private void EndOfDetection(string trame)
        {
            this.txtTrame.Text = GetTrame(trame);
            // An empty frame yields Cancel, which btnDemarrer_Click reports as a failure.
            FrmProgression.InvokeFinOperation(trame == "" ? DialogResult.Cancel : DialogResult.OK);
        }
        /// <summary>
        /// Keeps every second character starting at index 1, then maps B and F. Example: x1xBx0xF
        /// gives 1B0F, then 1;0?.
        /// </summary>
        private string GetTrame(string trameRecue)
        {
            string trameResultat = "";
            while(trameRecue != "")
            {
                trameResultat += trameRecue.Substring(1, 1);
                trameRecue = trameRecue.Substring(2);
            }
            return trameResultat.Replace('B', ';').Replace('F', '?');
        }
        public static void InvokeEndOfDetection(string trame)
        {
            try
            {
                // Control.Invoke runs the handler on pBase's thread and waits for it; exceptions
                // are written to the console instead of reaching the caller.
                if (pBase != null && pBase.AttenteIdentifiant)
                    pBase.Invoke(EndOfDetectionDelagate, trame);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }
    }
}
