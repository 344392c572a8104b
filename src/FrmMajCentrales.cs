/*
 * Lets the user pick a .bin firmware file and, when that file's Version table reports type 16,
 * lists every known centrale with an unchecked update box. OK sends the checked indices and the
 * selected update type to srvCommunication.MajFirmwareCentrales. Progress comes back through the
 * static MajProgression, which reaches the last constructed instance via pBase. UpdateEvent then
 * writes that progress in the Progression column of the matching row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmMajCentrales : ucForm
    {
        #region Variables

        /// <summary>
        /// Delegue de la fonction MAJ
        /// </summary>
        /// <param name="idCentrale">Centrale mise a jour</param>
        /// <param name="etat">Etat de la MAJ en %</param>
        private delegate void UpdateEventDelegateHandler(int idCentrale,int etat);

        /// <summary>
        /// Evenement de la fonction MAJ
        /// </summary>
        private UpdateEventDelegateHandler UpdateEventDelegate;

        /// <summary>
        /// Instance de la fenetre
        /// </summary>
        static FrmMajCentrales pBase;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la fenetre FrmMajCentrales
        /// </summary>
        public FrmMajCentrales()
        {
            // Must run before the combo index is set, because it fills cboTypeMaj with its two
            // items; setting index 0 on an empty list would throw.
            InitializeComponent();

            // Static MajProgression updates whichever instance was constructed last.
            pBase = this;
            UpdateEventDelegate = UpdateEvent;
            cboTypeMaj.SelectedIndex = 0;
        }

        #endregion

        #region Fonctions Propre

        /// <summary>
        /// Chargement de la liste des centrales
        /// </summary>
        private void ChargementListeCentrales()
        {
            lstCentrales.Rows.Clear();
            // Opens the chosen file as a database; the grid stays empty when it cannot be opened.
            mdlDatabase bddMaj = new mdlDatabase(txtFichier.Text, "<FIRMWARE_DATABASE_PASSWORD>");
            if(bddMaj.Open)
            {
                // Stays 0 if the Version table has no row, which leaves the grid empty.
                int typeVersion = 0;

                bddMaj.Requete("SELECT Type FROM Version");
                if(bddMaj.Read())
                {
                    typeVersion = bddMaj.GetInt("Type");
                }
                bddMaj.Close();

                // Only a type 16 file fills the grid; any other type leaves zero rows, so
                // btnParcourir keeps OK disabled.
                if(typeVersion == 16)
                {
                    foreach (Centrale cent in srvCommunication.lstCentrales)
                    {
                        // Cells follow the column order: index, unchecked update box, label, empty
                        // progress.
                        lstCentrales.Rows.Add(cent.Index, false, cent.Libelle, "");
                    }

                    lstCentrales.Visible = true;
                }
            }
        }

        /// <summary>
        /// MAJ de l'état des lignes
        /// </summary>
        /// <param name="idCentrale">Identifiant de la centrale</param>
        /// <param name="Etat">Etat de la MAJ</param>
        private void UpdateEvent(int idCentrale, int Etat)
        {
            try
            {
                foreach (DataGridViewRow ligne in lstCentrales.Rows)
                {
                    // Compares the index as text, and every row whose first cell reads the same is
                    // updated.
                    if (ligne.Cells[0].Value.ToString() == idCentrale.ToString())
                    {
                        // -1 shows the translated failure text and 100 the success text; any other
                        // value becomes a percentage, e.g. 42 becomes "42%".
                        switch (Etat)
                        {
                            case -1:
                                ligne.Cells[3].Value = Langues.GetTraduction("strEchecMaj");
                                break;
                            case 100:
                                ligne.Cells[3].Value = Langues.GetTraduction("strSuccesMaj");
                                break;
                            default:
                                ligne.Cells[3].Value = Etat + "%";
                                break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        #endregion

        #region Fonctions Publique

        /// <summary>
        /// Fonction statique pour MAJ la progression
        /// </summary>
        /// <param name="idCentrale">Identifiant de la centrale</param>
        /// <param name="etat">Etat de la MAJ</param>
        public static void MajProgression(int idCentrale,int etat)
        {
            try
            {
                // Calls that arrive while no instance exists or the form is hidden are dropped,
                // not queued.
                if (pBase != null && pBase.Visible == true)
                {
                    pBase.InvokeMethod(pBase.UpdateEventDelegate, idCentrale, etat);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
        }

        #endregion

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.InitialDirectory = Parametres.RepFirmware;
            open.Filter = "*.bin |*.bin";

            if(open.ShowDialog(this) == DialogResult.OK)
            {
                txtFichier.Text = open.FileName;
                ChargementListeCentrales();
                // OK is enabled only when the file produced rows.
                btnOK.Enabled = lstCentrales.RowCount > 0;
            }
        }

        private int GetIndexCentrale(int rowIndex)
        {
            return (int)lstCentrales.Rows[rowIndex].Cells[0].Value;
        }

        private bool BesoinMaj(int rowIndex)
        {
            // Reads the Maj checkbox, which starts false for every row.
            return (bool)lstCentrales.Rows[rowIndex].Cells[1].Value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<int> lstIdCentrales = new List<int>();

            // Collects the indices of checked rows in grid order, e.g. rows 0 and 2 give two
            // indices.
            for(int i=0;i<lstCentrales.RowCount;i++)
            {
                if (BesoinMaj(i))
                {
                    lstIdCentrales.Add(GetIndexCentrale(i));
                }
            }

            if(lstIdCentrales.Count > 0)
            {
                // Disabled before launching; only choosing a file again re-enables it.
                btnOK.Enabled = false;
                // Passes the combo's index, 0 or 1, as the update type.
                srvCommunication.MajFirmwareCentrales(lstIdCentrales, txtFichier.Text,cboTypeMaj.SelectedIndex);
            }
        }
    }
}
