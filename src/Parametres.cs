/*
 * Keeps application-wide settings in static state: folder and database paths under the process's
 * current directory, and preferences stored in the current installation's database. Parametres
 * reads and raises small counter tables, either in the installations database at
 * CheminBaseInstallations or in the current installation's database opened through mdlDatabase's
 * parameterless constructor. Preferences copies the Preferences, Contacts and
 * ChampsComplementaires tables into static fields when Chargement runs. Sauvegarde writes those
 * fields back and applies extra-field edits taken from a grid. ChampComp links an extra user
 * field's id to its label and to the name of the column it adds to Utilisateurs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace Visor
{
    /// <summary>
    /// The path fields below are set once, when the class is first used, from the current directory
    /// at that moment, so a later change of the current directory does not change them.
    /// </summary>
    class Parametres
    {
        #region Variables
        /// <summary>
        /// Chemin de la base de données par défaut
        /// </summary>
        public static string CheminBaseDefaut = Environment.CurrentDirectory + "\\TemplateIns.accdb";
        /// <summary>
        /// Répertoire contenant les installations
        /// </summary>
        public static string RepInstallations = Environment.CurrentDirectory + "\\Installations";

        /// <summary>
        /// Répertoire des sauvegardes
        /// </summary>
        public static string RepSauvegardes   = Environment.CurrentDirectory + "\\Backup";

        /// <summary>
        /// Répertoire des exportations
        /// </summary>
        public static string RepExportations  = Environment.CurrentDirectory + "\\Export";

        /// <summary>
        /// Répertoire contenant les firmwares
        /// </summary>
        public static string RepFirmware      = Environment.CurrentDirectory + "\\Firmware";
        /// <summary>
        /// Système de fichier
        /// </summary>
        public static string CurrentDirectory = Environment.CurrentDirectory;
        
        /// <summary>
        /// Chemin de la base des installations
        /// </summary>
        public static string CheminBaseInstallations = Environment.CurrentDirectory + "\\Installations.accdb";

        /// <summary>
        /// Unlike the fields above, this is rebuilt on every read, so it follows the current
        /// language: with a two-letter culture name of "fr" it gives the current directory plus
        /// \help-fr.pdf.
        /// </summary>
        public static string FichierAide
        {
            get { return Environment.CurrentDirectory + "\\help-" + Langues.CurrentCultureInfo.TwoLetterISOLanguageName + ".pdf"; }
        }
        #endregion

        #region Méthodes d'accès à la base des installations

        /// <summary>
        /// Reads the first row of the Langue table in the installations database. An empty table
        /// and any exception both give -1, so a caller cannot tell them apart. Close runs in the
        /// finally block on every path.
        /// </summary>
        public static int GetLangueDefaut()
        {
            mdlDatabase db = new mdlDatabase(Parametres.CheminBaseInstallations);

            try
            {
                db.Requete("SELECT Langue FROM Langue");
                if (db.Read()) return db.GetInt("Langue");
                return -1;
            }
            catch
            {
                return -1;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Updates every row of Langue, since there is no WHERE clause. The integer is written
        /// straight into the SQL text.
        /// </summary>
        public static void SetLangueDefaut(int langue)
        {
            mdlDatabase db = new mdlDatabase(Parametres.CheminBaseInstallations);
            db.Requete("UPDATE Langue SET Langue = " + langue);
            db.Close();
        }

        #endregion

        #region Méthodes d'accès à la base par défaut

        /// <summary>
        /// Returns the counter stored for champ in TableIndex without raising it. A missing key is
        /// created with value 1 and 1 is returned, which leaves a row that IncIndex can later
        /// raise. Errors are written to the console and also give 1.
        /// </summary>
        public static int GetIndex(string champ)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                db.Requete("SELECT Valeur FROM TableIndex WHERE Champ = ?", champ);

                if (db.Read()) return db.GetInt("Valeur");

                // Runs only when no row matched, so each key is inserted at most once per call.
                db.RequeteBase("INSERT INTO TableIndex (Champ,Valeur) VALUES (?,1)", champ);

                return 1;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());

                return 1;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Same as IncIndex(champ, 1).
        /// </summary>
        public static void IncIndex(string champ)
        {
            IncIndex(champ, 1);
        }

        /// <summary>
        /// inc is written into the SQL text and champ is passed as a parameter. Example: with
        /// Valeur 4 and inc 2 the row becomes 6. If no row exists for champ the UPDATE changes
        /// nothing, so GetIndex has to create the row first. Exceptions are swallowed.
        /// </summary>
        public static void IncIndex(string champ, int inc)
        {
            try
            {
                mdlDatabase db = new mdlDatabase();
                db.RequeteBase("UPDATE TableIndex SET Valeur = Valeur + " + inc + " WHERE Champ = ?", champ);
                db.Close();
            }
            catch { }
        }

        #endregion

        #region Méthodes d'accès à la base des Installations

        /// <summary>
        /// Reads the single IdInstallation counter from the installations database without raising
        /// it. Gives 1 when the table is empty or on any error. IncIndexInstallation is the
        /// matching step that advances it.
        /// </summary>
        public static int GetIndexInstallation()
        {
            mdlDatabase db = new mdlDatabase(Parametres.CheminBaseInstallations);

            try
            {
                db.Requete("SELECT IdInstallation FROM IndexInstallations");
                if (db.Read()) return db.GetInt("IdInstallation");

                return 1;
            }
            catch
            {
                return 1;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Adds 1 to IdInstallation in every row of IndexInstallations.
        /// </summary>
        public static void IncIndexInstallation()
        {
            mdlDatabase db = new mdlDatabase(Parametres.CheminBaseInstallations);
            db.RequeteBase("UPDATE IndexInstallations SET IdInstallation = IdInstallation + 1");
            db.Close();
        }

        #endregion
    }

    /// <summary>
    /// Static copy of the current installation's Preferences row. The flags stay false until
    /// Chargement has read a row.
    /// </summary>
    public class Preferences
    {
        public static bool TelecommandeDemarrage = false;
        public static bool TelecommandeSessionFermee = false;
        public static bool Raccourcis = false;
        public static bool BarreMenu = false;
        public static bool ListeEvenements = false;

        #region Mails

        /// <summary>
        /// Mail settings and the contact list. Before loading, Smtp is empty and PortSmtp is 25.
        /// </summary>
        public class Mails
        {
            public static string Smtp = "";
            public static int PortSmtp = 25;
            public static bool Authentification = false;
            public static string Login = "";
            public static string MotDePasse = "";
            public static string Expediteur = "";

            /// <summary>
            /// In-memory copy of the Contacts table. Sauvegarde rebuilds the table from this list.
            /// </summary>
            public static List<string> Contacts = new List<string>();

            /// <summary>
            /// Writes the contact to the database first and then adds it to the list, so both stay
            /// in step. No duplicate check is made here; IsContactDejaPresent does that check
            /// against the list.
            /// </summary>
            public static void AjouteContact(string contact)
            {
                mdlDatabase db = new mdlDatabase();

                db.RequeteBase("INSERT INTO Contacts (Email) VALUES (?)", contact);
                db.Close();

                Preferences.Mails.Contacts.Add(contact);
            }

            /// <summary>
            /// Uses exact, case-sensitive string equality, so "A@x" and "a@x" count as different
            /// contacts.
            /// </summary>
            public static bool IsContactDejaPresent(string contact)
            {
                foreach (string c in Preferences.Mails.Contacts)
                {
                    if (c == contact) return true;
                }

                return false;
            }
        }
        #endregion

        #region Champs complémentaires

        /// <summary>
        /// Extra user fields. Each entry's Index matches its IdChamp row, and GetChamp looks
        /// entries up by that value.
        /// </summary>
        public static List<ChampComp> Champs = new List<ChampComp>();

        #endregion

        #region Méthodes

        /// <summary>
        /// Runs three queries in turn on one mdlDatabase; each Requete closes the previous reader.
        /// Contacts and Champs are appended to without being cleared first.
        /// </summary>
        public static void Chargement()
        {
            mdlDatabase BaseDonnees = new mdlDatabase();

            //Chargement des préférences générales
            BaseDonnees.Requete("SELECT * FROM Preferences");

            // Only the first Preferences row is read. With no row, every static value keeps its
            // default.
            if (BaseDonnees.Read())
            {
                Preferences.Mails.Smtp = BaseDonnees.GetString("Smtp");
                Preferences.Mails.PortSmtp = BaseDonnees.GetInt("PortSmtp");
                Preferences.Mails.Authentification = BaseDonnees.GetBool("Authentification");
                Preferences.Mails.Login = BaseDonnees.GetString("Login");
                Preferences.Mails.MotDePasse = BaseDonnees.GetString("MotDePasse");
                Preferences.Mails.Expediteur = BaseDonnees.GetString("Expediteur");
                CurrentInstallation.NiveauSecurite = BaseDonnees.GetInt("NiveauSecurite");
                Preferences.TelecommandeDemarrage = BaseDonnees.GetBool("TelecommandeDemarrage");
                Preferences.TelecommandeSessionFermee = BaseDonnees.GetBool("TelecommandeSessionFermee");
                Preferences.Raccourcis = BaseDonnees.GetBool("Raccourcis");
                Preferences.BarreMenu = BaseDonnees.GetBool("BarreMenu");
                Preferences.ListeEvenements = BaseDonnees.GetBool("ListeEvenements");
            }

            //Charguement des contacts mails
            BaseDonnees.Requete("SELECT * FROM Contacts");

            while (BaseDonnees.Read()) Preferences.Mails.Contacts.Add(BaseDonnees.GetString("Email"));

            //Charguement des champs complémentaires
            BaseDonnees.Requete("SELECT * FROM ChampsComplementaires");

            while (BaseDonnees.Read()) Preferences.Champs.Add(new ChampComp(BaseDonnees.GetInt("IdChamp"), BaseDonnees.GetString("Libelle")));

            BaseDonnees.Close();
        }

        /// <summary>
        /// The four strings are bound to the ? marks in order: Smtp, Login, MotDePasse, Expediteur.
        /// The port and the flags are written into the SQL text, with booleans as 1 or 0. There is
        /// no WHERE, so every Preferences row receives the values.
        /// </summary>
        public static void Sauvegarde(ucDataGridView champs)
        {
            //Sauvegarde des préférences
            mdlDatabase BaseDonnees = new mdlDatabase();

            BaseDonnees.RequeteBase("UPDATE Preferences SET Smtp = ?,PortSmtp = " + Preferences.Mails.PortSmtp + ",Authentification = " + (Preferences.Mails.Authentification ? 1 : 0)
                                                         + ",Login = ?,MotDePasse = ?,Expediteur = ?"
                                                         + ",TelecommandeDemarrage = " + (Preferences.TelecommandeDemarrage ? 1 : 0) + ",TelecommandeSessionFermee = " + (Preferences.TelecommandeSessionFermee ? 1 : 0)
                                                         + ",Raccourcis = " + (Preferences.Raccourcis ? 1 : 0) + ",BarreMenu = " + (Preferences.BarreMenu ? 1 : 0) + ",ListeEvenements = " + (Preferences.ListeEvenements ? 1 : 0),
                                                         Preferences.Mails.Smtp, Preferences.Mails.Login, Preferences.Mails.MotDePasse, Preferences.Mails.Expediteur);

            // The table is emptied and then refilled from the in-memory list, so afterwards it
            // holds exactly the list's contents.
            BaseDonnees.RequeteBase("DELETE FROM Contacts");
            foreach (string contact in Preferences.Mails.Contacts)
                BaseDonnees.RequeteBase("INSERT INTO Contacts (Email) VALUES (?)", contact);

            //Modifications listes de champs complémentaires

            int index;
            ChampComp champ;

            // Grid columns: 0 is IdChamp (0 for a row not yet saved), 1 is the label, and 2 is the
            // delete flag (0 to keep, anything else to delete). Columns 0 and 2 are cast to int,
            // so a cell holding any other type throws.
            foreach (DataGridViewRow ligne in champs.Rows)
            { 
                index = (int)ligne.Cells[0].Value;

                if ((int)ligne.Cells[2].Value == 0)
                {
                    // New field: insert the label, read back its id, keep it in memory, and add
                    // the matching column to Utilisateurs.
                    if (index == 0)
                    {
                        champ = new ChampComp(0, ligne.Cells[1].Value.ToString());

                        BaseDonnees.RequeteBase("INSERT INTO ChampsComplementaires (Libelle) VALUES (?)", champ.Libelle);
                        // Takes MAX(IdChamp), so the new row is assumed to hold the largest id.
                        // Example: if MAX is 7, the new column is named Champ7.
                        champ.Index = BaseDonnees.GetIndex("ChampsComplementaires", "IdChamp");

                        Preferences.Champs.Add(champ);

                        // Access gets TEXT(50) NOT NULL. The other type gets a nullable
                        // nvarchar(50).
                        if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                            BaseDonnees.RequeteBase("ALTER TABLE Utilisateurs ADD " + champ.GetNom() + " TEXT(50) NOT NULL");
                        else
                            BaseDonnees.RequeteBase("ALTER TABLE Utilisateurs ADD " + champ.GetNom() + " [nvarchar](50)");
                    }
                    else
                    {
                        // For an existing field only the label changes. The column name depends
                        // only on Index, so Utilisateurs is left as it is.
                        champ = Preferences.GetChamp(index);

                        if (champ != null)
                        {
                            champ.Libelle = ligne.Cells[1].Value.ToString();
                            BaseDonnees.RequeteBase("UPDATE ChampsComplementaires SET Libelle = ? WHERE IdChamp = " + champ.Index, champ.Libelle);
                        }
                    }
                }
                else
                {
                    // A row with id 0 marked for deletion was never saved. Unless an entry with
                    // Index 0 exists, GetChamp returns null and nothing is done.
                    champ = Preferences.GetChamp(index);

                    if (champ != null)
                    {
                        BaseDonnees.RequeteBase("DELETE FROM ChampsComplementaires WHERE IdChamp = " + champ.Index);
                        Preferences.Champs.Remove(champ);

                        // Access takes DROP followed by the column name. The other type is given
                        // DROP COLUMN.
                        if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                            BaseDonnees.RequeteBase("ALTER TABLE Utilisateurs DROP " + champ.GetNom());
                        else
                            BaseDonnees.RequeteBase("ALTER TABLE Utilisateurs DROP COLUMN " + champ.GetNom());
                    }
                }
            }

            BaseDonnees.Close();
        }

        /// <summary>
        /// Linear search that returns the first entry whose Index matches, or null.
        /// </summary>
        public static ChampComp GetChamp(int index)
        {
            foreach (ChampComp champ in Preferences.Champs)
                if (champ.Index == index) return champ;

            return null;
        }

        #endregion
    }

    /// <summary>
    /// Index is both the IdChamp key and the suffix of the field's column in Utilisateurs.
    /// </summary>
    public class ChampComp
    {
        public int Index;
        public string Libelle;

        public ChampComp(int index, string libelle)
        {
            this.Index = index;
            this.Libelle = libelle;
        }

        /// <summary>
        /// Example: Index 12 gives "Champ12". Column names are unique as long as IdChamp values
        /// are.
        /// </summary>
        public string GetNom()
        {
            return "Champ" + this.Index;
        }
    }
}
