/*
 * Moves data between the controllers ("centrales") and the database, on the server and on client
 * workstations. On the server, ChargementCentrales loads every controller and its counters, starts
 * its polling and starts ThreadOperationBase. That thread drains the shared lstOperations queue of
 * events, counters and SQL strings into the database and also runs the orders that clients post.
 * On a client, ChargementPosteClient starts ThreadPosteClient, which polls for events and server
 * orders newer than the last ids seen and updates the screens. ArretCommunication sets the static
 * Arret flag that ends both loops.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Visor
{
    class srvCommunication
    {
        public static List<Centrale> lstCentrales = new List<Centrale>();
        /// <summary>
        /// Holds mixed items: Evenement, Compteur, or a string that is either "NiveauSecurite" or a
        /// SQL statement run as is. ThreadPosteClient also uses it to stage events before passing
        /// them to Evenements.
        /// </summary>
        public static List<object> lstOperations = new List<object>();

        /// <summary>
        /// Static and never reset to false in this class, so after ArretCommunication any thread
        /// started later exits its loop at once.
        /// </summary>
        private static bool Arret = false;
        /// <summary>
        /// PtrEvenement, PtrOrdreClient and PtrOrdreServeur hold the highest row id already
        /// handled; each polling query reads only rows with a greater id.
        /// </summary>
        private int PtrEvenement;
        private int PtrOrdreClient;
        private int PtrOrdreServeur;

        private string ErreurNombreBits = Langues.GetTraduction("strErreurNombreBits");
        private string ErreurParité1 = Langues.GetTraduction("strErreurParite") + " 1";
        private string ErreurParité2 = Langues.GetTraduction("strErreurParite") + " 2";
        private string ErreurCanal = Langues.GetTraduction("strErreurCanal");
        private string NiveauSecurite = Langues.GetTraduction("strNiveauSecurite");
        /// <summary>
        /// Initial and maximum count of 1 make it a mutex; AjouteCommande and ThreadOperationBase
        /// take it around queue adds and removals.
        /// </summary>
        static public Semaphore semOpBase = new Semaphore(1, 1);

        public srvCommunication(){}

        public void ChargementCentrales()
        {
            // On charge les centrales du VISOR
            
            mdlDatabase db = new mdlDatabase();

            db.Requete("SELECT * FROM Centrales");
            while (db.Read())
            {
                Centrale c = new Centrale(db.GetInt("IdCentrale"), db.GetString("Libelle"), db.GetString("AdresseIP"), db.GetInt("PortIP"), db.GetString("DNS"), db.GetBool("HorsConnexion"), db.GetString("MotDePasse"), db.GetString("Entete"), db.GetInt("ProchainEvt"), db.GetInt("CompteurEvt"));
                lstCentrales.Add(c);
            }
            // Counters are loaded in a second pass because the same connection is reused for each
            // query. Polling starts for each controller once its counters are in place.
            foreach (Centrale c in lstCentrales)
            {
                db.Requete("SELECT * FROM Compteurs WHERE IdCentrale = " + c.Index + " ORDER BY IdCompteur");
                while (db.Read())
                {
                    c.Compteurs.Add(new Compteur(db.GetInt("IdCompteur"), db.GetInt("Valeur"), db.GetInt("IdCompteurCentrale")));
                }
                c.LancerPolling();
            }

            // On SQL Server both order tables are emptied at startup so orders left from a
            // previous run are not replayed. The client-order pointer then starts from the MAX the
            // query reports. With other database types it stays 0, and TraitementOrdresClients
            // does nothing.
            if (CurrentInstallation.DataBaseType == DataBaseTypes.SQLServer)
            {
                db.RequeteBase("DELETE FROM OrdresServeur");
                db.RequeteBase("DELETE FROM OrdresClients");
                db.Requete("SELECT MAX(IdOrdre) AS PtrOrdre FROM OrdresClients");
                if (db.Read())
                {
                    PtrOrdreClient = db.GetInt("PtrOrdre");
                }
                else
                {
                    PtrOrdreClient = 0;
                }
            }

            db.Close();

            // The database thread is started only after every controller is polling.
            Thread OpBase = new Thread(new ThreadStart(ThreadOperationBase));
            OpBase.Start();
        }

        public void ChargementPosteClient()
        {
            // On charge le numéro du dernier évènement
            mdlDatabase db = new mdlDatabase();
            // Pointers start at the current maximum ids, so a client shows only events and orders
            // created after it starts.
            db.Requete("SELECT MAX(IdEvenement) AS PtrEvenement FROM Evenements");
            if (db.Read())
            {
                PtrEvenement = db.GetInt("PtrEvenement");
            }
            else
            {
                PtrEvenement = 0;
            }

            db.Requete("SELECT MAX(IdOrdre) AS PtrOrdre FROM OrdresServeur");
            if (db.Read())
            {
                PtrOrdreServeur = db.GetInt("PtrOrdre");
            }
            else
            {
                PtrOrdreServeur = 0;
            }
            db.Close();

            Thread PostClient = new Thread(new ThreadStart(ThreadPosteClient));
            PostClient.Start();
        }

        public void ArretCommunication()
        {
            // Controller polling runs only on a local installation, so only there is it stopped
            // before the loops are ended.
            if (!CurrentInstallation.IsDistante) foreach (Centrale c in lstCentrales) c.ArreterPolling();
            Arret = true;
        }

        // ******************************************
        // Thread Poste Client
        // ******************************************
        private void ThreadPosteClient()
        {
            while (!Arret)
            {
                mdlDatabase db = new mdlDatabase();
                // The inner join on Centrales keeps only events whose controller row exists; the
                // group and reader joins are outer joins, so events without a group or reader
                // still appear with empty labels.
                db.Requete("SELECT Evenements.*, Lecteurs.Libelle AS LibelleLecteur,Lecteurs.Etat AS EtatLecteur,Centrales.Libelle AS LibelleCentrale,Groupes.Libelle AS LibelleGroupe" +
                            " FROM (Groupes RIGHT JOIN (Centrales INNER JOIN Evenements ON Centrales.[IdCentrale] = Evenements.[IdCentrale]) ON Groupes.[IdGroupe] = Evenements.[IdGroupe])" +
                            " LEFT JOIN Lecteurs ON Evenements.IdLecteur = Lecteurs.IdLecteur" +
                            " WHERE IdEvenement > " + PtrEvenement + " ORDER BY Evenements.IdEvenement");
                while (db.Read())
                {
                    if (Arret) break;
                    Evenement evt = new Evenement(db.GetDate("DateEvenement"), db.GetInt("Nature"), db.GetInt("IdLecteur"), db.GetLong("Identifiant"), db.GetString("Nom"), db.GetString("Prenom"), db.GetString("LibelleGroupe"), db.GetString("LibelleCentrale"), db.GetString("LibelleLecteur"), db.GetInt("IdUtilisateur"));
                    if(evt.IdLecteur>0) evt.EtatLecteur = (Lecteur.Etat)db.GetInt("EtatLecteur");
                    lstOperations.Add(evt);
                    // The pointer moves one row at a time, so a break on Arret leaves later rows
                    // for no one, while rows already read are not read again.
                    PtrEvenement = db.GetInt("IdEvenement");
                }
                // Staged events are passed to Evenements in arrival order, oldest first.
                while (lstOperations.Count > 0)
                {
                    if (Arret) break;
                    Evenement evt = (Evenement)lstOperations[0];
                    lstOperations.RemoveAt(0);
                    Evenements.Add(evt);
                }

                db.Requete("SELECT * FROM OrdresServeur WHERE IdOrdre > " + PtrOrdreServeur);
                while (db.Read())
                {
                    // Order 0 updates a counter on the synoptic view, 1 an automation and 2 the
                    // security level. Other codes are ignored, but their id still advances the
                    // pointer.
                    switch (db.GetInt("Ordre"))
                    {
                        case 0: FrmSynoptique.MajElement(db.GetInt("IdElement"), "Compteur", db.GetInt("Valeur")); break;
                        case 1: FrmSynoptique.MajElement(db.GetInt("IdElement"), "Automatisme", db.GetInt("Valeur")); break;
                        case 2:
                            CurrentInstallation.NiveauSecurite = db.GetInt("Valeur");
                            MDIMain.MajNiveauSecurite();
                            break;
                    }
                    PtrOrdreServeur = db.GetInt("IdOrdre");
                }
                db.Close();

                Thread.Sleep(250);
            }
        }

        // ******************************************
        // Thread Opération Base
        // ******************************************
        private void ThreadOperationBase()
        {
            while (!Arret)
            {
                // Client orders run first in each pass; those that queue a counter or
                // "NiveauSecurite" are then handled in the same pass.
                TraitementOrdresClients();

                if (lstOperations.Count > 0)
                {
                    mdlDatabase db = new mdlDatabase();
                    while (lstOperations.Count > 0)
                    {
                        try
                        {
                            // The semaphore is held only while an item is removed, so producers
                            // are not blocked while the database work for it runs.
                            semOpBase.WaitOne();
                            Object OpBase = lstOperations[0];
                            lstOperations.RemoveAt(0);
                            semOpBase.Release();

                            if (OpBase.GetType() == typeof(Evenement))
                            {
                                Evenement evt = (Evenement)OpBase;
                                Lecteur lecteur = null;
                                // A known user gets its display name and the IdBase column as its
                                // id; an unknown user id becomes 0.
                                if (evt.IdUtilisateur > 0)
                                {
                                    db.Requete("SELECT Nom,Prenom,IdBase,RazAPB FROM Utilisateurs WHERE IdUtilisateur = " + evt.IdUtilisateur);
                                    if (db.Read())
                                    {
                                        evt.Nom = Utilisateur.GetNom(evt.IdUtilisateur, db.GetString("Nom"), db.GetString("Prenom"));
                                        evt.Prenom = db.GetString("Prenom");
                                        evt.IdUtilisateur = db.GetInt("IdBase");

                                        // For nature 10 with RazAPB set, every user's FlagRazAPB
                                        // toggles between 1 and 2 (3 - 1 = 2, 3 - 2 = 1) and all
                                        // presences reset to 0, after which the controllers are
                                        // flagged for update.
                                        if (db.GetBool("RazAPB") && evt.Nature == 10)
                                        {
                                            db.Requete("UPDATE Utilisateurs SET FlagRazAPB = 3 - FlagRazAPB, Presence = 0");
                                            MajCentrales();
                                        }
                                    }
                                    else
                                    {
                                        evt.IdUtilisateur = 0;
                                    }
                                }

                                // Les autres évènements sont destinés aux automatismes et aux controles systemes
                                if (evt.Nature >= (int)Evenement.Natures.enteteACK)
                                {
                                    if (evt.Nature == (int)Evenement.Natures.enteteACK || evt.Nature == (int)Evenement.Natures.entete)
                                    {
                                        // Récupération de l'index de l'automatisme
                                        db.Requete("SELECT Libelle,IdAutomatisme,Action1,Action2,ActionContraire1,ActionContraire2 FROM Automatismes WHERE IdAutomatismeCentrale = " + evt.Identifiant + " AND IdCentrale = " + evt.IdCentrale);
                                        if (db.Read())
                                        {
                                            int IdAutomatisme = db.GetInt("IdAutomatisme");
                                            evt.Nom = db.GetString("Libelle");
                                            // Nature 70 means the automation turned on (state 1)
                                            // and selects Action1/Action2; any other nature
                                            // selects the opposite actions and state 0.
                                            int etat = (evt.Nature == 70 ? 1 : 0);

                                            //Traitement du controle des règles
                                            bool MajCentrale = false;
                                            // Each statement built from the actions is run; if any
                                            // exists, all controllers are flagged for update once
                                            // after the state is saved.
                                            foreach (string cmdBase in TraitementActionsAutomatismes(db.GetString(etat == 1 ? "Action1" : "ActionContraire1"), db.GetString(etat == 1 ? "Action2" : "ActionContraire2")))
                                            {
                                                MajCentrale = true;
                                                db.RequeteBase(cmdBase);
                                            }

                                            db.RequeteBase("UPDATE Automatismes SET Etat = " + etat + " WHERE IdAutomatisme = " + IdAutomatisme);
                                            FrmSynoptique.MajElement(IdAutomatisme, "Automatisme", etat);

                                            // Code 1 is the same order code ThreadPosteClient
                                            // treats as an automation update.
                                            db.CommandeClients(1, IdAutomatisme, etat);

                                            if (MajCentrale) MajCentrales();
                                        }
                                    }

                                    if (evt.Nature == 76)
                                    {
                                        db.UpdateNiveauSecurite((int)evt.Identifiant);
                                        // The level is shown one-based: Identifiant 2 is labelled
                                        // with level 3.
                                        evt.Nom = NiveauSecurite + " " + (evt.Identifiant + 1);
                                        MajCentrales();
                                    }

                                    if(evt.Nature >= 77 && evt.Nature <= 78) // Découverte Charge Module Porte Universel
                                    {
                                        // Identifiant packs two values: the low byte is the module
                                        // position and the rest a version. For 773, the position
                                        // is 773 % 256 = 5 and the value given to
                                        // Outils.GetVersion is 773 / 256 = 3; the version is
                                        // appended for nature 77 only.
                                        db.Requete("SELECT Libelle FROM ModulesPortes WHERE PositionCentrale = " + evt.Identifiant%256 + " AND IdCentrale = " + evt.IdCentrale);
                                        if(db.Read())
                                        {
                                            evt.Nom = db.GetString("Libelle");
                                            if(evt.Nature == 77)
                                                evt.Nom += " "+ (Outils.GetVersion((int)evt.Identifiant/256));
                                        }
                                    }

                                    evt.Identifiant = 0;
                                }
                                else
                                {
                                    // Récupération Lecteur concerné
                                    lecteur = Lecteurs.Get(evt.IdCentrale, evt.IdLecteur);
                                    // An unknown reader is stored as 0; a known one is replaced by
                                    // its database index and label.
                                    if (lecteur == null)
                                        evt.IdLecteur = 0;
                                    else
                                    {
                                        evt.IdLecteur = lecteur.Index;
                                        evt.LibelleLecteur = lecteur.Libelle;
                                    }
                                }

                                // For nature 53, Identifiant 1 to 4 picks the label: 1 bit count,
                                // 2 parity 1, 3 parity 2, 4 channel. For example, 3 gives the
                                // parity 2 error. Other values keep the current name, and
                                // Identifiant is cleared either way.
                                if (evt.Nature == 53)
                                {
                                    long erreur = evt.Identifiant;
                                    if (erreur <= 4 && erreur >= 1)
                                    {
                                        switch ((int)erreur - 1)
                                        {
                                            case 0: evt.Nom = ErreurNombreBits; break;
                                            case 1: evt.Nom = ErreurParité1; break;
                                            case 2: evt.Nom = ErreurParité2; break;
                                            case 3: evt.Nom = ErreurCanal; break;
                                        }
                                    }
                                    evt.Identifiant = 0;
                                }
                                // The row is inserted only after all the rewriting above, so it
                                // stores the resolved names and ids; names go through EchapperSql.
                                db.RequeteBase("INSERT INTO Evenements (DateEvenement,HeureEvenement,Nature,Identifiant,IdLecteur,IdCentrale,Nom,Prenom,IdUtilisateur,IdGroupe) VALUES (" +
                                    Outils.GetDateTime(evt.Date) + "," + Outils.GetTime(evt.Date) + "," + evt.Nature + "," + evt.Identifiant + "," + evt.IdLecteur + "," + evt.IdCentrale + ",'" + EchapperSql(evt.Nom) + "','" + EchapperSql(evt.Prenom) + "'," + evt.IdUtilisateur + "," + evt.IdGroupe + ")");


                                // The reader's state is saved only for natures from
                                // FinRegleTempoPassage1 to FinParcours3, and only when the reader
                                // was resolved.
                                if (evt.Nature >= (int)Evenement.Natures.FinRegleTempoPassage1 && evt.Nature <= (int)Evenement.Natures.FinParcours3 && evt.IdLecteur != 0)
                                {
                                    evt.EtatLecteur = Lecteur.GetEtatLecteur(evt.Nature);
                                    db.RequeteBase("UPDATE Lecteurs SET Etat = " + (int)evt.EtatLecteur + " WHERE IdLecteur = " + evt.IdLecteur);
                                }

                                // lecteur is set only in the reader-event branch, so presence is
                                // updated only for a resolved reader whose ModeAPB is known.
                                if (evt.Nature == (int)Evenement.Natures.PresentationATS && evt.IdUtilisateur > 0)
                                {
                                    db.RequeteBase("INSERT INTO Mouvements (DateMouvement, IdUtilisateur, IdLecteur) VALUES (" + Outils.GetDateTime(evt.Date) + "," + evt.IdUtilisateur + "," + evt.IdLecteur + ")");
                                    if (lecteur != null && lecteur.ModeAPB != Utilisateur.Presences.Inconnue)
                                    {
                                        db.RequeteBase("UPDATE Utilisateurs SET Presence = " + (int)lecteur.ModeAPB + " WHERE IdUtilisateur = " + evt.IdUtilisateur);
                                    }
                                }

                                Evenements.Add(evt);
                            }

                            if (OpBase.GetType() == typeof(Compteur))
                            {
                                Compteur compteur = (Compteur)OpBase;
                                // A counter queued from a client order (created with value 0) goes
                                // through UpdateCompteur by reference, which may replace its
                                // value. A counter from a controller is written directly and sent
                                // to clients with code 0.
                                if (compteur.OrdreClient)
                                {
                                    db.UpdateCompteur(ref compteur);
                                }
                                else
                                {
                                    db.RequeteBase("UPDATE Compteurs SET Valeur = " + compteur.Valeur + " WHERE IdCompteur = " + compteur.Index);
                                    db.CommandeClients(0, compteur.Index, compteur.Valeur);
                                }

                                FrmSynoptique.MajElement(compteur.Index, "Compteur", compteur.Valeur);
                            }

                            if (OpBase.GetType() == typeof(string))
                            {
                                // "NiveauSecurite" reloads the level from Preferences and sends it
                                // to clients with code 2; any other string is run as a SQL
                                // statement.
                                if (OpBase.ToString() == "NiveauSecurite")
                                {
                                    db.Requete("SELECT NiveauSecurite FROM Preferences");
                                    if (db.Read())
                                    {
                                        CurrentInstallation.NiveauSecurite = db.GetInt("NiveauSecurite");
                                        MDIMain.MajNiveauSecurite();
                                        db.CommandeClients(2, 0, CurrentInstallation.NiveauSecurite);
                                    }
                                }
                                else
                                {
                                    db.RequeteBase(OpBase.ToString());
                                }
                            }
                        }
                        catch (Exception e) { Console.WriteLine(e.ToString()); }
                    }
                    db.Close();
                }

                // Dernière recalcul valeur dongle
                GestionDongle();

                Thread.Sleep(100);
            }
        }

        private static string EchapperSql(string valeur)
        {
            // Doubles single quotes for use inside a quoted SQL literal, so O'Neil becomes
            // O''Neil; null becomes an empty string.
            return valeur == null ? "" : valeur.Replace("'", "''");
        }

        private void GestionDongle()
        {
            // Dernière recalcul valeur dongle
            try
            {
                // Takes the highest ValDongle, with a floor of 2: controllers reporting 1 and 4
                // give 4, and no controllers gives 2. Exceptions are ignored and leave the limit
                // unchanged.
                int dongle = 2;
                foreach (Centrale c in lstCentrales)
                {
                    if (c.ValDongle > dongle)
                        dongle = c.ValDongle;
                }
                if (CurrentInstallation.MaxLecteurs != dongle) CurrentInstallation.MaxLecteurs = dongle;
            }
            catch { }
        }


        private void TraitementOrdresClients()
        {
            mdlDatabase db;

            //Gestion des ordres provenant des postes clients
            if (CurrentInstallation.DataBaseType == DataBaseTypes.SQLServer)
            {
                db = new mdlDatabase();
                db.Requete("SELECT * FROM OrdresClients WHERE IdOrdre > " + PtrOrdreClient);
                while (db.Read())
                {
                    if (Arret) break;
                    switch (db.GetInt("Ordre"))
                    {
                        // Order 0 opens every reader when IdElement is -1; otherwise it looks the
                        // reader up by database index and sends the command to its controller at
                        // its position.
                        case 0:
                            if (db.GetInt("IdElement") == -1)
                            {
                                CommandeLecteurs("-1");
                            }
                            else
                            {
                                Lecteur lecteur = Lecteurs.Get(db.GetInt("IdElement"));
                                if (lecteur != null) CommandeLecteur(lecteur.IdCentrale, lecteur.Position);
                            }
                            break;
                        case 1:
                            // The counter is queued with value 0 and OrdreClient set, so
                            // ThreadOperationBase sends it through UpdateCompteur.
                            Compteur compteur = new Compteur(db.GetInt("IdElement"), 0, 0);
                            compteur.OrdreClient = true;
                            AjouteCommande(compteur);
                            break;
                        case 2:
                            MajCentrales();
                            break;
                        case 3:
                            AjouteCommande("NiveauSecurite");
                            break;
                    }
                    // The pointer advances for every row read, including unknown order codes.
                    PtrOrdreClient = db.GetInt("IdOrdre");
                }
                db.Close();
            }
        }


        private List<string> TraitementActionsAutomatismes(string action1, string action2)
        {
            List<string> lstCmdBase = new List<string>();

            // The first two characters give the action type. For "07" the group id is
            // Outils.GetInt16 of characters 4 to 7 and Interdit takes character 9, so such actions
            // need at least 10 characters or Substring throws. Any non-empty action needs at least
            // 2.
            if (action1 != "" && action1.Substring(0, 2) == "07") // Traitement du paramétrage des régles
                lstCmdBase.Add("UPDATE Groupes SET Interdit = " + action1.Substring(9, 1) + " WHERE IdGroupe = " + Outils.GetInt16(action1.Substring(4, 4)));
            if (action2 != "" && action2.Substring(0, 2) == "07")
                lstCmdBase.Add("UPDATE Groupes SET Interdit = " + action2.Substring(9, 1) + " WHERE IdGroupe = " + Outils.GetInt16(action2.Substring(4, 4)));


            // For "0A", characters 8 to 11 select the group; "0000" resets presence and toggles
            // FlagRazAPB for every user, and any other value limits the update to users whose
            // Groupe1 matches.
            if (action1 != "" && action1.Substring(0, 2) == "0A") // Traitement du RAZ APB
                lstCmdBase.Add("UPDATE Utilisateurs SET FlagRazAPB = 3 - FlagRazAPB, Presence = 0" + (action1.Substring(8, 4) == "0000" ? "" : " WHERE Groupe1 = " + Outils.GetInt16(action1.Substring(8, 4))));
            if (action2 != "" && action2.Substring(0, 2) == "0A")
                lstCmdBase.Add("UPDATE Utilisateurs SET FlagRazAPB = 3 - FlagRazAPB, Presence = 0" + (action2.Substring(8, 4) == "0000" ? "" : " WHERE Groupe1 = " + Outils.GetInt16(action2.Substring(8, 4))));

            return lstCmdBase;
        }

        public static void AjouteCommande(Object objRequete)
        {
            try
            {
                semOpBase.WaitOne();
                lstOperations.Add(objRequete);
                semOpBase.Release();
            }
            catch (Exception e) { Console.WriteLine(e.ToString()); }
        }

        /// <summary>
        /// The controller starts with an empty header and event pointers of 0. The status window is
        /// refreshed before polling starts.
        /// </summary>
        public static void AjoutCentrale(int index, string libelle, string adresseIP, int portIP, string dns, bool horsConnexion, string motDePasse)
        {
            // On ajoute la centrale à la liste
            Centrale c = new Centrale(index, libelle, adresseIP, portIP, dns, horsConnexion, motDePasse, "", 0, 0);
            lstCentrales.Add(c);
            // Mise à jour de la fenêtre EtatEquipements
            FrmEtatEquipements.MajEtatEquipements();
            // On lance le thread de tritement de la communication avec cette centrale
            c.LancerPolling();
        }

        public static void MajCentrales()
        {
            // A remote installation posts server order 2, the code TraitementOrdresClients answers
            // by calling MajCentrales on the server; locally every controller is flagged for
            // update.
            if (CurrentInstallation.IsDistante)
            {
                mdlDatabase db = new mdlDatabase();
                db.CommandeServeur(2, 0);
                db.Close();
            }
            else
            {
                try
                {
                    foreach (Centrale c in lstCentrales)
                    { c.BesoinMAJ = true; }
                }
                catch (Exception e) { Console.WriteLine(e.Message); }
            }
        }

        public static void MajHeureCentrales()
        {
            foreach (Centrale c in lstCentrales)
            {
                c.MajHeure = true;
            }
        }

        public static void MajCentrale(int index, string libelle, string adresseIP, int portIP, string dns, bool horsConnexion, string motDePasse)
        {
            foreach (Centrale c in lstCentrales)
            {
                if (c.Index == index)
                {
                    // Reconnection is requested only when the address, port or DNS name changed.
                    // An update is always flagged, and only the first controller with the index is
                    // changed.
                    if (c.AdresseIP != adresseIP || c.PortIP != portIP || c.DNS != dns)
                    {
                        c.BesoinReconnexion = true;
                    }
                    c.Libelle = libelle;
                    c.AdresseIP = adresseIP;
                    c.PortIP = portIP;
                    c.DNS = dns;
                    c.HorsConnexion = horsConnexion;
                    c.MotDePasse = motDePasse;
                    FrmEtatEquipements.MajEtatEquipement(c);
                    c.BesoinMAJ = true;
                    break;
                }
            }
        }

        public void DemandeSuppressionCentrale(int idCentrale)
        {
            // Only the first controller with that index is told to shut down, removed and dropped
            // from the status window.
            for (int i = 0; i < lstCentrales.Count; i++)
            {
                if (lstCentrales[i].Index == idCentrale)
                {
                    lstCentrales[i].Suppression();
                    lstCentrales.RemoveAt(i);
                    FrmEtatEquipements.MajEtatEquipements();
                    break;
                }
            }
        }

        /// <summary>
        /// index selects the controller and idLecteur is the reader position on it, as
        /// TraitementOrdresClients passes them.
        /// </summary>
        public static void CommandeLecteur(int index, int idLecteur)
        {
            foreach (Centrale c in lstCentrales)
            {
                if (c.Index == index)
                {
                    c.AjouteCommande(new Commande(Commande.Type.OuvertureGTC, idLecteur));
                    break;
                }
            }
        }

        public static void CommandeLecteurs(string listeLecteurs)
        {
            // On associe à chaque Lecteur sa centrale
            if (listeLecteurs == "-1")
            {
                // Tous les lecteurs
                if (CurrentInstallation.IsDistante)
                {
                    mdlDatabase db = new mdlDatabase();
                    db.CommandeServeur(0, -1);
                    db.Close();
                }
                else
                {
                    foreach (Centrale c in lstCentrales)
                    {
                        c.AjouteCommande(new Commande(Commande.Type.OuvertureGTC, 0));
                    }
                }
            }
            else
            {
                if (CurrentInstallation.IsDistante)
                {
                    mdlDatabase db = new mdlDatabase();
                    // Entries that fail to parse or that throw are skipped without any report.
                    foreach (string idLecteur in listeLecteurs.Split(','))
                    {
                        try { db.CommandeServeur(0, int.Parse(idLecteur)); }
                        catch { }
                    }
                    db.Close();
                }
                else
                {
                    foreach (string idLecteur in listeLecteurs.Split(','))
                    {
                        try
                        {
                            Lecteur lecteur = Lecteurs.Get(int.Parse(idLecteur));
                            if (lecteur != null) CommandeLecteur(lecteur.IdCentrale, lecteur.Position);
                        }
                        catch { }
                    }
                }
            }
        }

        public static bool ConfigurationAuto(int idCentrale, int idLecteur, int typeLecteur)
        {
            foreach (Centrale c in lstCentrales)
            {
                if (c.Index == idCentrale)
                {
                    // Returns true only when the controller exists and its status is Nominale;
                    // otherwise nothing is queued.
                    if (c.Statut == Centrale.Statuts.Nominale)
                    {
                        c.AjouteCommande(new Commande(Commande.Type.ConfigAuto, idLecteur, typeLecteur));
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        public static bool GestionCompteur(int idCentrale, Compteur compteur, bool add, bool update, bool delete)
        {
            foreach (Centrale c in lstCentrales)
            {
                if (c.Index == idCentrale)
                {
                    // The flags are independent, so several commands can be queued in add, update,
                    // delete order. The result is true whenever the controller exists, even with
                    // no flag set.
                    if (add) c.AjouteCommande(new Commande(Commande.Type.AjoutCompteur, compteur));
                    if (update) c.AjouteCommande(new Commande(Commande.Type.ModificationCompteur, compteur));
                    if (delete) c.AjouteCommande(new Commande(Commande.Type.SuppressionCompteur, compteur));
                    return true;
                }
            }
            return false;
        }

        public static bool MajFirmwareCentrales(List<int> liste, string fichier, int mode)
        {
            // Opens the firmware file as a database. The method returns false only when it does
            // not open; an empty line table still returns true.
            mdlDatabase dbFirmware = new mdlDatabase(fichier, "HEX_FILE_PASSWORD");
            if (!dbFirmware.Open) return false;

            List<string> lstFirmware = new List<string>();
            dbFirmware.Requete("SELECT * FROM FichierHex");
            while (dbFirmware.Read())
            {
                lstFirmware.Add(dbFirmware.GetString("Ligne"));
            }
            // The PIC index defaults to 1 when the Version table has no row.
            int idPIC = 1;
            dbFirmware.Requete("SELECT IndexPIC FROM Version");
            if (dbFirmware.Read())
                idPIC = dbFirmware.GetInt("IndexPIC");
            dbFirmware.Close();

            foreach (Centrale c in lstCentrales) // La liste des centrale de destination
            {
                if (liste.IndexOf(c.Index) != -1)
                {
                    c.IndexPIC = idPIC;
                    // Each selected controller gets its own copy of the line list. Mode 0 means a
                    // normal update, and any other value forces it.
                    c.Firmware = new List<string>(lstFirmware);
                    c.MajFirmware = mode == 0 ? Centrale.TypeMaj.Normale : Centrale.TypeMaj.Forcee;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when the file gives no lines, whether it failed to open or is empty. If
        /// several Modules entries share a controller, the last one sets its module list.
        /// </summary>
        public static bool MajFirmwareModules(List<Modules> liste, string fichier, int mode)
        {
            List<string> lstFirmware = ChargementFichierHex(fichier);
            if (lstFirmware.Count == 0) return false;

            foreach (Centrale c in lstCentrales)
            {
                foreach (Modules m in liste)
                {
                    if (m.IndexCentrale == c.Index)
                    {
                        c.Firmware = new List<string>(lstFirmware);
                        c.ListeModules = new List<int>(m.ListeModules);
                        c.MajFirmware = mode == 0 ? Centrale.TypeMaj.Normale : Centrale.TypeMaj.Forcee;
                    }
                }
            }
            return true;
        }

        private static List<string> ChargementFichierHex(string chemin)
        {
            List<string> lstFirmware = new List<string>();
            mdlDatabase dbFirmware = new mdlDatabase(chemin, "HEX_FILE_PASSWORD");
            // Returns an empty list when the file cannot be opened, which MajFirmwareModules
            // treats as failure.
            if (!dbFirmware.Open) return lstFirmware;
            dbFirmware.Requete("SELECT * FROM FichierHex");
            while (dbFirmware.Read())
            {
                lstFirmware.Add(dbFirmware.GetString("Ligne"));
            }
            dbFirmware.Close();
            return lstFirmware;
        }

    }
}
