/*
 * Wraps one OleDb connection, either to an Access file through the ACE provider or to SQL Server
 * through SQLOLEDB, opened by the constructor and closed by Close. Requete keeps a single current
 * reader in Res, which Read and the typed getters consume. Each new Requete closes the previous
 * reader, so an instance walks only one result set at a time. Non-query statements go through
 * RequeteBase, which a static semaphore serializes across all instances. Built on these are
 * loaders that map tables to domain objects, a search for free ids, photo storage, a schema
 * upgrade, Access compaction, and counter and security-level updates that also queue orders in the
 * OrdresServeur and OrdresClients tables. Errors mostly show a message box or go to the console,
 * and a default value is returned instead of throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace Visor
{
    class mdlDatabase
    {
        private DataBaseTypes TypeDataBase;
        private OleDbConnection DbConnection;
        /// <summary>
        /// Shared command, bound to the connection only once it is open. RequeteBase(string),
        /// RequeteBaseSansMessage and AjouteImage all reuse it by changing CommandText.
        /// </summary>
        private OleDbCommand cmdBase = new OleDbCommand();
        /// <summary>
        /// Current reader, null until the first successful Requete.
        /// </summary>
        private OleDbDataReader Res;
        /// <summary>
        /// Ids loaded by ChargementIndex and read by IsIndexLibre and GetIndexLibre; it holds
        /// whatever the last load returned.
        /// </summary>
        private List<int> ListeIndex = new List<int>();

        /// <summary>
        /// Value written to the Version table at the end of MiseAJourDatabase: version 1 once
        /// migrated to 1.1 is version 2.
        /// </summary>
        const int VersionActuelleBase = 2;

        /// <summary>
        /// True only if the connection reached the Open state. Requete, Read, GetNbRecords and both
        /// RequeteBase overloads return early when it is false.
        /// </summary>
        public bool Open;

        /// <summary>
        /// Opens the current installation's database with its type, path and credentials, showing
        /// connection errors.
        /// </summary>
        public mdlDatabase()
        {
            OuvertureBase(CurrentInstallation.DataBaseType, CurrentInstallation.CheminBase, CurrentInstallation.Login, CurrentInstallation.Password, CurrentInstallation.Authentification, false, true);
        }

        /// <summary>
        /// Runs on the finalizer thread and closes the reader and the connection. Any exception is
        /// caught and written to the console.
        /// </summary>
        ~mdlDatabase()
        {
            try
            {
                this.ListeIndex.Clear();
                this.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Opens an Access file with a fixed password and no login, showing errors.
        /// </summary>
        public mdlDatabase(string path)
        {
            OuvertureBase(DataBaseTypes.Access, path, "", "DATABASE_PASSWORD", 0, false, true);
        }

        public mdlDatabase(string path, string password)
        {
            OuvertureBase(DataBaseTypes.Access, path, "", password, 0, false, true);
        }

        public mdlDatabase(DataBaseTypes type, string path, string login, string password, int security, bool create, bool showError)
        {
            OuvertureBase(type, path, login, password, security, create, showError);
        }

        /// <summary>
        /// Builds the connection string from type. For SQL Server, authentification 0 selects
        /// integrated Windows security and any other value uses login and password. Only
        /// OleDbException is caught, and it is shown only when showError is true; the connection
        /// then stays closed and Open stays false.
        /// </summary>
        void OuvertureBase(DataBaseTypes type, string path, string login, string password, int authentification, bool create, bool showError)
        {
            this.TypeDataBase = type;

            try
            {
                if (type == DataBaseTypes.Access)
                {
                    this.DbConnection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Jet OLEDB:Database Password=" + password);
                }
                else
                {
                    // When create is true the Initial Catalog part is left out, so the connection
                    // is made to the server without selecting the database named in the resources.
                    this.DbConnection = new OleDbConnection("provider=SQLOLEDB;Data Source=" + path + ";" + (create ? "" : "Initial Catalog=" + Properties.Resources.NomBaseSQL + ";") + (authentification == 0 ? "Integrated Security=SSPI;" : "User ID=" + login + ";Password=" + password + ";"));
                }

                this.DbConnection.Open();
            }
            catch (OleDbException e)
            {
                if (showError) MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The shared command is bound and Open is set only after a successful open. This is
            // what lets every later call check Open.
            if (DbConnection.State == ConnectionState.Open)
            {
                this.cmdBase.Connection = this.DbConnection;
                this.Open = true;
            }
        }

        /// <summary>
        /// Count 1 with a maximum of 1, shared by every instance, so it acts as a process-wide lock
        /// around RequeteBase. It is not reentrant: a second WaitOne on the same thread before
        /// Release would block.
        /// </summary>
        static Semaphore semRequeteBase = new Semaphore(1, 1);

        /// <summary>
        /// Closes the reader, then the connection, and swallows errors. A second call finds the
        /// connection already closed and skips it.
        /// </summary>
        public void Close()
        {
            try
            {
                if (Res != null) this.Res.Close();
                if (this.DbConnection.State == ConnectionState.Open) this.DbConnection.Close();
            }
            catch { }
        }

        //Exécution de requêtes SQL	
        public void Requete(String requete)
        {
            // The previous reader is closed first so that Res always belongs to the latest query.
            // If the new query fails, Res stays closed and Read then returns false.
            if (!Open) return;

            try
            {
                if (Res != null) this.Res.Close();

                OleDbCommand OleDbCmd = new OleDbCommand(requete, DbConnection);
                this.Res = OleDbCmd.ExecuteReader();
            }
            catch (OleDbException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        //Exécution de requêtes SQL avec paramètres
        public void Requete(String requete, params object[] valeurs)
        {
            if (!Open) return;

            try
            {
                if (Res != null) this.Res.Close();

                OleDbCommand OleDbCmd = new OleDbCommand(requete, DbConnection);
                // Parameters are positional, so valeurs must follow the order of the ? marks. A
                // null value is sent as an empty string.
                foreach (object valeur in valeurs) OleDbCmd.Parameters.AddWithValue("?", valeur ?? "");
                this.Res = OleDbCmd.ExecuteReader();
            }
            catch (OleDbException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Expects a single Int32 scalar, such as a COUNT(*). Only OleDbException is caught, so a
        /// result of another type makes the cast throw to the caller.
        /// </summary>
        public int GetNbRecords(string requete)
        {
            if (!Open) return 0;

            try
            {
                OleDbCommand OleDbCmd = new OleDbCommand(requete, DbConnection);
                return (int)OleDbCmd.ExecuteScalar();
            }
            catch (OleDbException e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }


        //Parcours de l'enregistrement suivant renvoyer par une requete	

        public bool Read()
        {
            if (!Open) return false;
            // With no query run yet there is nothing to read.
            if (Res == null) return false;
            
            try
            {
                return (Res.Read());
            }
            catch
            {
                return false;
            }
        }
        //Retourne la valeur du parametre du record
        public string GetString(String param)
        {
            try
            {
                // A DBNull value converts to an empty string. An unknown column throws and also
                // gives "".
                return Res[param].ToString();
            }
            catch
            {
                return "";
            }
        }
        public DateTime GetDate(String param)
        {
            try
            {
                // DBNull or any non-date value falls back to a fixed date after the error is
                // logged.
                return (DateTime)Res[param];
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return new DateTime(2000, 1, 1);
            }
        }
        public int GetInt(String param)
        {
            try
            {
                // DBNull gives 0. A value that is not boxed as Int32 (Int16, Decimal, Double)
                // fails the unboxing cast and also gives 0 after logging.
                if (Res[param] == System.DBNull.Value) return 0;
                return (int)Res[param];
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return 0;
            }
        }
        public long GetLong(String param)
        {
            try
            {
                // The column must hold a Double; it is unboxed and then truncated, so 12345678.0
                // gives 12345678. Any other type or DBNull gives 0.
                return (long)(double)Res[param];
            }
            catch
            {
                return 0;
            }
        }
        public bool GetBool(String param)
        {
            try
            {
                // DBNull or any non-boolean value gives false.
                return (bool)Res[param];
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the localized yes/no text for the column's boolean value.
        /// </summary>
        public string GetBoolStr(String param)
        {
            return Langues.GetOuiNon(GetBool(param));
        }

        public Image GetImage(String param)
        {
            try
            {
                // The stored value goes back to bytes through Latin-1, as Outils.GetImage wrote it.
                Byte[] img = Encoding.GetEncoding(28591).GetBytes(Res[param].ToString());

                // An empty or DBNull column gives zero bytes, so no image is built and null is
                // returned.
                if (img.Length > 0)
                {
                    MemoryStream ms = new MemoryStream(img);
                    return Image.FromStream(ms);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            return null;
        }

        //Exécution d'une requête
        public bool RequeteBase(String requete)
        {
            if (!Open) return false;

            try
            {
                this.cmdBase.CommandText = requete;

                // Every RequeteBase call from any instance waits here, so only one non-query runs
                // at a time in the process.
                semRequeteBase.WaitOne();
                
                this.cmdBase.ExecuteNonQuery();
                return (true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return (false);
            }
            finally
            {
                semRequeteBase.Release();
            }
        }

        //Exécution d'une requête avec paramètres
        public bool RequeteBase(String requete, params object[] valeurs)
        {
            if (!Open) return false;

            // Here the wait happens before the try block, so the finally Release always matches an
            // acquired slot.
            semRequeteBase.WaitOne();

            try
            {
                // A new command is used each time, so parameters from earlier calls never carry
                // over.
                OleDbCommand OleDbCmd = new OleDbCommand(requete, DbConnection);
                foreach (object valeur in valeurs) OleDbCmd.Parameters.AddWithValue("?", valeur ?? "");

                OleDbCmd.ExecuteNonQuery();
                return (true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return (false);
            }
            finally
            {
                semRequeteBase.Release();
            }
        }

        /// <summary>
        /// Unlike RequeteBase, this neither checks Open nor takes the semaphore. Failures are
        /// silent and only give false.
        /// </summary>
        public bool RequeteBaseSansMessage(String requete)
        {
            try
            {
                cmdBase.CommandText = requete;
                cmdBase.ExecuteNonQuery();
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Returns the current maximum of champ in table, not a new value. An empty table gives
        /// NULL, which GetInt turns into 0.
        /// </summary>
        public int GetIndex(string table, string champ)
        {
            this.Requete("SELECT MAX(" + champ + ") AS NouvelIndex FROM " + table);

            if (this.Read()) return this.GetInt("NouvelIndex");

            return 0;
        }

        //Renvoi le paramètre indiqué
        public string GetParam(string param, string ValDefaut)
        {
            string retour = "";

            // Preferences also holds key/value rows keyed by Type. A missing key is inserted with
            // ValDefaut, and ValDefaut is returned.
            this.Requete("SELECT Valeur FROM Preferences WHERE Type = ?", param);

            if (this.Read())
            {
                retour = this.GetString("Valeur");
                return retour;
            }
            else
            {
                // The reader is closed before the INSERT runs on the same connection.
                if (Res != null) this.Res.Close();
                InsertParam(param, ValDefaut);
                return ValDefaut;
            }
        }

        /// <summary>
        /// Updates only an existing key. If the row is missing nothing changes, so GetParam has to
        /// create it first.
        /// </summary>
        public void SetParam(string param, string valeur)
        {
            this.RequeteBase("UPDATE Preferences SET Valeur = ? WHERE Type = ?", valeur, param);
        }

        public void InsertParam(string param, string valeur)
        {
            this.RequeteBase("INSERT INTO Preferences (Type,Valeur) VALUES (?,?)", param, valeur);
        }

        /// <summary>
        /// Only version 1 is migrated. Any other value, including 0 when the Version table has no
        /// row, skips straight to the version stamp. A failing ALTER shows a message but the
        /// remaining steps still run.
        /// </summary>
        public void MiseAJourDatabase()
        {
            //Mise à jour de la base de données

            int versionBase = 0;

            this.Requete("SELECT Version FROM Version");
            if (this.Read()) versionBase = this.GetInt("Version");
            // The reader is closed before the non-query statements run on this connection.
            if (Res != null) this.Res.Close();

            if (versionBase == 1) //Version 1.1
            {
                this.RequeteBase("ALTER TABLE Lecteurs ADD ConfigPerso TEXT(20) NOT NULL");
                this.RequeteBase("ALTER TABLE Lecteurs ADD TypeLecteur INTEGER NOT NULL");
                this.RequeteBase("ALTER TABLE Utilisateurs ADD IdentifiantWiegand INTEGER NOT NULL");
                // Seeds the new column with each user's Numero, so existing users keep an
                // identifier value.
                this.RequeteBase("UPDATE Utilisateurs SET IdentifiantWiegand = Numero");
            }

            // Runs whether or not a migration took place, so every row of Version ends at
            // VersionActuelleBase.
            this.RequeteBase("UPDATE Version SET Version = " + VersionActuelleBase);
        }

        #region Photos

        /// <summary>
        /// Replaces the photo by deleting and then inserting. A null image just removes the
        /// existing photo.
        /// </summary>
        public void AjoutePhoto(Image image, int idUtilisateur)
        {
            this.RequeteBase("DELETE FROM Photos WHERE IdUtilisateur = " + idUtilisateur);

            if (image != null) this.AjouteImage("INSERT INTO Photos (IdUtilisateur,Photo) VALUES (" + idUtilisateur + ",?)", image);
        }

        /// <summary>
        /// Null when the user has no photo or the stored bytes cannot be decoded.
        /// </summary>
        public Image ChargePhoto(int idUtilisateur)
        {
            this.Requete("SELECT Photo FROM Photos WHERE IdUtilisateur = " + idUtilisateur);

            if (this.Read()) return this.GetImage("Photo");

            return null; ;
        }

        /// <summary>
        /// Binds the single value from Outils.GetImage to the shared command after clearing its old
        /// parameters. It neither checks Open nor takes the semaphore, and errors are only logged.
        /// </summary>
        public bool AjouteImage(string requete, Image image)
        {
            try
            {
                cmdBase.CommandText = requete;
                cmdBase.Parameters.Clear();
                cmdBase.Parameters.AddWithValue("?", Outils.GetImage(image));
                cmdBase.ExecuteNonQuery();

                return (true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return (false);
            }
        }
        #endregion

        /// <summary>
        /// Runs only for Access installations. Compacts the current database into backup.accdb in
        /// the same folder through the late-bound JRO JetEngine COM object. With sauvegarde true
        /// the compacted copy is kept as a backup. With false it replaces the original file. Any
        /// error is written to the console.
        /// </summary>
        public static void CompactageBase(bool sauvegarde)
        {
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
            {
                try
                {
                    // Create a JetEngine object.
                    object je = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));

                    // Compact the database.
                    string fichier = Path.GetDirectoryName(CurrentInstallation.CheminBase) + "\\backup.accdb";
                    // CompactDatabase needs a destination file that does not exist yet, so an
                    // older backup is removed first.
                    if (File.Exists(fichier)) File.Delete(fichier);

                    // connectionstrings
                    string cnn1 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + CurrentInstallation.CheminBase + ";Jet OLEDB:Database Password=" + CurrentInstallation.Password;
                    // The copy uses the same password as the source so it can be opened the same
                    // way.
                    string cnn2 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fichier + ";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password=" + CurrentInstallation.Password;

                    je.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, je, new object[] { cnn1, cnn2 });

                    // The original is deleted only after the compacted file is known to exist, and
                    // the copy is then moved into its place.
                    if (!sauvegarde && File.Exists(fichier))
                    {
                        File.Delete(CurrentInstallation.CheminBase);
                        File.Move(fichier, CurrentInstallation.CheminBase);
                    }

                    // Releases the COM object right away instead of waiting for garbage
                    // collection.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(je);
                    je = null;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        #region Méthodes de charglement

        /// <summary>
        /// requete must return IdUtilisateur, Nom and Prenom. A missing column falls back to 0 or
        /// "".
        /// </summary>
        public List<Utilisateur> GetUtilisateurs(string requete)
        {
            List<Utilisateur> listeUtilisateurs = new List<Utilisateur>();

            this.Requete(requete);

            while (this.Read())
            {
                listeUtilisateurs.Add(new Utilisateur(this.GetInt("IdUtilisateur"), this.GetString("Nom"), this.GetString("Prenom")));
            }

            return listeUtilisateurs;
        }

        public List<TypeIdentifiant> GetTypesIdentifiants()
        {
            List<TypeIdentifiant> retour = new List<TypeIdentifiant>();

            this.Requete("SELECT * FROM TypesIdentifiant ORDER BY IdTypeIdentifiant");

            while (this.Read())
            {
                retour.Add(new TypeIdentifiant(this.GetInt("IdTypeIdentifiant"), this.GetString("Libelle")));
            }

            return retour;
        }

        public List<PlageHoraire> GetPlagesHoraires()
        {
            List<PlageHoraire> retour = new List<PlageHoraire>();
            this.Requete("SELECT Libelle,IdPlage FROM Plages ORDER BY IdPlage");

            while (this.Read())
                retour.Add(new PlageHoraire(this.GetInt("IdPlage"), this.GetString("Libelle")));

            return retour;
        }

        public List<Groupe> GetGroupes()
        {
            List<Groupe> retour = new List<Groupe>();

            this.Requete("SELECT IdGroupe,Libelle FROM Groupes");

            while (this.Read())
            {
                retour.Add(new Groupe(this.GetInt("IdGroupe"), this.GetString("Libelle")));
            }

            return retour;
        }

        /// <summary>
        /// Id 0 means no group, so null is returned without querying.
        /// </summary>
        public Groupe GetGroupe(int index)
        {
            if (index == 0) return null;

            this.Requete("SELECT IdGroupe,Libelle FROM Groupes WHERE IdGroupe = " + index);

            if (this.Read()) return new Groupe(this.GetInt("IdGroupe"), this.GetString("Libelle"));

            return null;
        }

        /// <summary>
        /// Joins identifiers, their types and the user link table for one user. Numero goes through
        /// GetLong, so it must be stored as a Double.
        /// </summary>
        public List<Identifiant> GetIdentifiantsUtilisateur(int idUtilisateur)
        {
            List<Identifiant> retour = new List<Identifiant>();

            this.Requete("SELECT Identifiants.*, TypesIdentifiant.Libelle FROM Identifiants,TypesIdentifiant,IdentifiantsUtilisateurs " +
                        "WHERE Identifiants.Type = TypesIdentifiant.IdTypeIdentifiant AND IdentifiantsUtilisateurs.IdIdentifiant = Identifiants.IdIdentifiant " +
                        "AND IdentifiantsUtilisateurs.IdUtilisateur = " + idUtilisateur);

            while (this.Read())
            {
                retour.Add(new Identifiant(this.GetInt("IdIdentifiant"), this.GetLong("Numero"), this.GetInt("Type"), this.GetString("Libelle"), this.GetInt("IdUtilisateur"), this.GetInt("Statut")));
            }

            return retour;
        }

        public List<Identifiant> GetIdentifiants()
        {
            List<Identifiant> retour = new List<Identifiant>();

            // Skips identifiers not assigned to a user (IdUtilisateur 0) and sorts them by number.
            this.Requete("SELECT Identifiants.IdIdentifiant, Identifiants.Numero, Identifiants.IdUtilisateur FROM Identifiants WHERE IdUtilisateur <> 0 ORDER BY Numero");

            while (this.Read())
            {
                retour.Add(new Identifiant(this.GetInt("IdIdentifiant"), this.GetLong("Numero"), this.GetInt("IdUtilisateur")));
            }

            return retour;
        }

        public List<ListeJoursSpeciaux> GetListesJoursSpeciaux()
        {
            List<ListeJoursSpeciaux> retour = new List<ListeJoursSpeciaux>();

            this.Requete("SELECT IdListeJoursSpeciaux,Libelle,ListeJours FROM ListesJoursSpeciaux");

            while (this.Read()) retour.Add(new ListeJoursSpeciaux(this.GetInt("IdListeJoursSpeciaux"), this.GetString("Libelle"), this.GetString("ListeJours")));

            return retour;
        }

        public List<Lecteur> GetLecteurs()
        {
            List<Lecteur> retour = new List<Lecteur>();

            this.Requete("SELECT IdLecteur,Libelle FROM Lecteurs");

            while (this.Read()) retour.Add(new Lecteur(this.GetInt("IdLecteur"), this.GetString("Libelle")));

            return retour;
        }

        /// <summary>
        /// Finds a reader by controller id and position. Null when none matches.
        /// </summary>
        public Lecteur GetLecteur(int idCentrale, int position)
        {
            this.Requete("SELECT IdLecteur,Libelle,Etat FROM Lecteurs WHERE IdCentrale = " + idCentrale + " AND PositionCentrale = " + position);

            if (this.Read()) return new Lecteur(this.GetInt("IdLecteur"), this.GetString("Libelle"), this.GetInt("Etat"));

            return null;
        }

        /// <summary>
        /// Replaces ListeIndex with the champ values from requete; this list is what the free-id
        /// methods below search.
        /// </summary>
        public void ChargementIndex(string requete, string champ)
        {
            ListeIndex.Clear();

            this.Requete(requete);

            while (this.Read()) ListeIndex.Add(this.GetInt(champ));
        }

        /// <summary>
        /// Lists every id from 1 to 15000 that is not in use. IndexOf is a linear search, so the
        /// cost grows with 15000 times the number of ids in use.
        /// </summary>
        public List<int> GetListeIndexLibres(string requete, string champ)
        {
            ChargementIndex(requete, champ);

            List<int> libres = new List<int>();
            for (int i = 1; i <= 15000; i++) if (ListeIndex.IndexOf(i) == -1) libres.Add(i);
            return libres;
        }

        /// <summary>
        /// Returns the first free id at or above index. Example: with ids {1,2,4} and a start of 1,
        /// it returns 3.
        /// </summary>
        public int GetIndexLibre(int index)
        {
            while (!IsIndexLibre(index)) index++;
            return index;
        }

        public bool IsIndexLibre(int index)
        {
            return (ListeIndex.IndexOf(index) == -1);
        }

        /// <summary>
        /// Fills gaps: existing ids {1,2,4} give 3, and an empty table gives 1.
        /// </summary>
        public int GetNouvelIndex(string requete, string champ)
        {
            ChargementIndex(requete, champ);

            return GetIndexLibre(1);
        }

        /// <summary>
        /// Each of these wrappers gives the smallest unused id for its table.
        /// </summary>
        public int GetIndexGroupe()
        {
            return GetNouvelIndex("SELECT IdGroupe FROM Groupes", "IdGroupe");
        }

        public int GetIndexUtilisateur()
        {
            return GetNouvelIndex("SELECT IdUtilisateur FROM Utilisateurs", "IdUtilisateur");
        }

        public int GetIndexListeJours()
        {
            return GetNouvelIndex("SELECT IdListeJoursSpeciaux FROM ListesJoursSpeciaux", "IdListeJoursSpeciaux");
        }

        public int GetIndexPlage()
        {
            return GetNouvelIndex("SELECT IdPlage FROM Plages", "IdPlage");
        }

        /// <summary>
        /// Each of these label lookups returns "" when no row matches.
        /// </summary>
        public string GetLibellePlage(int index)
        {
            this.Requete("SELECT Libelle FROM Plages WHERE IdPlage = " + index);

            if (this.Read()) return this.GetString("Libelle");

            return "";
        }

        public string GetLibelleLecteur(int idCentrale, int position)
        {
            this.Requete("SELECT Libelle FROM Lecteurs WHERE IdCentrale = " + idCentrale + " AND PositionCentrale = " + position);

            if (this.Read()) return this.GetString("Libelle");

            return "";
        }

        public string GetLibelleLecteur(int index)
        {
            this.Requete("SELECT Libelle FROM Lecteurs WHERE IdLecteur = " + index);

            if (this.Read())  return this.GetString("Libelle");

            return "";
        }
        #endregion

        /// <summary>
        /// Stores the value, then passes it on. A remote installation queues order 1 for the
        /// server. Otherwise the row is read back and sent to the controller.
        /// </summary>
        public void UpdateCompteur(int index, int valeur)
        {
            RequeteBase("UPDATE Compteurs SET Valeur = " + valeur + " WHERE IdCompteur = " + index);
            if (CurrentInstallation.IsDistante) CommandeServeur(1, index);
            else UpdateCompteur(index);
        }

        /// <summary>
        /// Refreshes the counter's value and controller id from its row. It then sends the counter
        /// to the controller and queues order 0 for the clients.
        /// </summary>
        public void UpdateCompteur(ref Compteur compteur)
        {
            this.Requete("SELECT * FROM Compteurs WHERE IdCompteur = " + compteur.Index);
            if (this.Read())
            {
                compteur.Valeur = this.GetInt("Valeur");
                compteur.IndexCompteurCentrale = this.GetInt("IdCompteurCentrale");
                srvCommunication.GestionCompteur(this.GetInt("IdCentrale"), compteur, false, true, false);
                CommandeClients(0, compteur.Index, compteur.Valeur);
            }
        }

        /// <summary>
        /// The fields are copied and the reader closed before the next step, which issues a
        /// non-query on this connection through CommandeClients.
        /// </summary>
        public void UpdateCompteur(int index)
        {
            this.Requete("SELECT * FROM Compteurs WHERE IdCompteur = " + index);
            if (this.Read())
            {
                int valeur = this.GetInt("Valeur"), indexCompteurCentrale = this.GetInt("IdCompteurCentrale"), indexCentrale = this.GetInt("IdCentrale");
                this.Res.Close();
                UpdateCompteur(index, valeur, indexCompteurCentrale, indexCentrale);
            }
        }

        /// <summary>
        /// Sends the counter to controller indexCentrale through srvCommunication.GestionCompteur,
        /// then queues order 0 with the new value.
        /// </summary>
        public void UpdateCompteur(int index, int valeur, int indexCompteurCentrale, int indexCentrale)
        {
            Compteur compteur = new Compteur(index, valeur, indexCompteurCentrale);
            srvCommunication.GestionCompteur(indexCentrale, compteur, false, true, false);

            CommandeClients(0, compteur.Index, compteur.Valeur);
        }

        /// <summary>
        /// Only SQL Server installations queue orders, in OrdresServeur. For Access this does
        /// nothing. Orders used in this class: 0 for a counter and 2 for the security level.
        /// </summary>
        public void CommandeClients(int ordre, int index, int valeur)
        {
            if (CurrentInstallation.DataBaseType == DataBaseTypes.SQLServer)
                RequeteBase("INSERT INTO OrdresServeur (Ordre,IdElement,Valeur) VALUES (" + ordre + "," + index + "," + valeur + ")");
        }

        /// <summary>
        /// Queues an order in OrdresClients for any database type. Orders used in this class: 1 for
        /// a counter and 3 for the security level.
        /// </summary>
        public void CommandeServeur(int ordre, int index)
        {
            RequeteBase("INSERT INTO OrdresClients (Ordre,IdElement) VALUES (" + ordre + "," + index + ")");
        }

        /// <summary>
        /// Updates memory, the main window, and every Preferences row, then queues an order. A
        /// remote installation sends order 3 to the server; otherwise order 2 with the new level
        /// goes to clients.
        /// </summary>
        public void UpdateNiveauSecurite(int niveau)
        {
            CurrentInstallation.NiveauSecurite = niveau;
            MDIMain.MajNiveauSecurite();

            this.RequeteBase("UPDATE Preferences SET NiveauSecurite = " + niveau);

            if (CurrentInstallation.IsDistante) CommandeServeur(3, 0);
            else CommandeClients(2, 0, niveau);
        }
    }
}
