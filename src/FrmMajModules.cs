/*
 * Sends a chosen .bin firmware to the modules checked in a grid. Picking a file opens it through
 * mdlDatabase and reads its Version type. Only type 32 fills the grid from the ModulesPortes query
 * on the default connection. OK groups the checked rows by the value in column 0 and passes the
 * groups, the file path and the selected update type to srvCommunication.MajFirmwareModules.
 * Progress comes back through the static MajProgression, which forwards it to UpdateEvent to fill
 * the Progression column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmMajModules : ucForm
    {
        private delegate void UpdateEventDelegateHandler(int numSerie, int etat);
        /// <summary>
        /// One Modules entry per centrale index, rebuilt on each OK click.
        /// </summary>
        List<Modules> ListeModules = new List<Modules>();
        private UpdateEventDelegateHandler UpdateEventDelegate;
        /// <summary>
        /// The most recently built form; MajProgression reaches it through this field.
        /// </summary>
        private static FrmMajModules pBase;

        public FrmMajModules()
        {
            InitializeComponent();
            pBase = this;
            this.UpdateEventDelegate = new UpdateEventDelegateHandler(UpdateEvent);
            this.cboTypeMaj.SelectedIndex = 0;
        }
        private void ChargementListeModules()
        {
            // Cleared first, so a file that fails to open or has another plan type leaves the grid
            // empty and OK disabled.
            lstModules.Rows.Clear();
            // Vérifier la version du plan d'adressage
            mdlDatabase cnx = new mdlDatabase(txtFichier.Text, "DATABASE_PASSWORD_PLACEHOLDER");
            if (!cnx.Open) return;
            cnx.Requete("SELECT Type FROM Version");
            int typePlan = 0;
            if(cnx.Read()) typePlan = cnx.GetInt("Type");
            cnx.Close();

            // Any type other than 32, including 0 when Version has no row, loads no modules.
            if(typePlan == 32)
            { 
                cnx = new mdlDatabase();
                cnx.Requete("SELECT NumeroSerie,Libelle,IdCentrale FROM ModulesPortes ORDER BY IdCentrale, PositionCentrale");
                while (cnx.Read())
                    lstModules.Rows.Add(cnx.GetInt("IdCentrale"), cnx.GetInt("NumeroSerie"), false , cnx.GetString("Libelle"));
                lstModules.Visible = true;
            }
        }
        private void btnParcourir_Click(object sender, EventArgs e)
        {
            OpenFileDialog frm = new OpenFileDialog();
            frm.InitialDirectory = Parametres.RepFirmware;
            frm.Filter = "*.bin |*.bin";
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                txtFichier.Text = frm.FileName;
                ChargementListeModules();
                // Choosing a file is the only place that enables OK again after a send.
                btnOK.Enabled = (lstModules.RowCount > 0) ? true : false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ListeModules.Clear();
            for (int i = 0; i < lstModules.RowCount; i++)
            {
                if (BesoinMaj(i))
                    AddModule(GetNumeroSerie(i), GetIndexCentrale(i));
            }
            // With no row checked, nothing is sent and OK stays enabled.
            if (ListeModules.Count > 0)
            {
                btnOK.Enabled = false;
                srvCommunication.MajFirmwareModules(ListeModules, txtFichier.Text, cboTypeMaj.SelectedIndex);
            }
        }
        /// <summary>
        /// Rows with the same centrale share one entry. Example: rows (1,10), (2,20) and (1,11)
        /// give 1:[10,11] and 2:[20].
        /// </summary>
        private void AddModule(int numeroSerie, int indexCentrale)
        {
            foreach(Modules module in ListeModules)
            {
                if (module.IndexCentrale == indexCentrale)
                {
                    module.ListeModules.Add(numeroSerie);
                    return;
                }
            }
            Modules modules = new Modules(indexCentrale);
            modules.ListeModules.Add(numeroSerie);
            ListeModules.Add(modules);
        }
        private int GetIndexCentrale(int rowIndex)
        {
            return (int)lstModules.Rows[rowIndex].Cells[0].Value;
        }
        private int GetNumeroSerie(int rowIndex)
        {
            return (int)lstModules.Rows[rowIndex].Cells[1].Value;
        }
        private bool BesoinMaj(int rowIndex)
        {
            return (bool)lstModules.Rows[rowIndex].Cells[2].Value;
        }

        /// <summary>
        /// Every row whose serial text matches is updated: -1 gives the failure text, 100 the
        /// success text, and any other value such as 42 gives 42%.
        /// </summary>
        private void UpdateEvent(int numSerie, int Etat)
        {
            try
            {
                foreach(DataGridViewRow row in lstModules.Rows)
                {
                    if (row.Cells[1].Value.ToString() != numSerie.ToString()) continue;
                    switch (Etat)
                    {
                        case -1:
                            row.Cells[4].Value = Langues.GetTraduction("strEchecMaj");
                            break;
                        case 100:
                            row.Cells[4].Value = Langues.GetTraduction("strSuccesMaj");
                            break;
                        default:
                            row.Cells[4].Value = Etat + "%";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            } 
        }

        public static void MajProgression(int numSerie, int etat)
        {
            try
            {
                // Updates are only forwarded while the form is visible; those arriving after it
                // closes are dropped.
                if (pBase != null && pBase.Visible)
                    pBase.InvokeMethod(pBase.UpdateEventDelegate, numSerie, etat);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }
    }

}
