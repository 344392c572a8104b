using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Dossier de travail des tests : une copie des bases que la construction fabrique,
    /// choisie comme dossier courant avant le premier accès à Parametres.
    /// </summary>
    static class Dossier
    {
        static readonly object verrou = new object();
        static string chemin;

        public static string Preparer()
        {
            lock (verrou)
            {
                if (chemin != null) return chemin;
                string source = Path.GetDirectoryName(typeof(Dossier).Assembly.Location);
                chemin = Path.Combine(Path.GetTempPath(), "visor-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(chemin);
                foreach (string nom in new[] { "Installations.accdb", "TemplateIns.accdb", "TemplateIns.sql", "Template.accdb" })
                    File.Copy(Path.Combine(source, nom), Path.Combine(chemin, nom));
                Environment.CurrentDirectory = chemin;
                return chemin;
            }
        }

        /// <summary>
        /// Ouvre une installation Access neuve, copie du modèle, comme installation courante
        /// </summary>
        public static void InstallationAccess()
        {
            string dossier = Preparer();
            string nom = "Ins" + Guid.NewGuid().ToString("N") + ".accdb";
            File.Copy(Path.Combine(dossier, "TemplateIns.accdb"), Path.Combine(dossier, nom));
            CurrentInstallation.Installation = new Installation(1, "Essai", false, false, dossier, dossier + "\\" + nom, dossier + "\\", null, 0, "", "");
        }

        /// <summary>
        /// Session du gestionnaire donné, ouverte par FrmSession
        /// </summary>
        public static void Session(string nom, string mdp)
        {
            var session = new FrmSession();
            ComboBox gestionnaires = Champ<ComboBox>(session, "cboGestionnaire");
            gestionnaires.SelectedIndex = gestionnaires.FindStringExact(nom);
            Champ<TextBox>(session, "txtMdp").Text = mdp;
            Clic(session, "btnOK_Click");
            Assert.Equal(DialogResult.OK, session.DialogResult);
        }

        /// <summary>
        /// La colonne N de la première ligne d'une requête sur l'installation courante, -1 sans ligne
        /// </summary>
        public static int Valeur(string requete, params object[] valeurs)
        {
            var db = new mdlDatabase();
            db.Requete(requete, valeurs);
            int valeur = db.Read() ? db.GetInt("N") : -1;
            db.Close();
            return valeur;
        }

        /// <summary>
        /// La colonne T de la première ligne d'une requête sur l'installation courante, null sans ligne
        /// </summary>
        public static string Texte(string requete, params object[] valeurs)
        {
            var db = new mdlDatabase();
            db.Requete(requete, valeurs);
            string valeur = db.Read() ? db.GetString("T") : null;
            db.Close();
            return valeur;
        }
    }
}
