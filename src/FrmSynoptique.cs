/*
 * Full-screen view of the plans: it loads the plan images, then reads every plan, its elements and
 * each element's current state from the database, adding each plan to the panel with a toolbar
 * button. One plan is shown at a time and is resized with the panel. The constructed form is kept
 * in a static field so the static AjoutEvenement and MajElement methods can forward events and
 * state changes, which are passed on to every plan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmSynoptique : FormPerso
    {
        public FrmSynoptique(int indexPlan)
        {
            InitializeComponent();

            // Delegates are attached before pBase is set, so the static entry points never reach
            // the form without them.
            UpdateElementDelegate += new UpdateElementHandler(UpdateElement);
            AddEventDelegate += new AddEventHandler(AddEvent);

            // Images are loaded first because Chargements looks up each plan image by identifier.
            ChargementImages();
            Chargements();

            pBase = this;

            SelectionPlanDemarrage(indexPlan);
        }

        private delegate void UpdateElementHandler(int index, string type, int etat);
        private UpdateElementHandler UpdateElementDelegate;

        private delegate void AddEventHandler(Evenement evenement);
        private AddEventHandler AddEventDelegate;

        private List<ucPlan> ListePlans = new List<ucPlan>();
        private ucPlan PlanActuel;

        #region Variables globales
        public static FrmSynoptique pBase;
        #endregion

        #region Chargements
        private void ChargementImages()
        {
            ImagesPlans.Chargement();
        }

        private void Chargements()
        {
            mdlDatabase db = new mdlDatabase();

            // Plans
            //
            db.Requete("SELECT * FROM Plans");
            while (db.Read())
            {
                ucPlan Plan = new ucPlan(db.GetInt("IdPlan"), db.GetString("Libelle"), ImagesPlans.Get(db.GetInt("IdImage")), false);
                AjoutePlan(Plan);
            }
            // Elements d'un plan
            //
            foreach (ucPlan plan in ListePlans)
            {
                // Elements are read only after all plans are loaded, reusing the same database
                // object for each query.
                db.Requete("SELECT * FROM ElementsPlans WHERE IdPlan = " + plan.Index);
                while (db.Read())
                {
                    // The font style is built by OR-ing flags: with Gras and Italic set and
                    // Souligne unset it is Bold | Italic; with all three unset it is Regular (0).
                    plan.AjouteElement(
                        db.GetInt("IdElement"),
                        db.GetInt("IndexElement"),
                        db.GetString("Libelle"),
                        db.GetString("Type"),
                        new Point(db.GetInt("X"), db.GetInt("Y")),
                        db.GetInt("IdImage1"),
                        db.GetInt("IdImage2"),
                        db.GetInt("IdImage3"),
                        db.GetInt("IdImage4"),
                        db.GetInt("IdImage5"),
                        db.GetInt("IdImage6"),
                        new Font(db.GetString("Police"),
                            (float)db.GetInt("TaillePolice"),
                            (FontStyle)((db.GetBool("Gras") ? FontStyle.Bold : 0)
                            | (db.GetBool("Souligne") ? FontStyle.Underline : 0)
                            | (db.GetBool("Italic") ? FontStyle.Italic : 0))),
                        db.GetInt("Couleur"),
                        new Size(db.GetInt("LargeurImage"), db.GetInt("HauteurImage")),
                        db.GetInt("CouleurTexte"),
                        db.GetInt("PositionFrmEvenement")
                        );
                }
                // Recupere l'etat de chaque element
                //
                foreach (ucElement element in plan.ListeElements)
                {
                    // The state table is chosen by the element's Name; an element matching none of
                    // the four cases keeps the state it was created with. Counters read their
                    // Valeur column instead of Etat.
                    switch (element.Name)
                    {
                        case "Lecteur":
                            db.Requete("SELECT Etat FROM Lecteurs WHERE IdLecteur = " + element.IndexElement);
                            // When no row exists for the element its state is left unchanged.
                            if (db.Read())
                                element.UpdateEtat(db.GetInt("Etat"));
                            break;
                        case "Porte":
                            db.Requete("SELECT Etat FROM Portes WHERE IdPorte = " + element.IndexElement);
                            if (db.Read())
                                element.UpdateEtat(db.GetInt("Etat"));
                            break;
                        case "Compteur":
                            db.Requete("SELECT Valeur FROM Compteurs WHERE IdCompteur = " + element.IndexElement);
                            if (db.Read())
                                element.UpdateEtat(db.GetInt("Valeur"));
                            break;
                        case "Automatisme":
                            db.Requete("SELECT Etat FROM Automatismes WHERE IdAutomatisme = " + element.IndexElement);
                            if (db.Read())
                                element.UpdateEtat(db.GetInt("Etat"));
                            break;
                    }

                }

            }

            db.Close();

        }
        #endregion

        #region Evenements liste des elements
        private void AjoutePlan(ucPlan plan)
        {
            ListePlans.Add(plan);
            panel1.Controls.Add(plan);
            lstPlans.Items.Add(plan.Button);

            // Every plan's button shares one handler, which finds the plan from the clicked
            // button's Tag.
            plan.Button.Click += new EventHandler(Plan_Click);
        }

        private void Plan_Click(object sender, EventArgs e)
        {
            ToolStripItem button = (ToolStripItem)sender;
            // Only items named Plan are handled, and their Tag is cast to ucPlan, so a plan button
            // must carry its plan in Tag.
            if (button.Name == "Plan")
                SelectionPlan((ucPlan)button.Tag);
        }
        #endregion

        #region Gestion des plans

        private void SelectionPlanDemarrage(int indexPlan)
        {
            // A positive index selects the matching plan and returns, leaving the toolbar visible
            // even when there is a single plan.
            if (indexPlan > 0) // recherche le plan
            {
                foreach (ucPlan plan in ListePlans)
                {
                    if (plan.Index == indexPlan)
                    {
                        SelectionPlan(plan);
                        return;
                    }
                }
            }

            // Otherwise, with exactly one plan it is shown and the toolbar and splitter are
            // hidden; with zero or several plans nothing is shown until a button is clicked.
            if (ListePlans.Count == 1) // s'il n'y a qu'un seul plan on ne proposes pas de le modifier
            {
                SelectionPlan(ListePlans[0]);

                lstPlans.Visible = false;
                splitter1.Visible = false;
            }
        }

        private void SelectionPlan(ucPlan plan)
        {
            // The previous plan is hidden before the new one is shown; selecting the current plan
            // again hides and reshows it.
            if (PlanActuel != null)
                PlanActuel.Masquer();
            PlanActuel = plan;
            PlanActuel.Afficher(panel1.Bounds);
        }
        #endregion

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            if (PlanActuel != null) // redimensionne le plan actif
                PlanActuel.Afficher(panel1.Bounds);
        }


        #region Mise a jour des elements cote serveur
        private void UpdateElement(int index, string type, int etat)
        {
            // The update goes to every plan, not just the displayed one.
            foreach (ucPlan plan in ListePlans)
            {
                plan.MiseAJourElement(index, type, etat);
            }
        }

        private void AddEvent(Evenement evenement)
        {
            foreach (ucPlan plan in ListePlans)
            {
                plan.InsertionEvenement(evenement);
            }
        }

        public static void AjoutEvenement(Evenement evenement)
        {
            // Calls are dropped when no form was constructed, the form is hidden or it is closing;
            // otherwise the delegate and its arguments go to InvokeMethod.
            if (pBase != null && pBase.Visible && !pBase.formClosing)
            {
                pBase.InvokeMethod(pBase.AddEventDelegate, new Object[] { evenement });
            }
        }
        public static void MajElement(int indexElement, string typeElement, int etatElement)
        {
            if (pBase != null && pBase.Visible && !pBase.formClosing)
            {
                // The argument array order must match UpdateElementHandler: index, type, then
                // state.
                pBase.InvokeMethod(pBase.UpdateElementDelegate, new Object[] { indexElement, typeElement, etatElement });
            }
        }
        #endregion
    }
}
