using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;

namespace Visor
{
    /// <summary>
    /// Outils permettant de convertir les données à envoyer vers les équipements 
    /// </summary>
    class Outils
    {
        /// <summary>
        /// Converti une chaine de caractères en un tableau de bytes en HEXA
        /// </summary>
        public static String StringToBytes(String password)
        {
            String result = "";
            ASCIIEncoding ascii = new ASCIIEncoding();
            foreach (Byte element in ascii.GetBytes(password))
            {
                // Two hex digits per byte, e.g. "ab" gives "6162".
                result += element.ToString("X02");
            }
            // Pads to at least 6 bytes: "ab" becomes "616200000000". Longer input is kept whole,
            // not cut.
            while (result.Length < 12)
            {
                result += "00";
            }
            return result;
        }
        /// <summary>
        /// Converti une chaine de caractères en un long (32 bits)
        /// </summary>
        public static long GetLong(String str)
        {
            try
            {
                // Reads 4 bytes with the low byte first: "78563412" gives 0x12345678. Input that
                // is too short or not hex gives 0.
                return long.Parse(str.Substring(6, 2) + str.Substring(4, 2) + str.Substring(2, 2) + str.Substring(0, 2), NumberStyles.HexNumber);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Converti un entier (32 bis) en une chaine de caractères (8 bytes en Hexa)
        /// </summary>
        public static String GetLong(long valeur)
        {
            String res = valeur.ToString("X08");
            // Reverses the byte order of GetLong(String): 0x12345678 gives "78563412".
            return res.Substring(6, 2) + res.Substring(4, 2) + res.Substring(2, 2) + res.Substring(0, 2);
        }
        /// <summary>
        /// Converti un chaine de caractère en un entier 16 bits (2 bytes)
        /// </summary>
        public static Int32 GetInt16(String str)
        {
            try
            {
                // Two bytes with the low byte first: "3412" gives 0x1234. Bad input gives 0.
                return Int32.Parse(str.Substring(2, 2) + str.Substring(0, 2), NumberStyles.HexNumber);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Converti un entier en une chaine de caractères (4 bytes en Hexa)
        /// </summary>
        public static String GetInt16(Int32 valeur)
        {
            // 0x1234 gives "3412". Values above 0xFFFF give more than four digits before the
            // split.
            String res = valeur.ToString("X04");
            return res.Substring(2, 2) + res.Substring(0, 2);
        }
        /// <summary>
        /// Converti une chaine de caractères en Hexa en un entier
        /// </summary>
        public static Int32 GetInt8(String str)
        {
            try
            {
                // Any parse failure, including an empty string, gives 0.
                return Int32.Parse(str, NumberStyles.HexNumber);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Temps en secondes depuis le 01/01/2000
        /// </summary>
        public static long GetNbSeconds(DateTime date)
        {
            DateTime dateOrigine = new DateTime(2000, 1, 1);
            // Fractions of a second are dropped. Dates before 2000 give a negative count.
            return (long)(new TimeSpan(date.Ticks - dateOrigine.Ticks)).TotalSeconds;
        }

        /// <summary>
        /// Temps en secondes depuis le 01/01/2000 sous forme de chaine
        /// </summary>
        public static String GetNbSeconds()
        {
            // High byte first, unlike GetLong(long).
            return GetNbSeconds(DateTime.Now).ToString("X08");
        }


        /// <summary>
        /// Converti une image en chaine de caractères
        /// </summary>
        public static String GetImage(Image image)
        {
            if (image == null) return "";

            MemoryStream memstr = new MemoryStream();
            // Keeps the image's own encoded format, not a re-encoding.
            image.Save(memstr, image.RawFormat);
            Byte[] data = memstr.ToArray();
            // Each byte is mapped to one character (Latin-1), so every byte comes back.
            return Encoding.GetEncoding(28591).GetString(data, 0, data.Length);

        }

        /// <summary>
        /// Supprimer l'extension d'un fichier
        /// </summary>
        public static String GetFileName(String fileName)
        {
            // Always removes the last four characters, so this fits only three-letter extensions.
            // Names shorter than four characters throw.
            return fileName.Substring(0, fileName.Length - 4);
        }

        /// <summary>
        /// Test si un index existe dans la liste
        /// </summary>
        public static Boolean IndexOf(String liste, Int32 index)
        {
            if (liste == "") return false;
            // Exact match of each comma-separated token, with no trimming: "1, 2" does not match
            // 2.
            foreach (String val in liste.Split(','))
            {
                if (val == index.ToString())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Converti une date en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetDateTime(DateTime date)
        {
            // Access takes #...# date literals. The other engine takes a quoted yyyyMMdd string.
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#" + date.ToString("yyyy/MM/dd HH:mm:ss") + "#";
            else
                return "'" + date.ToString("yyyyMMdd HH:mm:ss") + "'";

        }

        /// <summary>
        /// Converti une date et une heure en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetDateTime(DateTime date, DateTime heure)
        {
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#" + date.ToString("yyyy/MM/dd")+" "+heure.ToString("HH:mm")+"#";
            else
                return "'" + date.ToString("yyyyMMdd") + " " + heure.ToString("HH:mm") + "'";

        }

        /// <summary>
        /// Converti une date et heure en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetDateTime(DateTime date, String heure)
        {
            // heure is inserted as given, so it must already be in a form the engine accepts.
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#" + date.ToString("yyyy/MM/dd") + " " + heure + "#";
            else
                return "'" + date.ToString("yyyyMMdd") + " " + heure + "'";

        }

        /// <summary>
        /// Converti une date en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetDateTime(String date)
        {
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#" + date + "#";
            else
                return "''" + date.Replace("/", "")+ "''";

        }

        public static String GetDateOrigine()
        {
            // The same 2000-01-01 origin that GetNbSeconds uses.
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#2000/01/01 00:00#";
            else
                return "'20000101 00:00'";

        }

        /// <summary>
        /// Converti une heure en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetTime(DateTime date)
        {
            if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                return "#" + date.ToString("HH:mm:ss") + "#";
            else
                return "'" + date.ToString("HH:mm:ss") + "'";

        }

        /// <summary>
        /// Converti une heure en chaine de caractère en fonction du type de base de données
        /// </summary>
        public static String GetTime(String date)
        {
            try
            {
                DateTime date2 = DateTime.Parse(date);
                if (CurrentInstallation.DataBaseType == DataBaseTypes.Access)
                    return "#" + date2.ToString("HH:mm:ss") + "#";
                else
                    return "''" + date2.ToString("HH:mm:ss") + "''";
            }
            catch { return CurrentInstallation.DataBaseType == DataBaseTypes.Access ? "#00:00#" : "''00:00''"; }
            
        }

        /// <summary>
        /// Permet d'analyser un fichier XML de configuration
        /// </summary>
        public static Int32 XmlParser(String xml, String configGroup, String configItem)
        {
            Int32 index = xml.IndexOf("configgroup name = \"" + configGroup + "\"");
            if (index == -1)
                return 0;

            // The search starts at the group's position, so the first matching item after it is
            // taken, even one in a later group.
            index = xml.IndexOf("configitem name = \"" + configItem + "\"", index);
            if (index == -1)
                return 0;

            try
            {
                // 7 is the length of "<value>". Any missing tag or a non-integer value gives 0.
                String val = xml.Substring(xml.IndexOf("<value>", index) + 7);
                val = val.Substring(0, val.IndexOf("</value>"));
                return int.Parse(val);
            }
            catch
            {
                return 0;
            }

        }

        public static String GetVersion(Int32 version)
        {
            // Each hex digit is one version part: 0x14 (20) gives "V1.4". Values above 0xFF show
            // only their first two digits.
            return "V" + version.ToString("X02").Substring(0, 1) + "." + version.ToString("X02").Substring(1, 1);
        }
    }
}
