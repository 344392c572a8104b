/*
 * Describes a user group by index and label with a few counters. GetLibelle reads one group's
 * label straight from the Groupes table through mdlDatabase.
 */
namespace Visor
{
    public class Groupe
    {
        public const int MAX_GROUPES = 1024;
        public int Index = 0;
        public string Libelle = null;
        public bool Interdit = false;
        public int CompteurMax = 65535;
        public int ValeurCompteur = 0;
        public int IdDelaiTransit;
        /// <summary>
        /// Translated once when the type is first used, so a later language change does not update
        /// it.
        /// </summary>
        public static string strNonDefini = Langues.GetTraduction("strNonDefini");

        public Groupe(int index)
        {
            Index = index;
        }
        public Groupe(int index, string libelle)
        {
            Index = index;
            Libelle = libelle;
        }
        public override string ToString()
        {
            // Null for groups built with the index-only constructor.
            return Libelle;
        }
        public static string GetLibelle(int index)
        {
            var m = new mdlDatabase();
            try
            {
                // The index is an int, so concatenating it needs no quoting.
                m.Requete("SELECT Libelle FROM Groupes WHERE IdGroupe = " + index);
                // Gives an empty string when no row matches or the query throws; the finally block
                // closes the connection either way.
                return m.Read() ? m.GetString("Libelle") : "";
            }
            catch
            {
                return "";
            }
            finally
            {
                m.Close();
            }
        }
    }
}
