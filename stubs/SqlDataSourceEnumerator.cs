// Remplace la recherche des serveurs SQL Server du réseau (System.Data.Sql.SqlDataSourceEnumerator),
// que Mono n'implémente pas, avec seulement les membres qu'appelle FrmSqlBrowser. Les serveurs
// trouvés sont ceux que tient le remplaçant de SQL Server (OleDb.cs) : un dossier par serveur dans
// $VISOR_SQLSERVER_DIR (défaut ~/.visor-sqlserver).
using System.IO;

namespace System.Data.Sql
{
    class SqlDataSourceEnumerator
    {
        public static readonly SqlDataSourceEnumerator Instance = new SqlDataSourceEnumerator();

        /// <summary>
        /// Une ligne par serveur, sans instance nommée : le nom du dossier se connecte au même dossier.
        /// </summary>
        public DataTable GetDataSources()
        {
            DataTable serveurs = new DataTable();
            serveurs.Columns.Add("ServerName");
            serveurs.Columns.Add("InstanceName");
            string racine = Environment.GetEnvironmentVariable("VISOR_SQLSERVER_DIR");
            if (string.IsNullOrEmpty(racine)) racine = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".visor-sqlserver");
            if (Directory.Exists(racine))
                foreach (string dossier in Directory.GetDirectories(racine))
                    serveurs.Rows.Add(Path.GetFileName(dossier), "");
            return serveurs;
        }
    }
}
