/*
 * Represents a numbered time slot with a display label, and resolves the label for a slot index:
 * the two reserved indexes 0 and 255 map to fixed translated labels, and any other index is read
 * from the database.
 */
using System;
using System.Collections.Generic;

namespace Visor
{
    public class PlageHoraire
    {
        public const int MAX_PLAGES = 128;

        public int Index;
        public static List<PlageHoraire> Liste = new List<PlageHoraire>();
        public string Libelle = "";

        public static string strAccesPermanent = Langues.GetTraduction("strAccesPermanent");
        public static string strPlageDuGroupe = Langues.GetTraduction("strPlageDuGroupe");

        public PlageHoraire(int index) { this.Index = index; }
        public PlageHoraire(int index, string libelle) { this.Index = index; this.Libelle = libelle; }

        public override string ToString()
        {
            return Libelle;
        }
        public static string GetLibelle(int index)
        {
            // Indexes 0 and 255 never open a database connection; for any other index a failed
            // lookup falls back to the permanent-access label, and the connection is closed in
            // every case through the finally block.
            switch (index)
            {
                case 0: return strAccesPermanent;
                case 255: return strPlageDuGroupe;
            }
            mdlDatabase db = new mdlDatabase();
            try { return db.GetLibellePlage(index); }
            catch { return strAccesPermanent; }
            finally { db.Close(); }
        }
    }
}
