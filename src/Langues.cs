using System.Globalization;

namespace Visor
{
    /// <summary>
    /// Traductions des textes de l'application, lues dans les ressources Resources.langue et
    /// Resources.Evenements pour la culture choisie.
    /// </summary>
    static class Langues
    {
        /// <summary>
        /// Culture des traductions, choisie dans FrmChoixLangue ; par défaut le français (fr-FR),
        /// langue des ressources neutres
        /// </summary>
        public static CultureInfo CurrentCultureInfo { get; set; } = new CultureInfo("fr-FR");

        /// <summary>
        /// Texte traduit d'une clé de Resources.langue ; une clé inconnue est rendue telle quelle.
        /// </summary>
        public static string GetTraduction(string cle)
        {
            return Resources.langue.ResourceManager.GetString(cle, CurrentCultureInfo) ?? cle;
        }

        /// <summary>
        /// "Oui" ou "Non" traduit
        /// </summary>
        public static string GetOuiNon(bool valeur)
        {
            return GetTraduction(valeur ? "strOui" : "strNon");
        }

        /// <summary>
        /// Libellé d'un droit (par exemple "FrmCentrale"), lu sous la clé "strDroit" + nom du
        /// droit ; un droit sans libellé est rendu sous son nom.
        /// </summary>
        public static string GetTraductionDroit(string typeDroit)
        {
            return Resources.langue.ResourceManager.GetString("strDroit" + typeDroit, CurrentCultureInfo) ?? typeDroit;
        }

        /// <summary>
        /// Libellé de la nature d'évènement (clé "strEvt" + nature), null pour une nature non
        /// définie
        /// </summary>
        public static string GetEvenement(int nature)
        {
            return Resources.Evenements.ResourceManager.GetString("strEvt" + nature, CurrentCultureInfo);
        }
    }
}
