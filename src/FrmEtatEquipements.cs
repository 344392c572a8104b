using System;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmEtatEquipements : FormPerso
    {
        #region Variables

        /// <summary>
        /// Delegue de la fonction MAJ
        /// </summary>
        /// <param name="centrale">Centrale mise a jour</param>
        private delegate void UpdateEventDelegateHandler(Centrale centrale);

        /// <summary>
        /// Delegue de la fonction Chargement
        /// </summary>
        private delegate void ReloadDelegateHandler();

        /// <summary>
        /// Evenement de la fonction MAJ
        /// </summary>
        private UpdateEventDelegateHandler UpdateEventDelegate;

        /// <summary>
        /// Evenement de la fonction de chargement
        /// </summary>
        private ReloadDelegateHandler ReloadDelegate;



        /// <summary>
        /// Holds the most recently built instance, so the static refresh methods reach only that
        /// one window.
        /// </summary>
        static FrmEtatEquipements pBase;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la fenetre de l'état des équipements
        /// </summary>
        public FrmEtatEquipements()
        {
            // Set before InitializeComponent so the static refresh methods can see this window as
            // soon as it exists; they act only once it is Visible.
            pBase = this;
            InitializeComponent();
            UpdateEventDelegate = UpdateEvent;
            // Kept as delegates so the static methods can marshal these calls onto the UI thread.
            ReloadDelegate = ChargementListeCentrales;
        }

        #endregion

        #region Fonctions Propre

        /// <summary>
        /// Chargement de la liste des centrales
        /// </summary>
        private void ChargementListeCentrales()
        {
            try
            {
                // Rebuilt from scratch, so rows follow the order and contents of
                // srvCommunication.lstCentrales.
                lstCentrales.Rows.Clear();

                foreach (Centrale cent in srvCommunication.lstCentrales)
                {
                    // Column order must match UpdateEvent's cell indices 0 to 6; a zero version or
                    // serial number shows as "-", and an empty IP address falls back to the DNS
                    // name.
                    lstCentrales.Rows.Add(cent.Index,cent.Libelle,cent.AdresseIP != "" ? cent.AdresseIP : cent.DNS,cent.GetStatutCentrale(),cent.VersionPIC1 == 0 ? "-" : Outils.GetVersion(cent.VersionPIC1), cent.VersionPIC2 == 0 ? "-" : Outils.GetVersion(cent.VersionPIC2),cent.NumeroSerie == 0 ? "-" : cent.NumeroSerie.ToString());
                }
            }
            catch(Exception err)
            {
                // Any failure leaves the grid partly filled rather than closing the window.
                Console.WriteLine(err.ToString());
            }
        }





        /// <summary>
        /// MAJ de l'état des lignes
        /// </summary>
        /// <param name="centrale">Centrale a mettre à jour</param>
        private void UpdateEvent(Centrale centrale)
        {
            try
            {
                foreach (DataGridViewRow ligne in lstCentrales.Rows)
                {
                    // Rows are matched on the Index text in column 0; every row with that index is
                    // updated, and a unit with no row is ignored.
                    if (ligne.Cells[0].Value.ToString() == centrale.Index.ToString())
                    {
                        ligne.Cells[1].Value = centrale.Libelle;
                        ligne.Cells[2].Value = centrale.AdresseIP != "" ? centrale.AdresseIP : centrale.DNS;
                        ligne.Cells[3].Value = centrale.GetStatutCentrale();
                        ligne.Cells[4].Value = centrale.VersionPIC1 == 0 ? "-" : Outils.GetVersion(centrale.VersionPIC1);
                        ligne.Cells[5].Value = centrale.VersionPIC2 == 0 ? "-" : Outils.GetVersion(centrale.VersionPIC2);
                        ligne.Cells[6].Value = centrale.NumeroSerie == 0 ? "-" : centrale.NumeroSerie.ToString();
                    }
                }
            }
            catch(Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        #endregion

        #region Fonctions Publique

        /// <summary>
        /// Fonction statique pour MAJ une centrale de la liste
        /// </summary>
        /// <param name="centrale">Centrale sélectionnée</param>
        public static void MajEtatEquipement(Centrale centrale)
        {
            try
            {
                // Nothing is updated while the window is hidden; ChargementListeCentrales on load
                // brings it up to date.
                if(pBase != null && pBase.Visible == true)
                {
                    // Called from communication code, so the update is marshalled to the UI
                    // thread.
                    pBase.InvokeMethod(pBase.UpdateEventDelegate, centrale);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
        }




        /// <summary>
        /// Fonction statique pour MAJ la liste des centrales
        /// </summary>
        public static void MajEtatEquipements()
        {
            try
            {
                if (pBase != null && pBase.Visible == true)
                {
                    pBase.InvokeMethod(pBase.ReloadDelegate);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
        }

        #endregion

        private void lstCentrales_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+Ctrl+V opens the communication trace.
            if(e.Alt && e.Control && e.KeyCode == Keys.V)
            {
                FrmTraceCom.ShowCommunication();
            }
        }

        private void frmEtatEquipements_Load(object sender, EventArgs e)
        {
            ChargementListeCentrales();
        }
    }
}
