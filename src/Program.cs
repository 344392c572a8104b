/*
 * Starts the application by preparing the working directories and checking that the installations
 * database opens. It then shows the language, installation and session dialogs in turn before
 * running the main MDI window, and leaving any of these steps exits.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Visor
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CreateDirectory does nothing for a directory that already exists.
            Directory.CreateDirectory(Parametres.RepInstallations);
            Directory.CreateDirectory(Parametres.RepSauvegardes);
            Directory.CreateDirectory(Parametres.RepExportations);
            var bd = new mdlDatabase(Parametres.CheminBaseInstallations);
            if (!bd.Open) return;
            bd.Close();

            var fLangues = new FrmChoixLangue();
            if (fLangues.ChoixLangue() != DialogResult.OK) return;

            var fInstallations = new FrmChoixInstallation();
            if (fInstallations.ShowDialog() != DialogResult.OK) return;
            
            var fSession = new FrmSession();
            if (fSession.ShowDialog() != DialogResult.OK) return;

            Application.Run(new MDIMain());
        }
    }
}
