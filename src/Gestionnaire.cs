/*
 * Holds one manager account record: names, password field, profile index, validity dates and
 * flags. Callers either set every field or take defaults for a new entry, and ToString builds the
 * display label from the names.
 */
using System;

namespace Visor
{
    public class Gestionnaire
    {
        public int Index, IndexProfil;
        public DateTime Debut, Fin;
        public string Nom, Prenom, Mdp, Profil;
        public bool DoitChangerMdp, DroitChangerMdp, Interdit;

        public Gestionnaire()
        {
            Index = 0;
            // The default name is a translated label followed by the value Parametres.GetIndex
            // returns for "Gestionnaires"; Debut and Fin below both default to 1 January 2000.
            Nom =  Langues.GetTraduction("strGestionnaire") + " " + Parametres.GetIndex("Gestionnaires");
            Prenom = "";
            Mdp = "";
            DoitChangerMdp = false;
            DroitChangerMdp = false;
            IndexProfil = 1;
            Debut = new DateTime(2000, 1, 1);
            Fin = new DateTime(2000, 1, 1);
            Interdit = false;
        }
        public Gestionnaire(int index, string nom, string prenom, string mdp, bool doitChangerMdp, bool droitChangerMdp, int indexProfil, DateTime debut, DateTime fin, bool interdit)
        {
            Index = index;
            Nom = nom;
            Prenom = prenom;
            Mdp = mdp;
            DoitChangerMdp = doitChangerMdp;
            DroitChangerMdp = droitChangerMdp;
            IndexProfil = indexProfil;
            Debut = debut;
            Fin = fin;
            Interdit = interdit;
        }
        public override string ToString()
        {
            // The first name is appended after a space only when it is not exactly empty, e.g. Nom
            // "X" with Prenom "" gives "X"; a null Prenom fails that test and yields "X " with a
            // trailing space.
            return Nom + (Prenom == "" ? "" : " " + Prenom);
        }
    }
}
