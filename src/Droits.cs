/*
 * Loads the permission rows of the current profile from the DroitsProfilsGestionnaires table into
 * a shared static list, then caches one boolean per screen or feature in static fields. Types
 * named in the DroitsASupprimer resource string are dropped while loading, so they act as if
 * absent. Each Droit pairs a type string with an integer value: above zero means authorized, 1
 * means total control and 2 means read-only. Chargement must run before any flag is read; until it
 * does, every flag is false and every lookup returns its default.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Visor
{
    class Droits
    {
        /// <summary>
        /// Filled only by Chargement. Get scans it in order and stops at the first match, so if a
        /// type appears twice, the row read first wins.
        /// </summary>
        public static List<Droit> Liste = new List<Droit>();
         
        /// <summary>
        /// These flags start false and are recomputed from Liste on every call to Chargement, so
        /// they stay stale if Liste changes some other way.
        /// </summary>
        public static bool ConfigurationSite = false;
        public static bool EtatEquipements = false;
        public static bool MajCentrales = false;
        public static bool MajLogiciel = false;

        public static bool PlagesHoraires = false;
        public static bool JoursFeries = false;
        public static bool ListesJoursSpeciaux = false;
        public static bool Groupes = false;

        public static bool Identifiants = false;
        public static bool VoirListeUtilisateurs = false;
        public static bool CreationUtilisateurs = false;

        public static bool Listing = false;
        public static bool RazAPB = false;
        public static bool VoirEvenements = false;
        public static bool Historique = false;

        public static bool EditerSynoptique = false;
        public static bool OuvrirSynoptique = false;

        public static bool Profils = false;
        public static bool Gestionnaires = false;
                
        public static void Chargement()
        {
            // Cleared first so that reloading, for example after the profile changes, does not
            // keep rows from the previous profile.
            Liste.Clear();

            mdlDatabase BDD = new mdlDatabase();
            // CurrentInstallation.IndexProfil selects the profile, and its rows replace the whole
            // list.
            BDD.Requete("SELECT * FROM DroitsProfilsGestionnaires WHERE IdProfil = " + CurrentInstallation.IndexProfil);
            while(BDD.Read())
            {
                string Type1 = BDD.GetString("TypeDroit");
                // A skipped type behaves like a missing one, so IsAutorized, IsTotalControl and
                // IsReadOnly all return false for it and GetDroit returns 0.
                if(IsAffichable(Type1))
                {
                    Liste.Add(new Droit(Type1, BDD.GetInt("Droit")));
                }
            }
            BDD.Close();

            ConfigurationSite = IsAutorized("ConfigurationSite");
            EtatEquipements = IsAutorized("FrmEtatEquipements");
            MajCentrales = IsAutorized("FrmMajCentrales");
            MajLogiciel = IsAutorized("FrmMajLogiciel");

            PlagesHoraires = IsAutorized("FrmPlagesHoraires");
            JoursFeries = IsAutorized("FrmJoursFeries");
            ListesJoursSpeciaux = IsAutorized("FrmListesJoursSpeciaux");
            Groupes = IsAutorized("FrmGroupes");

            Identifiants = IsAutorized("FrmIdentifiants");
            VoirListeUtilisateurs = IsAutorized("FrmUtilisateurs");
            // Unlike the other flags, which accept any positive value, this one needs value 1; a
            // read-only value of 2 leaves it false.
            CreationUtilisateurs = IsTotalControl("FrmCreationUtilisateurs");

            Listing = IsAutorized("FrmListing");
            RazAPB = IsAutorized("FrmRemiseEnCycle");
            VoirEvenements = IsAutorized("FrmEvenements");
            Historique = IsAutorized("FrmHistorique");

            EditerSynoptique = IsAutorized("FrmEditionSynoptique");
            OuvrirSynoptique = IsAutorized("FrmSynoptique");

            Profils = IsAutorized("FrmProfilsGestionnaires");
            Gestionnaires = IsAutorized("FrmGestionnaires");
        }

        /// <summary>
        /// The match is a substring search on the resource text. If that text contains
        /// "FrmGroupesX", then "FrmGroupes" is also found and excluded. An empty resource excludes
        /// nothing.
        /// </summary>
        public static bool IsAffichable(string droit)
        {
            if(Visor.Properties.Resources.DroitsASupprimer == "")
                return true;
                 
            return Visor.Properties.Resources.DroitsASupprimer.IndexOf(droit) == -1;
        }

        /// <summary>
        /// Linear search by exact type string; returns null when no loaded row has that type.
        /// </summary>
        public static Droit Get(string type)
        {
            foreach(Droit Item in Liste)
            {
                if(Item.Type == type)
                    return Item;
            }
            return null;
        }

        /// <summary>
        /// An unknown or filtered type counts as denied, not as an error.
        /// </summary>
        public static bool IsAutorized(string type)
        {
            Droit D = Get(type);
            if(D != null)
            {
                return D.IsAutorized();
            }
            return false;
        }

        public static bool IsTotalControl(string type)
        {
            Droit D = Get(type);
            if(D != null)
            {
                return D.IsTotalControl();
            }
            return false;
        }

        public static bool IsReadOnly(string type)
        {
            Droit D = Get(type);
            if(D != null)
            {
                return D.IsReadOnly();
            }
            return false;
        }

        /// <summary>
        /// Returns the raw stored value, or 0 when the type is absent, which callers cannot tell
        /// apart from a stored 0.
        /// </summary>
        public static int GetDroit(string type)
        {
            Droit D = Get(type);
            if(D != null)
            {
                return D.Valeur;
            }
            return 0;
        }
    }

    /// <summary>
    /// One permission row. Valeur is read through the three predicates below, which overlap: 1 is
    /// authorized and total control, 2 is authorized and read-only, and 3 is authorized but
    /// neither.
    /// </summary>
    class Droit
    {
        public string Type;
        public int Valeur;

        public Droit(string type, int valeur)
        {
            Type = type;
            Valeur = valeur;
        }

        public override string ToString()
        {
            // The display text is the translated label of the type, so lists of Droit objects show
            // that label.
            return Langues.GetTraductionDroit(Type);
        }

        public bool IsAutorized()
        {
            // Any positive value grants access, so values other than 1 and 2 still authorize.
            return(Valeur > 0);
        }

        public bool IsTotalControl()
        {
            return(Valeur == 1);
        }

        public bool IsReadOnly()
        {
            return(Valeur == 2);
        }
    }
}
