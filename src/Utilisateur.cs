/*
 * Models a user record with group, time slot, status, presence and date fields, filled by one of
 * several constructors depending on how much the caller has loaded. Static helpers turn stored
 * codes into translated display text. Recherche queries the database by last name, first name or
 * identifier number, and its queries select only index and names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Visor
{
    public class Utilisateur
    {
        public const int MAX_UTILISATEURS = 15000;
        public int Index;
        public string Nom, Prenom;
        public int Groupe1, Plage, Statut;
        public int IdBase;
        public string LibelleGroupe, LibellePlage;
        public DateTime DateDebut, DateFin;
        public int Presence;
        public bool Alarme, RazAPB, Passe, Accompagne;
        /// <summary>
        /// These labels are translated once at type initialization, so a later language change does
        /// not reach them.
        /// </summary>
        public static string strUtilisateur = Langues.GetTraduction("strUtilisateur");
        public static string strAutorise = Langues.GetTraduction("strAutorisé");
        public static string strInterdit = Langues.GetTraduction("strInterdit");
        public static string strIndeterminee = Langues.GetTraduction("strIndeterminee");
        public static string strEntre = Langues.GetTraduction("strEntre");
        public static string strSorti = Langues.GetTraduction("strSorti");
        public string[] ChampsAdd;
        public string Identifiants;

        /// <summary>
        /// Présences d'un utilisateur ; elles prennent les valeurs du mode APB du lecteur de passage
        /// (0 inconnue, 1 entré, 2 sorti) auquel elles sont comparées.
        /// </summary>
        public static class Presences
        {
            /// <summary>
            /// The unknown presence takes the neutral APB value.
            /// </summary>
            public const APB Inconnue = APB.Neutre;
        }

        public Utilisateur(int index)
        {
            Index = index;
        }
        /// <summary>
        /// Only the index, names, group, time slot and status are copied; IdBase, labels, dates,
        /// presence, flags, ChampsAdd and Identifiants keep their defaults.
        /// </summary>
        public Utilisateur(Utilisateur utilisateur)
        {
            Index = utilisateur.Index;
            Nom = utilisateur.Nom;
            Prenom = utilisateur.Prenom;
            Groupe1 = utilisateur.Groupe1;
            Plage = utilisateur.Plage;
            Statut = utilisateur.Statut;
        }
        public Utilisateur(int index, string nom, string prenom)
        {
            Index = index;
            Nom = nom;
            Prenom = prenom;
        }
        public Utilisateur(int index, string nom, string prenom, int groupe1, int plage, int statut, int idBase)
        {
            Index = index;
            Nom = nom;
            Prenom = prenom;
            Groupe1 = groupe1;
            Plage = plage;
            Statut = statut;
            IdBase = idBase;
        }
        public Utilisateur(int index, string nom, string prenom, string libelleGroupe, string libellePlage, int plage, int statut)
        {
            Index = index;
            Nom = nom;
            Prenom = prenom;
            LibelleGroupe = libelleGroupe;
            LibellePlage = libellePlage;
            Plage = plage;
            Statut = statut;
        }
        public Utilisateur(int index, string nom, string prenom, int groupe, string libelleGroupe, int plage, string libellePlage, int statut, DateTime dateDebut, DateTime dateFin, int presence, bool alarme, bool razAPB, bool passe, bool accompagne, string[] champsAdd)
        {
            Index = index;
            Nom = nom;
            Prenom = prenom;
            Groupe1 = groupe;
            LibelleGroupe = libelleGroupe;
            Plage = plage;
            LibellePlage = libellePlage;
            Statut = statut;
            DateDebut = dateDebut;
            DateFin = dateFin;
            Presence = presence;
            Alarme = alarme;
            RazAPB = razAPB;
            Passe = passe;
            Accompagne = accompagne;
            ChampsAdd = champsAdd;
        }
        /// <summary>
        /// typeRecherche 0 matches last names containing the text, 1 first names, and 2 an exact
        /// identifier number. Any other type or any exception gives an empty list, and the
        /// connection is closed in every case.
        /// </summary>
        public static List<Utilisateur> Recherche(int typeRecherche, string recherche)
        {
            var u = new mdlDatabase();
            try
            {
                // Doubling single quotes keeps text like "l'été" inside the SQL literal as
                // "l''été"; a null search becomes empty, which with LIKE '%%' matches every name.
                var texte = (recherche ?? "").Replace("'", "''");
                switch (typeRecherche)
                {
                    case 0:
                        return u.GetUtilisateurs("SELECT IdUtilisateur, Nom, Prenom FROM Utilisateurs WHERE Nom LIKE '%" + texte + "%' ORDER BY Nom");
                    case 1:
                        return u.GetUtilisateurs("SELECT IdUtilisateur, Nom, Prenom FROM Utilisateurs WHERE Prenom LIKE '%" + texte + "%' ORDER BY Nom");
                    case 2:
                        long numero;
                        // A non-numeric search returns an empty list without querying; the parsed
                        // long is then inserted as a number.
                        if (!long.TryParse(recherche, out numero)) return new List<Utilisateur>();
                        return u.GetUtilisateurs("SELECT Utilisateurs.IdUtilisateur, Nom, Prenom FROM Utilisateurs INNER JOIN Identifiants ON Utilisateurs.IdUtilisateur = Identifiants.IdUtilisateur WHERE Identifiants.Numero = " + numero);
                    default:
                        return new List<Utilisateur>();
                }
            }
            catch
            {
                return new List<Utilisateur>();
            }
            finally
            {
                u.Close();
            }
        }
        public string GetPresence()
        {
            return GetPresence(Presence);
        }
        public static string GetPresence(int presence)
        {
            // Any code other than 1 or 2, including 0, gives the undetermined label.
            switch (presence)
            {
                case 1:
                    return strEntre;
                case 2:
                    return strSorti;
                default:
                    return strIndeterminee;
            }
        }
        public string GetPlage()
        {
            // Plage 0 means permanent access and 255 the group's time slot; other values return
            // LibellePlage, which is null for users built without it.
            switch (Plage)
            {
                case 0:
                    return PlageHoraire.strAccesPermanent;
                case 255:
                    return PlageHoraire.strPlageDuGroupe;
                default:
                    return LibellePlage;
            }
        }
        public string GetGroupe()
        {
            // Only an exactly empty label maps to the undefined text; a null LibelleGroupe is
            // returned as null.
            return LibelleGroupe == "" ? Groupe.strNonDefini : LibelleGroupe;
        }
        public string GetIdentite()
        {
            return GetIdentite(Index, Nom, Prenom);
        }
        public static string GetIdentite(int index, string nom, string prenom)
        {
            // Falls back to the generic label and index only when both names are exactly empty,
            // e.g. index 12 gives the translated label then " 12"; with only a last name set, the
            // result starts with a space.
            return nom == "" && prenom == "" ? strUtilisateur + " " + index : prenom + " " + nom;
        }
        public string GetNom()
        {
            return GetNom(Index, Nom, Prenom);
        }
        public static string GetNom(int index, string nom, string prenom)
        {
            // With an empty last name but a first name set, this returns an empty string.
            return nom == "" && prenom == "" ? strUtilisateur + " " + index : nom;
        }
        public string GetStatut()
        {
            return GetStatut(Statut);
        }
        public static string GetStatut(int statut)
        {
            // Any non-zero status reads as forbidden.
            return statut == 0 ? strAutorise : strInterdit;
        }
    }
}
