/*
 * Drives a controller's automation rules end to end against the simulated controller. A rule is
 * entered through FrmCondition, FrmAction and FrmAutomatisme, then checked in the database and in
 * the controller's flash. A toggle reported by the controller is checked to update the rule state,
 * the group and the event log. The constructor builds a new Access installation with one
 * controller, one reader, group 2 and a tree node that saved rules go under. Demarrer connects the
 * controller, and Dispose stops communication and clears the static lists before killing the
 * simulated process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Automatismes d'une centrale : saisie depuis l'arbre du site (FrmAutomatisme, FrmCondition, FrmAction),
    /// codage et envoi à la centrale simulée, bascule signalée par la centrale.
    /// </summary>
    public class AutomatismesTests : IDisposable
    {
        readonly CentraleSimulee simulee = new CentraleSimulee();
        readonly srvCommunication serveur = new srvCommunication();
        /// <summary>
        /// Database id of the controller inserted by the constructor; the reader, the conditions,
        /// the actions and the rules written by these tests all point at it.
        /// </summary>
        readonly int idCentrale;
        readonly TreeNode noeudAutomatismes;

        public AutomatismesTests()
        {
            // A new copy of the installation template is opened for each test, so rows inserted
            // here never meet those of another test.
            Dossier.InstallationAccess();
            // Lifts the stop left by the previous test's Arret, since communication otherwise
            // starts only once per process.
            CentraleSimulee.LeveArret();
            TypeEvenements.Chargement();

            var db = new mdlDatabase();
            db.RequeteBase("INSERT INTO Centrales (Libelle,AdresseIP,PortIP) VALUES (?,?,?)", "Simulée", "127.0.0.1", simulee.Port);
            idCentrale = db.GetIndex("Centrales", "IdCentrale");
            db.RequeteBase("INSERT INTO Lecteurs (Libelle,IdCentrale,PositionCentrale,LecteurMemeComportement) VALUES (?,?,?,?)", "Quai", idCentrale, 1, 1);
            db.RequeteBase("INSERT INTO Groupes (IdGroupe,Libelle) VALUES (?,?)", 2, "Personnel");
            db.Close();
            // The static reader list is emptied and reloaded, so it holds this installation's
            // single reader rather than what an earlier test left.
            Lecteurs.Liste.Clear();
            Lecteurs.Chargement();

            // Noeud "Automatismes" de la centrale dans l'arbre du site, comme MDIMain le construit
            var noeudCentrale = new TreeNode("Simulée") { Tag = idCentrale };
            noeudAutomatismes = new TreeNode("Automatismes") { Name = "Automatismes" };
            noeudCentrale.Nodes.Add(noeudAutomatismes);
        }

        /// <summary>
        /// Loads the controllers from the database and waits up to ten seconds for the first one to
        /// be Nominale with no pending update; the failure message carries the status reached.
        /// lstCentrales[0] is this test's controller only because Arret cleared the list after the
        /// previous test.
        /// </summary>
        Centrale Demarrer()
        {
            serveur.ChargementCentrales();
            Centrale centrale = srvCommunication.lstCentrales[0];
            Assert.True(CentraleSimulee.Configuree(centrale), "statut " + centrale.Statut);
            return centrale;
        }

        /// <summary>
        /// Communication is stopped and the static lists are cleared before the simulated process
        /// is killed.
        /// </summary>
        public void Dispose()
        {
            CentraleSimulee.Arret(serveur);
            simulee.Dispose();
        }

        /// <summary>
        /// Selects the item whose Index equals the given value, not the item at that position; with
        /// no match the selection is left as it was. For example, Choisir(cboEvenement, 10) picks
        /// the event of nature 10 wherever it sits in the list.
        /// </summary>
        static void Choisir(ComboBox combo, int index)
        {
            foreach (ListBoxItem item in combo.Items)
                if (item.Index == index)
                    combo.SelectedItem = item;
        }

        /// <summary>
        /// Writes a rule directly with IdAutomatismeCentrale 1, active, state 0, one fixed
        /// condition and operator 255 after it, and returns its new id. The caller gives the action
        /// codes, and an empty string leaves the second slot empty.
        /// </summary>
        int InsereAutomatisme(string action1, string action2, string actionContraire1, string actionContraire2 = "")
        {
            var db = new mdlDatabase();
            // The condition code is the same one the first test obtains from FrmCondition for
            // event nature 10 (0A in hex) on the first reader.
            db.RequeteBase("INSERT INTO Automatismes (Libelle,IdAutomatismeCentrale,Actif,Condition1,Condition2,Condition3,Condition4,Operateur1,Operateur2,Operateur3,Action1,Action2,ActionContraire1,ActionContraire2,IdCentrale,Etat) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                           "Blocage", 1, 1, "05000A0100000000", "", "", "", 255, 255, 255, action1, action2, actionContraire1, actionContraire2, idCentrale, 0);
            int id = db.GetIndex("Automatismes", "IdAutomatisme");
            db.Close();
            return id;
        }

        [Fact]
        public void UneRegleSaisieEstEnregistreeCodeeEtRecueParLaCentrale()
        {
            Demarrer();
            var fenetre = new FrmAutomatisme(null, noeudAutomatismes);

            // Condition : passage autorisé (nature 10) sur le premier lecteur, saisie dans FrmCondition
            var condition = new ucCondition(idCentrale, 0);
            var frmCondition = new FrmCondition(condition, false);
            // The type and event combos are chosen by enum or nature value through Choisir, and
            // the reader combo by position.
            Choisir(Champ<ComboBox>(frmCondition, "cboType"), (int)TypesCondition.Evènement);
            Choisir(Champ<ComboBox>(frmCondition, "cboEvenement"), 10);
            Champ<ComboBox>(frmCondition, "cboLecteur").SelectedIndex = 1;
            // The OK handler writes the choices into the ucCondition, which is added to the rule's
            // condition list only after that.
            Appelle(frmCondition, "btnOK_Click", null, EventArgs.Empty);
            Champ<ucListe>(fenetre, "ucConditions").AjouteCondition(condition);

            // Action : interdire le groupe 2, saisie dans FrmAction
            var action = new ucAction(idCentrale);
            var frmAction = new FrmAction(action, false);
            Choisir(Champ<ComboBox>(frmAction, "cboType"), (int)TypesAction.Groupe);
            Choisir(Champ<ComboBox>(frmAction, "cboGroupe"), 2);
            // Index 1 of the group parameter is the forbid choice: the label asserted below reads
            // Interdire, and it is coded as 0001 in 070002000100.
            Champ<ComboBox>(frmAction, "cboParamGroupe").SelectedIndex = 1;
            Appelle(frmAction, "btnOK_Click", null, EventArgs.Empty);
            Champ<ucListe>(fenetre, "ucActions").AjouteAction(action);
            Assert.Equal("Groupe Personnel Interdire", action.Text);

            // Validating the rule saves it, adds a child node under noeudAutomatismes and sends it
            // to the controller.
            Appelle(fenetre, "btnOK_Click", null, EventArgs.Empty);

            Assert.Equal("Automatisme 1", noeudAutomatismes.Nodes[0].Text);
            // The stored condition and action are joined by a pipe; 07 0002 0001 00 is the group
            // action, group 2, forbid.
            Assert.Equal("05000A0100000000|070002000100", Dossier.Texte("SELECT Condition1 || '|' || Action1 AS T FROM Automatismes WHERE IdAutomatismeCentrale = 1"));
            // Premier emplacement de la zone des automatismes : actif, condition, opérateur sans suite, 3 conditions vides, actions
            string attendu = "01" + "05000A0100000000" + "FF" + "0000000000000000FF0000000000000000FF0000000000000000" + "070002000100" + "000000000000";
            // The controller receives the rule asynchronously, so the flash is polled; on timeout
            // the failure message shows what was read.
            Assert.True(CentraleSimulee.Attendre(() => simulee.Controle("flash 2208 48") == attendu), simulee.Controle("flash 2208 48"));
        }

        [Fact]
        public void LaBasculeSignaleeParLaCentraleAppliqueLeCoteBase()
        {
            // Action1 forbids group 2, and ActionContraire1 differs only in its last parameter,
            // 0000 instead of 0001.
            int id = InsereAutomatisme("070002000100", "", "070002000000");
            Demarrer();

            // Nature 70 reports that the rule switched on: the database side sets Etat to 1 and
            // applies Action1, so group 2 becomes Interdit.
            simulee.Controle("evt 70 0 1");
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Texte("SELECT Etat AS T FROM Automatismes WHERE IdAutomatisme = ?", id) == "1"));
            Assert.Equal("True", Dossier.Texte("SELECT Interdit AS T FROM Groupes WHERE IdGroupe = 2"));
            // L'évènement, au nom de l'automatisme, s'inscrit après l'état
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Texte("SELECT Nom AS T FROM Evenements WHERE Nature = 70") == "Blocage"));

            // Nature 71 switches it back: Etat returns to 0 and the contrary action clears the
            // group's Interdit flag.
            simulee.Controle("evt 71 0 1");
            Assert.True(CentraleSimulee.Attendre(() => Dossier.Texte("SELECT Etat AS T FROM Automatismes WHERE IdAutomatisme = ?", id) == "0"));
            Assert.Equal("False", Dossier.Texte("SELECT Interdit AS T FROM Groupes WHERE IdGroupe = 2"));
        }

        [Fact]
        public void UneTroisiemeActionEstRefuseeMemeSurUneRegleRelue()
        {
            // Two actions and two contrary actions, the count at which the add buttons are
            // expected to be disabled.
            int id = InsereAutomatisme("070002000100", "080001000300", "070002000000", "080001000000");
            var noeud = new TreeNode("Blocage") { Tag = id };
            noeudAutomatismes.Nodes.Add(noeud);

            // Opened on an existing node, the form reads the rule back from the database through
            // the id in the node's Tag.
            var fenetre = new FrmAutomatisme(noeud, noeudAutomatismes);
            Assert.Equal(2, Champ<ucListe>(fenetre, "ucActions").ActionCount);
            Assert.False(Champ<Button>(fenetre, "btnAction").Enabled);
            // Conditions can still be added; only the action buttons are blocked.
            Assert.True(Champ<Button>(fenetre, "btnAjouterCondition").Enabled);
            // De même pour une troisième action contraire
            Assert.Equal(2, Champ<ucListe>(fenetre, "ucActionsContraires").ActionCount);
            Assert.False(Champ<Button>(fenetre, "btnActionsContraires").Enabled);
        }

        [Fact]
        public void LaPremiereConditionSupprimeeEmporteSonOperateur()
        {
            // The form is only used to reach its condition list; it is never shown or validated.
            var conditions = Champ<ucListe>(new FrmAutomatisme(null, noeudAutomatismes), "ucConditions");
            var premiere = new ucCondition(idCentrale, 0);
            conditions.AjouteCondition(premiere);
            conditions.AjouteCondition(new ucCondition(idCentrale, 0), TypesOperateur.Et);
            // Three conditions joined as first Et second Ou third, with the last one keeping
            // operator 255.
            conditions.AjouteCondition(new ucCondition(idCentrale, 0), TypesOperateur.Ou);

            // Supprimée depuis sa fiche : restent deux conditions jointes par le second opérateur
            Appelle(conditions, "condition_ElementDeleted", premiere);
            Assert.Equal(2, conditions.ConditionCount);
            // Position 1 now holds the Ou that stood between the second and third conditions, and
            // 255 closes the list after the last one.
            Assert.Equal((int)TypesOperateur.Ou, conditions.GetOperateur(1));
            Assert.Equal(255, conditions.GetOperateur(2));
        }

        [Fact]
        public void LesActionsSeRelisentEtSeDecodentCommeLesCodentUcAction()
        {
            // Relue dans FrmAction puis validée, chaque action garde son code
            var cas = new[] { new ucAction(TypesAction.Sortie, 3, 11, idCentrale), new ucAction(TypesAction.Lecteur, 1, 3, idCentrale),
                              new ucAction(TypesAction.NiveauSecurite, 0, 4, idCentrale), new ucAction(TypesAction.RazAPB, 0, 2, idCentrale) };
            foreach (ucAction action in cas)
            {
                // The code is taken before the action is reopened in FrmAction and validated with
                // no change made.
                string code = action.GetAction();
                Appelle(new FrmAction(action, true), "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(code, action.GetAction());
            }
            // Output 3 with parameter 11 gives 06, then 3 as 0003, then 11 as 000B, then 00.
            Assert.Equal("060003000B00", cas[0].GetAction());

            // Côté base, srvCommunication décode les groupes et la remise à zéro de l'anti-passback
            var decodees = (List<string>)Appelle(serveur, "TraitementActionsAutomatismes",
                new ucAction(TypesAction.Groupe, 2, 1, idCentrale).GetAction(), cas[3].GetAction());
            // Group 2 with parameter 1 becomes Interdit = 1. The anti-passback reset swaps
            // FlagRazAPB between 1 and 2 (3 - 1 = 2, 3 - 2 = 1) and clears Presence for users
            // whose Groupe1 is 2.
            Assert.Equal(new[] { "UPDATE Groupes SET Interdit = 1 WHERE IdGroupe = 2",
                                 "UPDATE Utilisateurs SET FlagRazAPB = 3 - FlagRazAPB, Presence = 0 WHERE Groupe1 = 2" }, decodees);
        }
    }
}
