/*
 * Lists the installations recorded in the installations database and lets the user open, add,
 * edit, delete, back up and restore them. Each list item carries its Installation object in Tag,
 * and its icon is appended to imageList1 so that ImageIndex points at the last image. The current
 * selection decides, through UpdateControls, which toolbar buttons are enabled, and every action
 * reads the selected Installation. Opening tests the connection first; on success it stores the
 * installation in CurrentInstallation and sets DialogResult to OK. Backups zip the installation
 * folder with 7z.exe, adding a SQL Server BACKUP file for SQL Server installations, and restores
 * unzip into a Temp folder before registering the installation again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// The form signals a successful choice only through DialogResult.OK, which
    /// OuvertureInstallation sets after CurrentInstallation.Installation has been assigned.
    /// </summary>
    public class FrmChoixInstallation : ucForm
    {
        // Liste des installations disponibles
        List<String> ListeInstallations = new List<string>();

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStrip1;
        private Label label1;
        private ListView lstInstallations;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton btnOuvrir;
        private ToolStripButton btnSupprimer;
        private ToolStripButton btnModifier;
        private ImageList imageList1;
        private ToolStripStatusLabel StatusLabel;
        private StatusStrip statusStrip1;
        private ToolStripSplitButton btnAjouter;
        private ToolStripMenuItem btnInstallationSQLServer;
        private ToolStripMenuItem btnAssistantInstallation;
        private ToolStripMenuItem btnInstallationAccess;
        private ToolStripButton btnSauvegarder;
        private ToolStripButton btnRestaurer;
        private PictureBox picLogo;

        /// <summary>
        /// The order matters: the controls must exist before the list is filled, and UpdateControls
        /// runs last so the buttons reflect the first item, which the loader selects.
        /// </summary>
        public FrmChoixInstallation()
        {
            InitializeComponent();

            ChargeListeInstallations();

            UpdateControls();
        }

        #region Privé

        /// <summary>
        /// Charge la liste des installations disponibles
        /// </summary>
        private void ChargeListeInstallations()
        {
            try
            {
                // Uses the single-path constructor on the installations registry database; each
                // row of Installations becomes one list item.
                mdlDatabase database = new mdlDatabase(Parametres.CheminBaseInstallations);
                database.Requete("SELECT * FROM Installations");
                while(database.Read())
                {
                    Installation installation = new Installation(
                        database.GetInt("IdInstallation"),
                        database.GetString("Libelle"),
                        database.GetBool("Distante"),
                        database.GetBool("SqlServer"),
                        database.GetString("CheminInstallation"),
                        database.GetString("CheminBase"),
                        database.GetString("CheminImages"),
                        database.GetImage("ImageInstallation"),
                        database.GetInt("Authentification"),
                        database.GetString("Login"),
                        database.GetString("MotDePasse")
                        );
                    // Images loaded by the designer from the resource stream come first, so every
                    // added icon lands after them and the item points at the last index.
                    imageList1.Images.Add(installation.ImageInstallation);
                    ListViewItem item = new ListViewItem(installation.Libelle);
                    item.Tag = installation;
                    item.ImageIndex = imageList1.Images.Count - 1;
                    lstInstallations.Items.Add(item);
                }
                database.Close();

                // Selecting the first item lets the UpdateControls call in the constructor enable
                // the buttons straight away.
                if(lstInstallations.Items.Count > 0)
                {
                    lstInstallations.Items[0].Selected = true;
                }

            }
            catch(Exception ex)
            {
                // Any failure, such as a missing registry file or column, is only written to the
                // console; items added before the failure stay in the list.
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Met à jour les controles lors d'une sélection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstInstallations_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Open, Modify and Delete share one rule: they are enabled only when an item is
            // selected. MultiSelect is false, so there is at most one.
            btnOuvrir.Enabled = (lstInstallations.SelectedItems.Count > 0);
            btnModifier.Enabled = btnOuvrir.Enabled;
            btnSupprimer.Enabled = btnOuvrir.Enabled;
            // GetCurrentInstallation is reached only when a selection exists, because
            // GetSelectedItem indexes SelectedItems[0]. Backup stays disabled for remote
            // installations.
            btnSauvegarder.Enabled = btnOuvrir.Enabled ? !GetCurrentInstallation().Distante : false;

            // Shows the selected installation's database path, or a translated prompt when nothing
            // is selected.
            StatusLabel.Text = btnOuvrir.Enabled ? GetCurrentInstallation().CheminBase : Langues.GetTraduction("strSelectionInstallation");
        }

        /// <summary>
        /// Renvoi l'élément actuellement sélectionné
        /// </summary>
        /// <returns></returns>
        private ListViewItem GetSelectedItem()
        {
            // Precondition: an item must be selected; with an empty selection the indexer throws.
            // Callers rely on the enabled buttons or an explicit count check.
            return lstInstallations.SelectedItems[0];
        }

        /// <summary>
        /// Renvoi l'installation actuelle
        /// </summary>
        /// <returns></returns>
        private Installation GetCurrentInstallation()
        {
            // Tag is set to an Installation whenever an item is added or loaded; the as cast
            // yields null for any other Tag.
            return GetSelectedItem().Tag as Installation;
        }

        /// <summary>
        /// Double click sur la liste des installations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstInstallations_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking blank space in the list raises the event with no selection, so the
            // check keeps GetSelectedItem from throwing.
            if (lstInstallations.SelectedItems.Count > 0)
            {
                OuvertureInstallation();
            }
        }

        /// <summary>
        /// Ouvre l'installation actuellement sélectionnée
        /// </summary>
        private void OuvertureInstallation()
        {
            // The connection uses the installation's own type, path and credentials, so an
            // installation is accepted only if its database can actually be opened.
            Installation installation = GetCurrentInstallation();
            // Test si l'installation est valide
            mdlDatabase database = new mdlDatabase(installation.SqlServer ? DataBaseTypes.SQLServer : DataBaseTypes.Access,
                installation.CheminBase,
                installation.Login,
                installation.Password,
                installation.Authentification,
                false, true);
            // When the connection fails nothing changes here and the form stays open on the same
            // selection.
            if (database.Open)
            {
                database.Close();
                // On ferme la boîte de dialogue
                CurrentInstallation.Installation = installation;
                // Assigning DialogResult on a modal form closes it; the caller then finds the
                // chosen installation in CurrentInstallation.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Crée une nouvelle installation
        /// </summary>
        /// <param name="type"></param>
        private void NouvelleInstallation(DataBaseTypes type)
        {
            // The type picked in the Add menu is passed to the editing form, and the result is
            // listed only when that form returns OK.
            FrmInstallation frmInstallation = new FrmInstallation(type);
            if (frmInstallation.ShowDialog() == DialogResult.OK)
            {
                AjouteInstallation(frmInstallation.Installation);
            }
        }

        /// <summary>
        /// Ajoute une installation à la liste
        /// </summary>
        /// <param name="installation"></param>
        private void AjouteInstallation(Installation installation)
        {
            // Only updates the list, the image list and the buttons; nothing is written to the
            // installations database here.
            imageList1.Images.Add(installation.ImageInstallation);
            ListViewItem item = new ListViewItem(installation.Libelle);
            item.Tag = installation;
            item.ImageIndex = imageList1.Images.Count - 1;
            // The new item becomes the selection, so the following UpdateControls enables the
            // buttons and shows its database path.
            lstInstallations.Items.Add(item).Selected = true;
            UpdateControls();
        }

        /// <summary>
        /// Sauvegarde l'installation actuelle en zip
        /// </summary>
        /// <param name="destfile"></param>
        /// <returns></returns>
        private bool SauvegardeInstallation(String destfile)
        {
            // Dispatches on the SqlServer flag. Both branches return false on failure and leave it
            // to the caller to show the failure message.
            if (GetCurrentInstallation().SqlServer)
            {
                return SauvegardeInstallationSQLServeur(destfile);
            }
            else
            {
                return SauvegardeInstallationAccess(destfile);
            }
        }

        /// <summary>
        /// Sauvegarde l'installation actuelle en zip dans le cas d'un serveur SQL server
        /// </summary>
        /// <param name="fichierzip"></param>
        /// <returns></returns>
        private bool SauvegardeInstallationSQLServeur(String fichierzip)
        {
            // The steps run in this order: connect, let the user pick a folder, BACKUP into it,
            // check the file exists, move it into the installation folder, then zip that folder.
            // Each failed step returns false.
            Installation installation = GetCurrentInstallation();
            mdlDatabase database = new mdlDatabase(DataBaseTypes.SQLServer,
                installation.CheminBase,
                installation.Login,
                installation.Password,
                installation.Authentification,
                false, true);
            // Without a working connection no backup can be taken, so the save stops before asking
            // the user anything.
            if (!database.Open)
            {
                return false;
            }

            // The user is informed before choosing the folder; the BACKUP file is written by the
            // SQL Server service, and this program must then find it in the same folder.
            MessageBox.Show(Langues.GetTraduction("strChoixEmplementCommun"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = Parametres.CurrentDirectory;
            // Cancelling the folder choice also returns false, so btnSauvegarder_Click shows its
            // failure message.
            if (fbd.ShowDialog(this) != DialogResult.OK)
            {
                // L'utilisateur a annulé
                return false;
            }

            // On fait la backup dans le rep choisi
            String backupfile = fbd.SelectedPath + "\\Backup.sql";
            // Single quotes in the path are doubled to keep the N'...' literal valid; for example,
            // C:\l'x\Backup.sql becomes C:\l''x\Backup.sql. With NOINIT, an existing Backup.sql in
            // that folder receives an extra backup set instead of being overwritten.
            if (!database.RequeteBase("BACKUP DATABASE [" + Properties.Resources.NomBaseSQL + "] TO  DISK = N'" + backupfile.Replace("'", "''") + "' WITH NOFORMAT, NOINIT,  NAME = N'Backup', SKIP, NOREWIND, NOUNLOAD,  STATS = 10"))
            {
                database.Close();
                return false;
            }
            // The connection is closed on both outcomes of the BACKUP before any file work starts.
            database.Close();

            // On vérif que le fichier existe
            if (!File.Exists(backupfile))
            {
                return false;
            }

            // Moving Backup.sql into the installation folder makes it part of the zip, and
            // Restauration later relies on it being there.
            try
            {
                // On le copie dans le rep de l'installation
                String fichierfinal = installation.CheminInstallation + "Backup.sql";
                // CheminInstallation is joined to the file name without a separator, so it has to
                // end with a backslash, as the paths built in Restauration do.
                if (File.Exists(fichierfinal))
                {
                    // File.Move throws when the destination already exists, so an older Backup.sql
                    // is deleted first.
                    File.Delete(fichierfinal);
                }
                File.Move(backupfile, fichierfinal);
            }
            catch (Exception e)
            {
                // Errors from deleting or moving the file are shown here, and btnSauvegarder_Click
                // then adds its generic failure message.
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // On zip l'installation actuelle 
            return Compresser(installation.CheminInstallation, fichierzip);
        }

        /// <summary>
        /// Sauvegarde l'installation actuelle en zip dans le cas d'une base Access
        /// </summary>
        /// <param name="destfile"></param>
        /// <returns></returns>
        private bool SauvegardeInstallationAccess(String destfile)
        {
            // Access installations keep the database file inside the installation folder, so
            // zipping that folder is the whole backup.
            return Compresser(GetCurrentInstallation().CheminInstallation, destfile);
        }

        #endregion

        #region Evt Controles

        #region Bouton Ouvrir

        private void btnOuvrir_Click(object sender, EventArgs e)
        {
            OuvertureInstallation();
        }

        #endregion

        #region Bouton Ajouter

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            // A click on the main part of the split button only opens its drop-down, so every way
            // of adding goes through one of the three menu items.
            btnAjouter.ShowDropDown();
        }
        
        /// <summary>
        /// Opens the editing form in SQL Server mode.
        /// </summary>
        private void btnNouvelleInstallationSQLServer_Click(object sender, EventArgs e)
        {
            NouvelleInstallation(DataBaseTypes.SQLServer);
        }

        /// <summary>
        /// Opens the editing form in Access mode.
        /// </summary>
        private void btnInstallationAccess_Click(object sender, EventArgs e)
        {
            NouvelleInstallation(DataBaseTypes.Access);
        }

        private void btnAssistantInstallation_Click(object sender, EventArgs e)
        {
            // The wizard's result is listed with the same steps as AjouteInstallation, written
            // inline: append the icon, tag the item, select it and refresh the buttons.
            FrmAssistantInstallation frmAssistantInstallation = new FrmAssistantInstallation();
            if (frmAssistantInstallation.ShowDialog() == DialogResult.OK)
            {
                imageList1.Images.Add(frmAssistantInstallation.Installation.ImageInstallation);
                ListViewItem item = new ListViewItem(frmAssistantInstallation.Installation.Libelle);
                item.Tag = frmAssistantInstallation.Installation;
                item.ImageIndex = imageList1.Images.Count - 1;
                lstInstallations.Items.Add(item).Selected = true;
                UpdateControls();
            }
        }


        #endregion

        #region Bouton Modifier

        private void btnModifier_Click(object sender, EventArgs e)
        {
            // The form receives the selected Installation. On OK, only the item's text and icon
            // are refreshed from the Installation it returns.
            FrmInstallation frmInstallation = new FrmInstallation(GetCurrentInstallation());
            if (frmInstallation.ShowDialog() == DialogResult.OK)
            {
                GetSelectedItem().Text = frmInstallation.Installation.Libelle;
                // The new icon is appended and the item is pointed at the last index; the earlier
                // image is not removed.
                imageList1.Images.Add(frmInstallation.Installation.ImageInstallation);
                GetSelectedItem().ImageIndex = imageList1.Images.Count - 1;
                UpdateControls();
            }

        }

        #endregion

        #region Bouton Supprimer

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // Only Yes goes on; No and Cancel both leave the installation untouched.
            if (MessageBox.Show(Langues.GetTraduction("strSuppressionInstallation"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The admin check runs before any deletion; when it returns false, it has
                    // already shown any message needed.
                    if (!VerifieMotDePasseAdmin())
                    {
                        return;
                    }

                    // Any exception from deleting the database, folder or registry row lands in
                    // the catch below, and the list item is then kept.
                    SuppressionInstallation(GetCurrentInstallation());
                    // The list item is removed only once the deletion went through.
                    lstInstallations.Items[GetSelectedItem().Index].Remove();
                    UpdateControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the password of the manager row with IdGestionnaire 1 from the installation's own
        /// database and asks the user to type it. Returns true when the database cannot be opened
        /// or the row is missing, so such installations can still be deleted.
        /// </summary>
        private bool VerifieMotDePasseAdmin()
        {
            Installation installation = GetCurrentInstallation();
            mdlDatabase database = new mdlDatabase(installation.SqlServer ? DataBaseTypes.SQLServer : DataBaseTypes.Access,
                installation.CheminBase,
                installation.Login,
                installation.Password,
                installation.Authentification,
                false, true);
            if (!database.Open)
            {
                // Si l'installation n'est pas accessible, on retourne que
                // c'est ok pour ne pas trop compliquer la tâche de suppression des installations
                // corrompues
                return true;
            }

            // Only that one manager row is consulted.
            database.Requete("SELECT Mdp FROM Gestionnaires WHERE IdGestionnaire = 1");
            if (database.Read())
            {
                String mdp = database.GetString("Mdp");
                database.Close();
                // Saisie du mot de passe de l'admin
                FrmSaisie frm = new FrmSaisie(TypesSaisie.MotDePasse, Langues.GetTraduction("strMdpAdmin"), "", false);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // String != is an exact, case-sensitive comparison with the stored value.
                if (frm.Texte != mdp)
                {
                    MessageBox.Show(Langues.GetTraduction("strErreurMotDePasse"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                // With no manager row there is no password to check, and the deletion is allowed.
                database.Close();
            }
            return true;
        }

        #endregion
        
        #region Sauvegarde

        private void btnSauvegarder_Click(object sender, EventArgs e)
        {
            // The dialog starts in the backups folder and proposes the installation's label as the
            // file name.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Parametres.RepSauvegardes;
            sfd.Filter = "Fichiers zip (*.zip)|*.zip";
            sfd.FileName = GetCurrentInstallation().Libelle;

            if (sfd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Every false result from the save paths ends in the same generic failure message.
            if (SauvegardeInstallation(sfd.FileName))
            {
                // La sauvegarde est ok
                MessageBox.Show(Langues.GetTraduction("strSauvegardeReussie"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Langues.GetTraduction("strEchecSauvegarde"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Restauration

        /// <summary>
        /// Compresse un répertoire avec 7z
        /// </summary>
        /// <param name="fichierZip"></param>
        /// <returns></returns>
        private bool Compresser(String repertoire, String fichierZip)
        {
            // The archive is deleted first because 7z's "a" command adds to an existing archive
            // instead of replacing it.
            try
            {
                if (File.Exists(fichierZip))
                {
                    File.Delete(fichierZip);
                }

                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // 7z.exe is run from Parametres.CurrentDirectory, with no window and without the
                // shell.
                p.StartInfo.FileName = Parametres.CurrentDirectory + "\\7z.exe";
                // The folder's closing backslash is dropped: before the closing quote it would escape it
                p.StartInfo.Arguments = "a \"" + fichierZip + "\" \"" + repertoire.TrimEnd('\\') + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.Start();

                // Waits for 7z to finish before the existence check that follows.
                p.WaitForExit();

                // Success is judged only by the archive existing afterwards; 7z's exit code is not
                // read.
                return File.Exists(fichierZip);
            }
            catch (Exception ex)
            {
                // Any exception, such as 7z.exe being missing, is logged to the console and
                // reported as false.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Décompresse une archive avec 7z
        /// </summary>
        /// <param name="repertoire">Répertoire dans lequel sera décompressée l'archive</param>
        /// <param name="fichierZip"></param>
        /// <returns>Retourne le chemin du répertoire racine de l'installation</returns>
        private String Decompresser(String repertoire, String fichierZip)
        {
            try
            {
                // "x" extracts with full paths, and -o gives the output folder with no space
                // before the quoted path, as 7z requires.
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = Parametres.CurrentDirectory + "\\7z.exe";
                p.StartInfo.Arguments = "x \"" + fichierZip + "\" -o\""
                    + repertoire + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.Start();

                // Waits for the extraction to finish before the output folder is listed.
                p.WaitForExit();

                // Verif que le fichier est bien un archive
                String[] reps = Directory.GetDirectories(repertoire);
                // Compresser archives the installation folder itself, so a valid backup extracts
                // as exactly one top-level folder. For example, zipping ...\Installations\Demo\
                // gives Temp\Demo, and that path is returned. Zero or several folders return an
                // empty string.
                if (reps.Count() == 1)
                {
                    return reps[0];
                }
                return "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        private void btnRestaurer_Click(object sender, EventArgs e)
        {
            // The dialog starts in the backups folder and offers only zip files.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Parametres.RepSauvegardes;
            ofd.Filter = "Fichiers zip (*.zip)|*.zip";

            if (ofd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The result of the whole restore decides which translated message is shown.
            if (Restauration(ofd.FileName))
            {
                // La restauration est ok
                MessageBox.Show(Langues.GetTraduction("strRestaurationReussie"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Langues.GetTraduction("strEchecRestauration"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restauration d'une installation à partir d'un fichier zip
        /// </summary>
        /// <param name="fichierZip">Chemin du fichier à restaurer</param>
        /// <returns>fichier</returns>
        private bool Restauration(String fichierZip)
        {
            // Temp is wiped and recreated so that Decompresser counts only the folders from this
            // extraction.
            if (Directory.Exists(Parametres.RepSauvegardes + "\\Temp"))
            {
                Directory.Delete(Parametres.RepSauvegardes + "\\Temp", true);
            }
            Directory.CreateDirectory(Parametres.RepSauvegardes + "\\Temp");
            // An empty string from Decompresser means the archive did not extract as one
            // installation folder.
            String repertoireinst = Decompresser(Parametres.RepSauvegardes + "\\Temp", fichierZip);

            if (repertoireinst == "")
            {
                return false;
            }

            // The installation's name is the extracted folder's name; for example, ...\Temp\Demo
            // gives Demo.
            String nominstallation = Path.GetFileName(repertoireinst);

            // On supprime l'installation existante si présente
            if (!SuppressionInstallation(nominstallation))
            {
                return false;
            }

            // Si c'est une base sqlserver
            if (File.Exists(repertoireinst + "\\Backup.sql"))
            {
                // On affiche la boîte de dialogue d'installation
                FrmInstallation frmInstallation = new FrmInstallation(nominstallation, repertoireinst);
                // Cancelling the installation form aborts the restore, and the user sees the
                // failure message.
                if (frmInstallation.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // On sauvegarde l'installation
                frmInstallation.Installation.Save();

                AjouteInstallation(frmInstallation.Installation);
            }
            else
            {
                // On déplace le répertoire décompressé avec le répertoire installations
                Directory.Move(Parametres.RepSauvegardes + "\\Temp\\" + nominstallation,
                    Parametres.RepInstallations + "\\" + nominstallation);

                // All paths are derived from the folder name. For Demo they are
                // RepInstallations\Demo\ for the installation, ...\Demo\Demo.accdb for the
                // database and ...\Demo\Img\ for images. The icon is the form's picLogo image, and
                // the installation is flagged local and not SQL Server.
                Installation installation = new Installation(
                    0,
                    nominstallation,
                    false,
                    false,
                    Parametres.RepInstallations + "\\" + nominstallation + "\\",
                    Parametres.RepInstallations + "\\" + nominstallation + "\\" + nominstallation + ".accdb",
                    Parametres.RepInstallations + "\\" + nominstallation + "\\Img\\", // Dossier par défaut pour les images
                    picLogo.Image,
                    0, // Pas besoin pour les accesf
                    "", // Pas besoin pour les access
                    "PASSWORD_PLACEHOLDER"
                    );
                // The new installation is saved and then listed, in the same order as the SQL
                // Server branch.
                installation.Save();

                AjouteInstallation(installation);
            }
            return true;
        }

        /// <summary>
        /// Supprime l'installation spécifiée (demande à l'utilisateur si il est OK avant si celle-ci existe)
        /// </summary>
        /// <param name="libelle"></param>
        private bool SuppressionInstallation(String libelle)
        {
            // Scans the items by their displayed label and handles only the first match. It
            // returns true when no label matches, so callers can go on.
            for (int i = 0; i < lstInstallations.Items.Count; i++)
            {
                if (lstInstallations.Items[i].Text == libelle)
                {
                    if (MessageBox.Show(Langues.GetTraduction("strInstallationDejaExistante"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                    // Removes the database, folder and registry row first, and only then drops the
                    // item from the list.
                    SuppressionInstallation(lstInstallations.Items[i].Tag as Installation);
                    lstInstallations.Items.RemoveAt(i);
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Supprime une installation
        /// </summary>
        /// <param name="installation"></param>
        private void SuppressionInstallation(Installation installation)
        {
            // Si l'installation est sur ce poste de travail
            if (!installation.Distante)
            {
                // PAtie SQL Server
                // Si c'est une installation SQL Server
                if (installation.SqlServer)
                {
                    // Suppression de la base de données
                    mdlDatabase database = new mdlDatabase(DataBaseTypes.SQLServer,
                        installation.CheminBase,
                        installation.Login,
                        installation.Password,
                        installation.Authentification,
                        false, true);
                    // If the server cannot be reached, the database is not dropped, but the folder
                    // and registry row are still removed.
                    if (database.Open)
                    {
                        // Suppression de la base de données
                        database.RequeteBase("USE [Master]");
                        database.RequeteBase("DROP DATABASE " + Properties.Resources.NomBaseSQL);
                        database.Close();

                        database = new mdlDatabase(DataBaseTypes.SQLServer,
                            installation.CheminBase,
                            installation.Login,
                            installation.Password,
                            installation.Authentification,
                            false, false);
                        if (database.Open)
                        {
                            database.RequeteBaseSansMessage("USE [Master]");
                            database.Close();
                        }
                    }
                }
                // Suppression du répertoire
                if (Directory.Exists(installation.CheminInstallation))
                {
                    // Deletes the folder recursively, including any database file, images and
                    // Backup.sql kept inside it.
                    Directory.Delete(installation.CheminInstallation, true);
                }
            }

            // On supprime l'ligne correspondante dans la base d'installation
            mdlDatabase dbinstall = new mdlDatabase(Parametres.CheminBaseInstallations);
            // The registry row is found by the installation's Index.
            dbinstall.RequeteBase("DELETE FROM Installations WHERE IdInstallation = " + installation.Index);
            dbinstall.Close();
        }

        #endregion

        #endregion
    
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds imageList1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChoixInstallation));
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            btnOuvrir = new System.Windows.Forms.ToolStripButton();
            btnAjouter = new System.Windows.Forms.ToolStripSplitButton();
            btnAssistantInstallation = new System.Windows.Forms.ToolStripMenuItem();
            btnInstallationAccess = new System.Windows.Forms.ToolStripMenuItem();
            btnInstallationSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            btnModifier = new System.Windows.Forms.ToolStripButton();
            btnSupprimer = new System.Windows.Forms.ToolStripButton();
            btnSauvegarder = new System.Windows.Forms.ToolStripButton();
            btnRestaurer = new System.Windows.Forms.ToolStripButton();
            label1 = new System.Windows.Forms.Label();
            lstInstallations = new System.Windows.Forms.ListView();
            imageList1 = new System.Windows.Forms.ImageList(components);
            StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            picLogo = new System.Windows.Forms.PictureBox();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripLabel1, btnOuvrir, btnAjouter, btnModifier, btnSupprimer, btnSauvegarder, btnRestaurer });
            toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
            // 
            // btnOuvrir
            // 
            resources.ApplyResources(btnOuvrir, "btnOuvrir");
            btnOuvrir.Name = "btnOuvrir";
            btnOuvrir.Click += btnOuvrir_Click;
            // 
            // btnAjouter
            // 
            btnAjouter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { btnAssistantInstallation, btnInstallationAccess, btnInstallationSQLServer });
            btnAjouter.Image = Properties.Resources.CreerInstallation;
            resources.ApplyResources(btnAjouter, "btnAjouter");
            btnAjouter.Name = "btnAjouter";
            btnAjouter.ButtonClick += btnAjouter_Click;
            // 
            // btnAssistantInstallation
            // 
            btnAssistantInstallation.Name = "btnAssistantInstallation";
            resources.ApplyResources(btnAssistantInstallation, "btnAssistantInstallation");
            btnAssistantInstallation.Click += btnAssistantInstallation_Click;
            // 
            // btnInstallationAccess
            // 
            btnInstallationAccess.Name = "btnInstallationAccess";
            resources.ApplyResources(btnInstallationAccess, "btnInstallationAccess");
            btnInstallationAccess.Click += btnInstallationAccess_Click;
            // 
            // btnInstallationSQLServer
            // 
            btnInstallationSQLServer.Name = "btnInstallationSQLServer";
            resources.ApplyResources(btnInstallationSQLServer, "btnInstallationSQLServer");
            btnInstallationSQLServer.Click += btnNouvelleInstallationSQLServer_Click;
            // 
            // btnModifier
            // 
            resources.ApplyResources(btnModifier, "btnModifier");
            btnModifier.Image = Properties.Resources.ModifierInstallation;
            btnModifier.Name = "btnModifier";
            btnModifier.Click += btnModifier_Click;
            // 
            // btnSupprimer
            // 
            resources.ApplyResources(btnSupprimer, "btnSupprimer");
            btnSupprimer.Image = Properties.Resources.SupprimerInstallation;
            btnSupprimer.Name = "btnSupprimer";
            btnSupprimer.Click += btnSupprimer_Click;
            // 
            // btnSauvegarder
            // 
            resources.ApplyResources(btnSauvegarder, "btnSauvegarder");
            btnSauvegarder.Name = "btnSauvegarder";
            btnSauvegarder.Click += btnSauvegarder_Click;
            // 
            // btnRestaurer
            // 
            resources.ApplyResources(btnRestaurer, "btnRestaurer");
            btnRestaurer.Name = "btnRestaurer";
            btnRestaurer.Click += btnRestaurer_Click;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lstInstallations
            // 
            resources.ApplyResources(lstInstallations, "lstInstallations");
            lstInstallations.LargeImageList = imageList1;
            lstInstallations.MultiSelect = false;
            lstInstallations.Name = "lstInstallations";
            lstInstallations.UseCompatibleStateImageBehavior = false;
            lstInstallations.SelectedIndexChanged += lstInstallations_SelectedIndexChanged;
            lstInstallations.DoubleClick += lstInstallations_DoubleClick;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.White;
            imageList1.Images.SetKeyName(0, "Installation.png");
            // 
            // StatusLabel
            // 
            StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(StatusLabel, "StatusLabel");
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { StatusLabel });
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            // 
            // picLogo
            // 
            picLogo.Image = Properties.Resources.Installation;
            resources.ApplyResources(picLogo, "picLogo");
            picLogo.Name = "picLogo";
            picLogo.TabStop = false;
            // 
            // FrmChoixInstallation
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(picLogo);
            Controls.Add(statusStrip1);
            Controls.Add(lstInstallations);
            Controls.Add(label1);
            Controls.Add(toolStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmChoixInstallation";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        #endregion
    }
}
