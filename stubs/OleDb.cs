// Remplace les fournisseurs OLE DB (Access ACE et SQLOLEDB), absents sous Linux : ces classes
// passent la main à SQLite par Mono.Data.Sqlite, avec seulement les membres qu'appelle mdlDatabase.
// Access : la Data Source est le fichier SQLite. SQLOLEDB : un fichier <catalogue>.db par base,
// dans $VISOR_SQLSERVER_DIR/<serveur>/ (défaut ~/.visor-sqlserver), partagé entre les postes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Toute erreur du moteur remonte sous ce type, le seul qu'attrapent les appelants.
    /// </summary>
    class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner = null) : base(message, inner) { }
    }

    class OleDbConnection
    {
        const string FormatDate = "yyyy-MM-dd HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal SqliteConnection Sqlite;
        internal bool SqlServer;
        string chaine, fichier, repServeur;

        public OleDbConnection(string connectionString) { chaine = connectionString; }

        public ConnectionState State { get { return Sqlite != null ? ConnectionState.Open : ConnectionState.Closed; } }

        /// <summary>
        /// Comme le moteur Access, un fichier absent n'est jamais créé : l'ouverture échoue.
        /// </summary>
        public void Open()
        {
            Dictionary<string, string> param = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string p in chaine.Split(';'))
                if (p.IndexOf('=') > 0) param[p.Substring(0, p.IndexOf('=')).Trim()] = p.Substring(p.IndexOf('=') + 1).Trim();

            string valeur;
            SqlServer = param.TryGetValue("Provider", out valeur) && valeur.ToUpperInvariant() == "SQLOLEDB";
            if (SqlServer)
            {
                string racine = Environment.GetEnvironmentVariable("VISOR_SQLSERVER_DIR");
                if (string.IsNullOrEmpty(racine)) racine = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".visor-sqlserver");
                param.TryGetValue("Data Source", out valeur);
                repServeur = Path.Combine(racine, Regex.Replace(string.IsNullOrEmpty(valeur) ? "(local)" : valeur.ToLowerInvariant(), @"[\\/:]", "_"));
                Directory.CreateDirectory(repServeur);
                param.TryGetValue("Initial Catalog", out valeur);
                Utiliser(valeur);
            }
            else
            {
                param.TryGetValue("Data Source", out valeur);
                Ouvrir(Chemin(valeur ?? ""), "Could not find file '" + valeur + "'.");
            }
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
        }

        /// <summary>
        /// Sans catalogue (ou master) la connexion reste sur le serveur, dans une base vide en mémoire.
        /// </summary>
        void Utiliser(string nom)
        {
            if (string.IsNullOrEmpty(nom) || nom.ToLowerInvariant() == "master")
                Ouvrir(":memory:", null);
            else
                Ouvrir(FichierBase(nom), "Cannot open database \"" + nom + "\" requested by the login. The login failed.");
        }

        void Ouvrir(string chemin, string erreurAbsent)
        {
            if (erreurAbsent != null && !File.Exists(chemin)) throw new OleDbException(erreurAbsent);
            Close();
            try
            {
                // Le journal WAL évite qu'un lecteur laissé ouvert bloque les écritures des autres
                // connexions ; le poser lit l'en-tête, ce qui refuse un fichier qui n'est pas une base.
                SqliteConnection cnx = new SqliteConnection(ChaineSqlite(chemin));
                cnx.Open();
                Sqlite = cnx;
                fichier = chemin;
            }
            catch (Exception e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        static string ChaineSqlite(string chemin) { return "Data Source=" + chemin + ";Journal Mode=WAL"; }

        static string Chemin(string chemin) { return chemin.Replace('\\', '/'); }

        string FichierBase(string nom) { return Path.Combine(repServeur, nom.Trim('[', ']').ToLowerInvariant() + ".db"); }

        static readonly Regex rxAdmin = new Regex(@"^\s*(?:(USE)\s+\[?(\w+)\]?|(DROP)\s+DATABASE\s+\[?(\w+)\]?|(RESTORE|BACKUP)\s+DATABASE\s+\[?(\w+)\]?\s+(?:FROM|TO)\s+DISK\s*=\s*N?'((?:[^']|'')*)'.*)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Exécute sur les fichiers les ordres d'administration SQL Server (USE, DROP, RESTORE,
        /// BACKUP DATABASE) ; renvoie false pour tout autre ordre.
        /// </summary>
        internal bool Administration(string sql)
        {
            Match m = SqlServer ? rxAdmin.Match(sql) : Match.Empty;
            if (!m.Success) return false;
            try
            {
                if (m.Groups[1].Success) { Utiliser(m.Groups[2].Value); return true; }
                string nom = m.Groups[m.Groups[3].Success ? 4 : 6].Value, base1 = FichierBase(nom);
                string ordre = (m.Groups[3].Success ? "DROP" : m.Groups[5].Value).ToUpperInvariant();
                if (ordre != "RESTORE" && !File.Exists(base1)) throw new OleDbException("Database '" + nom + "' does not exist.");
                if (ordre != "BACKUP" && base1 == fichier) throw new OleDbException("Cannot drop or restore database '" + nom + "' because it is currently in use.");
                if (ordre == "DROP")
                {
                    foreach (string f in new string[] { base1, base1 + "-wal", base1 + "-shm" }) File.Delete(f);
                    return true;
                }
                string disque = Chemin(m.Groups[7].Value.Replace("''", "'"));
                if (ordre == "BACKUP")
                {
                    // VACUUM INTO copie la base avec ce qui est encore dans son journal WAL.
                    File.Delete(disque);
                    using (SqliteConnection cnx = new SqliteConnection(ChaineSqlite(base1)))
                    {
                        cnx.Open();
                        using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO ?", cnx))
                        {
                            cmd.Parameters.Add(new SqliteParameter { Value = disque });
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    foreach (string f in new string[] { base1 + "-wal", base1 + "-shm" }) File.Delete(f);
                    File.Copy(disque, base1, true);
                }
                return true;
            }
            catch (OleDbException) { throw; }
            catch (Exception e) { throw new OleDbException(e.Message, e); }
        }

        static readonly Regex rxLitteral = new Regex(@"'(?:[^']|'')*'|#([^#']*)#");
        static readonly Regex rxAjoutNonNul = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+ADD\s+(?:COLUMN\s+)?\S+\s+\[?(\w+)[^']*\bNOT\s+NULL\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Traduit le SQL Access que SQLite ne comprend pas : les littéraux #date# (et les
        /// 'yyyyMMdd HH:mm' de SQL Server) deviennent le texte canonique des dates stockées, et un
        /// ALTER TABLE ADD ... NOT NULL reçoit une valeur par défaut, que SQLite exige.
        /// </summary>
        internal string Traduire(string sql)
        {
            sql = rxLitteral.Replace(sql, delegate (Match m)
            {
                DateTime d;
                if (m.Groups[1].Success)
                    return LitteralAccess(m.Groups[1].Value.Trim(), out d) ? "'" + d.ToString(FormatDate, Inv) + "'" : m.Value;
                if (SqlServer && DateTime.TryParseExact(m.Value.Trim('\''), new string[] { "yyyyMMdd", "yyyyMMdd H:mm", "yyyyMMdd H:mm:ss" }, Inv, DateTimeStyles.None, out d))
                    return "'" + d.ToString(FormatDate, Inv) + "'";
                return m.Value;
            });
            Match a = rxAjoutNonNul.Match(sql);
            if (a.Success) sql += a.Groups[1].Value.ToUpperInvariant().Contains("INT") ? " DEFAULT 0" : " DEFAULT ''";
            return sql;
        }

        /// <summary>
        /// Une heure seule prend, comme sous Access, la date du 30/12/1899.
        /// </summary>
        static bool LitteralAccess(string texte, out DateTime d)
        {
            if (DateTime.TryParseExact(texte, new string[] { "H:mm", "H:mm:ss" }, Inv, DateTimeStyles.None, out d))
            {
                d = new DateTime(1899, 12, 30).Add(d.TimeOfDay);
                return true;
            }
            return DateTime.TryParseExact(texte, new string[] { "yyyy/M/d", "yyyy/M/d H:mm", "yyyy/M/d H:mm:ss" }, Inv, DateTimeStyles.None, out d)
                || DateTime.TryParse(texte, Inv, DateTimeStyles.None, out d);
        }

        /// <summary>
        /// Valeur d'un paramètre telle que la base la stocke : dates en texte canonique, booléens
        /// en 1/0, et chaînes contenant un caractère nul (images) échappées, SQLite les coupant.
        /// </summary>
        internal static object Parametre(object valeur)
        {
            if (valeur is DateTime) return ((DateTime)valeur).ToString(FormatDate, Inv);
            if (valeur is bool) return (bool)valeur ? 1 : 0;
            if (valeur is Enum) return Convert.ToInt32(valeur);
            string s = valeur as string;
            if (s != null && (s.IndexOf('\0') >= 0 || s.StartsWith("\uFDD0", StringComparison.Ordinal)))
                return "\uFDD0" + s.Replace("\uFDD1", "\uFDD1\uFDD1").Replace("\0", "\uFDD1\uFDD2");
            return valeur;
        }

        /// <summary>
        /// Valeur lue rendue avec le type que donne Access : Int32 pour les entiers (COUNT et MAX
        /// compris), double pour DOUBLE, bool pour BIT, DateTime pour DATETIME.
        /// </summary>
        internal object Valeur(SqliteDataReader lecteur, int i)
        {
            if (lecteur.IsDBNull(i)) return DBNull.Value;
            string type = (lecteur.GetDataTypeName(i) ?? "").ToUpperInvariant();
            if (type.Contains("DATE") || type.Contains("TIME"))
            {
                string texte;
                try { texte = lecteur.GetString(i); } catch { return lecteur.GetValue(i); }
                DateTime d;
                if (DateTime.TryParseExact(texte, new string[] { FormatDate, "yyyy-MM-dd" }, Inv, DateTimeStyles.None, out d)) return d;
                // Heure seule écrite par un littéral SQL Server : base du 01/01/1900 comme ce moteur.
                if (DateTime.TryParseExact(texte, new string[] { "H:mm", "H:mm:ss" }, Inv, DateTimeStyles.None, out d)) return new DateTime(1900, 1, 1).Add(d.TimeOfDay);
                return DateTime.TryParse(texte, Inv, DateTimeStyles.None, out d) ? (object)d : texte;
            }
            object v = lecteur.GetValue(i);
            if (v is long)
            {
                long l = (long)v;
                if (type.Contains("DOUB") || type.Contains("FLOA") || type.Contains("REAL")) return (double)l;
                if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
            }
            string s = v as string;
            if (s != null && s.StartsWith("\uFDD0", StringComparison.Ordinal))
                return Regex.Replace(s.Substring(1), "\uFDD1([\uFDD1\uFDD2])", m => m.Groups[1].Value == "\uFDD2" ? "\0" : "\uFDD1");
            return v;
        }
    }

    class OleDbParameterCollection
    {
        internal List<object> Valeurs = new List<object>();

        public void AddWithValue(string nom, object valeur) { Valeurs.Add(valeur); }

        public void Clear() { Valeurs.Clear(); }
    }

    class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        /// <summary>
        /// Renvoie null quand l'ordre était une administration SQL Server déjà exécutée.
        /// </summary>
        SqliteCommand Preparer()
        {
            if (Connection == null || Connection.Sqlite == null) throw new OleDbException("ExecuteReader requires an open and available Connection.");
            if (Connection.Administration(CommandText)) return null;
            SqliteCommand cmd = new SqliteCommand(Connection.Traduire(CommandText), Connection.Sqlite);
            // Les paramètres ? sont positionnels : liés dans l'ordre d'ajout.
            foreach (object valeur in Parameters.Valeurs) cmd.Parameters.Add(new SqliteParameter { Value = OleDbConnection.Parametre(valeur) });
            return cmd;
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = Preparer();
            try
            {
                return new OleDbDataReader(Connection, cmd, cmd == null ? null : cmd.ExecuteReader());
            }
            catch (Exception e)
            {
                cmd.Dispose();
                throw new OleDbException(e.Message, e);
            }
        }

        public int ExecuteNonQuery()
        {
            SqliteCommand cmd = Preparer();
            if (cmd == null) return -1;
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new OleDbException(e.Message, e);
            }
            finally
            {
                cmd.Dispose();
            }
        }

        public object ExecuteScalar()
        {
            OleDbDataReader lecteur = ExecuteReader();
            try
            {
                return lecteur.Read() ? lecteur[0] : null;
            }
            finally
            {
                lecteur.Close();
            }
        }
    }

    /// <summary>
    /// Les lignes sont lues d'un coup : aucune instruction SQLite ne reste ouverte, et un lecteur
    /// laissé ouvert n'empêche pas les écritures qui suivent, comme avec le moteur Access.
    /// </summary>
    class OleDbDataReader
    {
        List<string> noms = new List<string>();
        List<object[]> lignes = new List<object[]>();
        int position = -1;

        internal OleDbDataReader(OleDbConnection connexion, SqliteCommand commande, SqliteDataReader lecteur)
        {
            try
            {
                if (lecteur == null) return;
                for (int i = 0; i < lecteur.FieldCount; i++) noms.Add(lecteur.GetName(i));
                while (lecteur.Read())
                {
                    object[] valeurs = new object[noms.Count];
                    for (int i = 0; i < valeurs.Length; i++) valeurs[i] = connexion.Valeur(lecteur, i);
                    lignes.Add(valeurs);
                }
            }
            catch (Exception e)
            {
                throw new OleDbException(e.Message, e);
            }
            finally
            {
                if (lecteur != null) lecteur.Close();
                if (commande != null) commande.Dispose();
            }
        }

        public bool Read()
        {
            return ++position < lignes.Count;
        }

        public void Close()
        {
            position = lignes.Count;
        }

        public object this[int i] { get { return lignes[position][i]; } }

        /// <summary>
        /// Le nom de colonne ne tient pas compte de la casse ; la première colonne de ce nom l'emporte.
        /// </summary>
        public object this[string nom]
        {
            get
            {
                for (int i = 0; i < noms.Count; i++)
                    if (string.Equals(noms[i], nom, StringComparison.OrdinalIgnoreCase)) return this[i];
                throw new IndexOutOfRangeException(nom);
            }
        }
    }
}
