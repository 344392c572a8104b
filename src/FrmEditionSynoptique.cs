/*
 * Loads plans, their placed elements, the default element templates and the catalogues of readers,
 * doors, counters and automations from the database when the form is built. The user then picks a
 * plan from the tool strip, drags catalogue rows from the grid onto it and edits the selected
 * element in the property grid. The current plan (PlanActuel) drives the grid: choosing a plan,
 * changing the element type in the combo or deleting an element from the plan rebuilds the grid
 * with only the entries not already placed on that plan. Plan controls raise events back to the
 * form, which removes dropped rows and shows the selected element in the property grid. On
 * closing, modified elements and the five shared default templates are written back as UPDATE or
 * INSERT statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmEditionSynoptique : FormPerso
    {
        #region Variables

        /// <summary>
        /// Every plan passed to AjoutePlan, in the order added, which is also the order of their
        /// buttons in the tool strip.
        /// </summary>
        private List<ucPlan> ListePlans = new List<ucPlan>();
        /// <summary>
        /// Catalogues filled once by Chargements; the Charge* methods list from them, leaving out
        /// what the current plan already holds.
        /// </summary>
        private List<Porte> ListePortes = new List<Porte>();
        private List<Compteur> ListeCompteurs = new List<Compteur>();
        private List<Automatisme> ListeAutomatismes = new List<Automatisme>();
        private List<Lecteur> ListeLecteurs = new List<Lecteur>();
        /// <summary>
        /// These templates are static, so they are shared by every instance of this form and
        /// outlive it; Chargements fills them from rows with IdPlan 0 and Sauvegarde writes them
        /// back.
        /// </summary>
        public static ucLecteur LecteurDefaut = new ucLecteur();
        public static ucRaccourciPlan PlanDefaut = new ucRaccourciPlan();
        public static ucPorte PorteDefaut = new ucPorte();
        public static ucAutomatisme AutomatismeDefaut = new ucAutomatisme();
        public static ucCompteur CompteurDefaut = new ucCompteur();
        /// <summary>
        /// Null until a plan is selected and again after the current plan is deleted; the grid, the
        /// resize handler and the Modifier/Supprimer buttons depend on it.
        /// </summary>
        private ucPlan PlanActuel;

        #endregion
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public FrmEditionSynoptique()
        {
            // Images are loaded first because Chargements resolves every image id through
            // ImagesPlans.Get.
            InitializeComponent();

            // On recupere toutes les images des plans
            ChargementImages();

            // On charge les plans et les elements des plans en base dans la liste globale
            // et dans leurs listes propres.
            Chargements();

            // Liste déroulante des elements
            cboElements.SelectedIndex = 0;
            // Setting SelectedIndex above raises SelectedIndexChanged, but with no plan selected
            // yet ChargeListeElements only clears the grid. In read-only mode the plan buttons are
            // hidden and the plan area, the grid and the property grid are disabled; the search
            // button sits in splitContainer2.Panel1, so it stays usable.
            if (Droits.IsReadOnly("FrmEditionSynoptique"))
            {
                btnAjouterPlan.Visible = false;
                btnModifier.Visible = false;
                btnSupprimer.Visible = false;
                splitContainer2.Panel2.Enabled = false;
                splitContainer1.Panel1.Enabled = false;
                splitContainer1.Panel2.Enabled = false;
                btnConfigurationDefaut.Enabled = false;
            }
            // With no plan yet, this disables Modifier and Supprimer; SelectionPlanDemarrage calls
            // SelectionPlan, which runs UpdateControls again when a single plan exists.
            UpdateControls();
            SelectionPlanDemarrage();
        }

        #endregion

        #region Chargements

        /// <summary>
        /// Chargements des éléments
        /// </summary>
        private void Chargements()
        {
            // On recupere les elements par défaut
            mdlDatabase mdlDB = new mdlDatabase();
            // Rows with IdPlan 0 hold the default templates. When there are none, the reader, door
            // and automation templates are built in code, and the plan and counter templates keep
            // their constructor values; their Index stays 0, so SauvegardeElementDefaut inserts
            // them on save.
            mdlDB.Requete("SELECT COUNT(*) AS NbElements FROM ElementsPlans WHERE IdPlan = 0");
            int NbDefaut = 0;
            if (mdlDB.Read()) NbDefaut = mdlDB.GetInt("NbElements");
            if (NbDefaut == 0)
            {
                CreationLecteurDefaut();
                CreationPorteDefaut();
                CreationAutomatismeDefaut();
            }
            else
            {
                // Each row overwrites the static template matching its Type, so if two rows share
                // a type, the later one wins. Storing IdElement in Index makes the next save an
                // UPDATE instead of an INSERT.
                mdlDB.Requete("SELECT * FROM ElementsPlans WHERE IdPlan = 0");
                while (mdlDB.Read())
                {
                    ucElement ElementPasse = GetElementDefaut(mdlDB.GetString("Type"));
                    ElementPasse.Index = mdlDB.GetInt("IdElement");
                    ElementPasse.Image1 = ImagesPlans.Get(mdlDB.GetInt("IdImage1"));
                    ElementPasse.Image2 = ImagesPlans.Get(mdlDB.GetInt("IdImage2"));
                    ElementPasse.Image3 = ImagesPlans.Get(mdlDB.GetInt("IdImage3"));
                    ElementPasse.Image4 = ImagesPlans.Get(mdlDB.GetInt("IdImage4"));
                    ElementPasse.Image5 = ImagesPlans.Get(mdlDB.GetInt("IdImage5"));
                    ElementPasse.Image6 = ImagesPlans.Get(mdlDB.GetInt("IdImage6"));
                    // The style is built by OR-ing flags, and Regular is 0, so an unset flag adds
                    // nothing: Gras and Italic true with Souligne false give Bold | Italic.
                    ElementPasse.Police = new Font(mdlDB.GetString("Police"), mdlDB.GetInt("TaillePolice"), ((mdlDB.GetBool("Gras")) ? FontStyle.Bold : FontStyle.Regular) | ((mdlDB.GetBool("Souligne")) ? FontStyle.Underline : FontStyle.Regular) | ((mdlDB.GetBool("Italic")) ? FontStyle.Italic : FontStyle.Regular));
                    // Colours are stored as the ints written by ToArgb in Sauvegarde, so FromArgb
                    // restores the same colour, alpha included.
                    ElementPasse.BackColor = Color.FromArgb(mdlDB.GetInt("Couleur"));
                    ElementPasse.ImageSize = new Size(mdlDB.GetInt("LargeurImage"), mdlDB.GetInt("HauteurImage"));
                    ElementPasse.CouleurTexte = Color.FromArgb(mdlDB.GetInt("CouleurTexte"));
                    // The stored int is the ContentAlignment value written as (int) in Sauvegarde.
                    ElementPasse.PositionFrmEvenement = (ContentAlignment)mdlDB.GetInt("PositionFrmEvenement");
                }
            }

            // Plans
            mdlDB.Requete("SELECT * FROM Plans");
            while (mdlDB.Read())
            {
                // AjoutePlan hosts the plan in the panel, wires its events and adds its button to
                // the tool strip.
                ucPlan PlanPasse = new ucPlan(mdlDB.GetInt("IdPlan"), mdlDB.GetString("Libelle"), ImagesPlans.Get(mdlDB.GetInt("IdImage")), true);
                AjoutePlan(PlanPasse);
            }
            // Elements are queried plan by plan only after the whole Plans result has been read,
            // since every query here goes through the same mdlDB object.
            foreach (ucPlan Plan in ListePlans)
            {
                mdlDB.Requete("SELECT * FROM ElementsPlans WHERE IdPlan = " + Plan.Index);
                while (mdlDB.Read())
                {
                    // AjouteElement gets raw image ids and colour ints, while the template rows
                    // above are resolved into images and colours here.
                    Plan.AjouteElement(mdlDB.GetInt("IdElement"), mdlDB.GetInt("IndexElement"), mdlDB.GetString("Libelle"), mdlDB.GetString("Type"), new Point(mdlDB.GetInt("X"), mdlDB.GetInt("Y")), mdlDB.GetInt("IdImage1"), mdlDB.GetInt("IdImage2"), mdlDB.GetInt("IdImage3"), mdlDB.GetInt("IdImage4"), mdlDB.GetInt("IdImage5"), mdlDB.GetInt("IdImage6"), new Font(mdlDB.GetString("Police"), mdlDB.GetInt("TaillePolice"), ((mdlDB.GetBool("Gras")) ? FontStyle.Bold : FontStyle.Regular) | ((mdlDB.GetBool("Souligne")) ? FontStyle.Underline : FontStyle.Regular) | ((mdlDB.GetBool("Italic")) ? FontStyle.Italic : FontStyle.Regular)), mdlDB.GetInt("Couleur"), new Size(mdlDB.GetInt("LargeurImage"), mdlDB.GetInt("HauteurImage")), mdlDB.GetInt("CouleurTexte"), mdlDB.GetInt("PositionFrmEvenement"));
                }
                // Gives each placed element the current state of the device it points to, looked
                // up by IndexElement; counters use their Valeur column. Names matching no case,
                // and devices with no row, leave the element as loaded.
                foreach(ucElement elt in Plan.ListeElements)
                {
                    switch (elt.Name)
                    {
                        case "Lecteur":
                            mdlDB.Requete("SELECT Etat FROM Lecteurs WHERE IdLecteur = " + elt.IndexElement);
                            if (mdlDB.Read())
                                elt.UpdateEtat(mdlDB.GetInt("Etat"));
                            break;
                        case "Porte":
                            mdlDB.Requete("SELECT Etat FROM Portes WHERE IdPorte = " + elt.IndexElement);
                            if (mdlDB.Read())
                                elt.UpdateEtat(mdlDB.GetInt("Etat"));
                            break;
                        case "Compteur":
                            mdlDB.Requete("SELECT Valeur FROM Compteurs WHERE IdCompteur = " + elt.IndexElement);
                            if (mdlDB.Read())
                                elt.UpdateEtat(mdlDB.GetInt("Valeur"));
                            break;
                        case "Automatisme":
                            mdlDB.Requete("SELECT Etat FROM Automatismes WHERE IdAutomatisme = " + elt.IndexElement);
                            if (mdlDB.Read())
                                elt.UpdateEtat(mdlDB.GetInt("Etat"));
                            break;
                    }
                }
            }

            // Portes
            mdlDB.Requete("SELECT * FROM Portes WHERE Active <> 0");
            while (mdlDB.Read())
            {
                // The stored Etat int is cast straight to Porte.Etat.
                Porte PortePasse = new Porte(mdlDB.GetInt("IdPorte"), mdlDB.GetInt("IdCentrale"), mdlDB.GetInt("PositionCentrale"), mdlDB.GetString("Libelle"), (Porte.Etat)mdlDB.GetInt("Etat"));
                ListePortes.Add(PortePasse);
            }

            // Automatismes
            mdlDB.Requete("SELECT IdAutomatisme,Libelle FROM Automatismes ORDER BY IdAutomatisme");
            // Ordered by id, so the grid lists automations in id order.
            while (mdlDB.Read())
            {
                ListeAutomatismes.Add(new Automatisme(mdlDB.GetInt("IdAutomatisme"), mdlDB.GetString("Libelle")));
            }

            // Compteurs
            mdlDB.Requete("SELECT * FROM Compteurs ORDER BY IdCompteur");
            while (mdlDB.Read())
            {
                ListeCompteurs.Add(new Compteur(mdlDB.GetInt("IdCompteur"), mdlDB.GetInt("Valeur"), mdlDB.GetString("Libelle"), mdlDB.GetInt("IdCompteurCentrale")));
            }

            // Lecteurs
            ListeLecteurs.AddRange(mdlDB.GetLecteurs());
            // Readers come from mdlDB.GetLecteurs before the connection is closed.
            mdlDB.Close();
        }

        /// <summary>
        /// Methode de chargement des images
        /// </summary>
        private void ChargementImages()
        {
            ImagesPlans.Chargement();
        }

        #endregion

        #region Méthodes Plans

        /// <summary>
        /// Ajouter un plan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAjouterPlan_Click(object sender, EventArgs e)
        {
            // The dialog edits a new plan with index 0; the plan is added to the form only when
            // the dialog returns OK, otherwise it is discarded.
            FrmPlan frm = new FrmPlan(new ucPlan(0, "", null, true));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AjoutePlan(frm.Plan);
            }
        }

        /// <summary>
        /// Charge un plan dans la fiche
        /// </summary>
        /// <param name="plan"></param>
        private void AjoutePlan(ucPlan plan)
        {
            // The plan control lives in splitContainer2.Panel2, next to the others, and is shown
            // or hidden by SelectionPlan. Plan_Click acts only when the button's Name is "Plan",
            // and it reads the plan from the button's Tag.
            splitContainer2.Panel2.Controls.Add(plan);
            plan.ItemAdded += new ucPlan.ItemAddedHandler(plan_ItemAdded);
            plan.ItemDeleted += new ucPlan.ItemDeletedHandler(plan_ItemDeleted);
            plan.SelectedItemChanged += new ucPlan.SelectedItemChangedHandler(plan_SelectedItemChanged);
            plan.Button.Click += new EventHandler(Plan_Click);
            lstPlans.Items.Add(plan.Button);
            ListePlans.Add(plan);
        }

        /// <summary>
        /// Event item supprimé du plan
        /// </summary>
        private void plan_ItemDeleted()
        {
            // Rebuilding the grid brings the deleted element back into the list of entries that
            // can be placed.
            ChargeListeElements();
        }

        /// <summary>
        /// Event item ajouté au plan
        /// </summary>
        /// <param name="rowIndex"></param>
        private void plan_ItemAdded(int rowIndex)
        {
            // rowIndex is the row captured by GetRowIndex when the drag began; removing it stops
            // the same entry from being placed twice on this plan.
            lstElements.Rows.RemoveAt(rowIndex);
        }

        /// <summary>
        /// Event la sélection d'un item a changé
        /// </summary>
        /// <param name="item"></param>
        private void plan_SelectedItemChanged(ucElement item)
        {
            // Any item the plan reports, including null, replaces the property grid's object.
            propertyGrid1.SelectedObject = item;
        }

        /// <summary>
        /// Click sur un plan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plan_Click(object sender, EventArgs e)
        {
            // The sender must be a ToolStripItem; items with any Name other than "Plan" are
            // ignored.
            ToolStripItem obj = (ToolStripItem)sender;
            switch (obj.Name)
            {
                case "Plan":
                    SelectionPlan((ucPlan)obj.Tag);
                    break;
            }
        }

        /// <summary>
        /// Si il n'y a qu'1 plan on le selectionne au démarrage
        /// </summary>
        private void SelectionPlanDemarrage()
        {
            // With zero or several plans, nothing is shown until the user clicks a plan button.
            if (ListePlans.Count == 1)
            {
                SelectionPlan(ListePlans[0]);
            }
        }

        /// <summary>
        /// Selectionner un plan
        /// </summary>
        /// <param name="plan"></param>
        private void SelectionPlan(ucPlan plan)
        {
            // The previous plan is hidden before the new one is shown at the panel's bounds, and
            // the grid is then rebuilt for the new plan.
            if (PlanActuel != null)
            {
                PlanActuel.Masquer();
            }
            PlanActuel = plan;
            PlanActuel.Afficher(this.splitContainer2.Panel2.Bounds);
            ChargeListeElements();
            UpdateControls();
        }

        /// <summary>
        /// Redimensionnement du plan contenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer2_Panel2_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the shown plan fitted to the panel; before any plan is chosen, resizing does
            // nothing.
            if (PlanActuel != null)
            {
                PlanActuel.Afficher(this.splitContainer2.Panel2.Bounds);
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Change de type d'élement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type rebuilds the grid for the current plan.
            ChargeListeElements();
        }

        /// <summary>
        /// Charge la liste des eléments en fonction du type d'éléments sélectionné
        /// </summary>
        private void ChargeListeElements()
        {
            // The grid and the property grid are cleared even with no plan; with a plan, its
            // selection is also cleared. Combo indexes 0 to 3 map to readers, automations,
            // counters and plans, the same order as in GetTypeElement and GetElementDefaut().
            lstElements.Rows.Clear();
            propertyGrid1.SelectedObject = null;
            if (PlanActuel != null)
            {
                PlanActuel.SelectionElement(null);
                switch (cboElements.SelectedIndex)
                {
                    case 0:
                        ChargeLecteurs();
                        break;
                    case 1:
                        ChargeAutomatismes();
                        break;
                    case 2:
                        ChargeCompteurs();
                        break;
                    case 3:
                        ChargePlans();
                        break;
                }
            }
        }

        /// <summary>
        /// Charge les lecteurs dans la liste
        /// </summary>
        private void ChargeLecteurs()
        {
            // Only readers that the current plan does not report as present under type "Lecteur"
            // are listed.
            lstElements.Rows.Clear();
            foreach (Lecteur lect in ListeLecteurs)
            {
                if (!PlanActuel.IsElementPresent(lect.Index, "Lecteur"))
                {
                    lstElements.Rows.Add(lect.Index, lect.Libelle);
                }
            }
        }

        /// <summary>
        /// Charge les plans dans la liste
        /// </summary>
        private void ChargePlans()
        {
            lstElements.Rows.Clear();
            foreach (ucPlan plan in ListePlans)
            {
                // The current plan is left out so that a plan cannot be linked to itself.
                if (plan.Index != PlanActuel.Index)
                {
                    if (!PlanActuel.IsElementPresent(plan.Index, "Plan"))
                    {
                        lstElements.Rows.Add(plan.Index, plan.Libelle);
                    }
                }
            }
        }

        /// <summary>
        /// Charge les portes dans la liste
        /// </summary>
        private void ChargePortes()
        {
            lstElements.Rows.Clear();
            foreach (Porte Porte in ListePortes)
            {
                if (!PlanActuel.IsElementPresent(Porte.Index, "Plan"))
                {
                    lstElements.Rows.Add(Porte.Index, Porte.Libelle);
                }
            }
        }

        /// <summary>
        /// Charge les compteurs dans la liste
        /// </summary>
        private void ChargeCompteurs()
        {
            // Only counters not already placed on the current plan as "Compteur" are listed.
            lstElements.Rows.Clear();
            foreach (Compteur cpt in ListeCompteurs)
            {
                if (!PlanActuel.IsElementPresent(cpt.Index, "Compteur"))
                {
                    lstElements.Rows.Add(cpt.Index, cpt.Libelle);
                }
            }
        }

        /// <summary>
        /// Charge les automatismes dans la liste
        /// </summary>
        private void ChargeAutomatismes()
        {
            // Only automations not already placed on the current plan as "Automatisme" are listed.
            lstElements.Rows.Clear();
            foreach (Automatisme cpt in ListeAutomatismes)
            {
                if (!PlanActuel.IsElementPresent(cpt.Index, "Automatisme"))
                {
                    lstElements.Rows.Add(cpt.Index, cpt.Libelle);
                }
            }
        }

        /// <summary>
        /// Retourne l'index de l'élément sélectionné dans la liste
        /// </summary>
        /// <returns></returns>
        private int GetIdElement()
        {
            // Needs a selected row; cell 0 holds the Index value that the Charge* methods put in
            // the first column.
            return (int)lstElements.SelectedRows[0].Cells[0].Value;
        }

        /// <summary>
        /// Retourne le libelle de l'élément sélectionné dans la liste
        /// </summary>
        /// <returns></returns>
        private string GetLibelle()
        {
            // Cell 1 holds the label from the second column; ToString turns it into text.
            return lstElements.SelectedRows[0].Cells[1].Value.ToString();
        }

        /// <summary>
        /// Retourne l'index de la ligne sélectionnée dans la liste
        /// </summary>
        /// <returns></returns>
        private int GetRowIndex()
        {
            // This is the grid row position that plan_ItemAdded later removes.
            return lstElements.SelectedRows[0].Index;
        }

        /// <summary>
        /// Retourne le type d'élément
        /// </summary>
        /// <returns></returns>
        private string GetTypeElement()
        {
            // Must stay in step with the combo items and the switch in ChargeListeElements; with
            // no selection (-1) it returns "Inconnu".
            switch (cboElements.SelectedIndex)
            {
                case 0: return "Lecteur";
                case 1: return "Automatisme";
                case 2: return "Compteur";
                case 3: return "Plan";
                default: return "Inconnu";
            }
        }

        /// <summary>
        /// The drag uses the row selected at mouse-down; with FullRowSelect and MultiSelect off
        /// there is at most one.
        /// </summary>
        private void lstElements_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstElements.SelectedRows.Count == 0) return;
            // The payload carries the id, type, label and grid row needed by the plan drop and by
            // plan_ItemAdded.
            // The drop removes the dragged row, and the grid still clicks the pressed row after this
            // event, so the drag starts once the grid is done, if the button is still held.
            BeginInvoke(new Action(() => { if (MouseButtons == MouseButtons.Left) lstElements.DoDragDrop(new DragDropParam(GetIdElement(), GetTypeElement(), GetLibelle(), GetRowIndex()), DragDropEffects.Copy); }));
        }

        /// <summary>
        /// Double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string Echappe(string valeur)
        {
            // Doubles apostrophes so that a value such as L'entrée is written as L''entrée inside
            // the quoted SQL literal; null becomes an empty string.
            return (valeur == null) ? "" : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Sauvegarde les plans
        /// </summary>
        private void Sauvegarde()
        {
            // Only plans flagged ItemsModified are visited, and within them only elements flagged
            // ElementModifie are updated. TaillePolice keeps the whole points only, so 10.5 pt is
            // saved as 10.
            mdlDatabase mdlDB = new mdlDatabase();
            foreach (ucPlan plan in ListePlans)
            {
                if (plan.ItemsModified)
                {
                    foreach (ucElement element in plan.ListeElements)
                    {
                        if (element.ElementModifie)
                        {
                            mdlDB.RequeteBase("UPDATE ElementsPlans SET Libelle = '" + Echappe(element.Texte) + "',X = " + element.X + ",Y = " + element.Y + ",IdImage1 = " + element.Image1.Index + ",IdImage2 = " + element.Image2.Index + ",IdImage3 = " + element.Image3.Index + ",IdImage4 = " + element.Image4.Index + ",IdImage5 = " + element.Image5.Index + ",IdImage6 = " + element.Image6.Index + ",Police = '" + Echappe(element.Police.Name) + "',TaillePolice = " + ((int)element.Police.SizeInPoints) + ",Gras = " + ((element.Police.Bold) ? "1" : "0") + ",Souligne = " + ((element.Police.Underline) ? "1" : "0") + ",Italic = " + ((element.Police.Italic) ? "1" : "0") + ",Couleur = " + element.BackColor.ToArgb() + ",LargeurImage = " + element.ImageSize.Width + ",HauteurImage = " + element.ImageSize.Height + ",CouleurTexte = " + element.CouleurTexte.ToArgb() + ",PositionFrmEvenement = " + (int)element.PositionFrmEvenement + " WHERE IdElement = " + element.Index);
                        }
                    }
                }
            }

            // On sauvegarde aussi les elements par défauts
            mdlDB.RequeteBase(SauvegardeElementDefaut(LecteurDefaut));
            // All five templates are written on every save, whether or not they changed.
            mdlDB.RequeteBase(SauvegardeElementDefaut(PlanDefaut));
            mdlDB.RequeteBase(SauvegardeElementDefaut(PorteDefaut));
            mdlDB.RequeteBase(SauvegardeElementDefaut(AutomatismeDefaut));
            mdlDB.RequeteBase(SauvegardeElementDefaut(CompteurDefaut));
            mdlDB.Close();
        }

        /// <summary>
        /// An Index of 0 means the template has no row yet: it is inserted with IdPlan 0 and X, Y
        /// and IndexElement 0, which lets the next Chargements find it by its IdPlan. Otherwise
        /// only its visual settings are updated; Libelle and Type are left as stored.
        /// </summary>
        private string SauvegardeElementDefaut(ucElement elt)
        {
            if (elt.Index == 0)
            {
                return "INSERT INTO ElementsPlans (Libelle,Type,X,Y,IndexElement,IdPlan,IdImage1,IdImage2,IdImage3,IdImage4,IdImage5,IdImage6,Police,TaillePolice,Gras,Souligne,Italic,Couleur,LargeurImage,HauteurImage,CouleurTexte,PositionFrmEvenement) " +
                            "VALUES ('" + Echappe(elt.Texte) + "','" + Echappe(elt.Name) + "'," + 0 + "," + 0 + "," + 0 + "," + 0 + "," + elt.Image1.Index + "," + elt.Image2.Index + "," + elt.Image3.Index + "," + elt.Image4.Index + "," + elt.Image5.Index + "," + elt.Image6.Index + ",'" + Echappe(elt.Police.Name) + "'," + ((int)elt.Police.SizeInPoints) + "," + ((elt.Police.Bold) ? "1" : "0") + "," + ((elt.Police.Underline) ? "1" : "0") + "," + ((elt.Police.Italic) ? "1" : "0") + "," + elt.BackColor.ToArgb() + "," + elt.ImageSize.Width + "," + elt.ImageSize.Height + "," + elt.CouleurTexte.ToArgb() + "," + (int)elt.PositionFrmEvenement + ")";
            }
            else
            {
                return "UPDATE ElementsPlans SET IdImage1 = " + elt.Image1.Index + ",IdImage2 = " + elt.Image2.Index + ",IdImage3 = " + elt.Image3.Index + ",IdImage4 = " + elt.Image4.Index + ",IdImage5 = " + elt.Image5.Index + ",IdImage6 = " + elt.Image6.Index + ",Police = '" + Echappe(elt.Police.Name) + "',TaillePolice = " + ((int)elt.Police.SizeInPoints) + ",Gras = " + ((elt.Police.Bold) ? "1" : "0") + ",Souligne = " + ((elt.Police.Underline) ? "1" : "0") + ",Italic = " + ((elt.Police.Italic) ? "1" : "0") + ",Couleur = " + elt.BackColor.ToArgb() + ",LargeurImage = " + elt.ImageSize.Width + ",HauteurImage = " + elt.ImageSize.Height + ",CouleurTexte = " + elt.CouleurTexte.ToArgb() + ",PositionFrmEvenement = " + (int)elt.PositionFrmEvenement + " WHERE IdElement = " + elt.Index;
            }
        }

        /// <summary>
        /// On sauvegarde tout à la fermeture de la fiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEditionSynoptique_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Everything is saved whenever the form starts closing, with no confirmation.
            Sauvegarde();
        }

        #endregion

        #region Méthodes éléments par défauts

        private void CreationLecteurDefaut()
        {
            // Template images are looked up by name; these methods run only when the database
            // holds no default rows.
            LecteurDefaut.Image1 = ImagesPlans.Get("ModeAuto");
            LecteurDefaut.Image2 = ImagesPlans.Get("Effraction");
            LecteurDefaut.Image3 = ImagesPlans.Get("Bloquee");
            LecteurDefaut.Image4 = ImagesPlans.Get("AccesLibre");
            LecteurDefaut.Image5 = ImagesPlans.Get("AccesLibre");
            LecteurDefaut.Image6 = ImagesPlans.Get("AccesVerouille");
            LecteurDefaut.PositionFrmEvenement = ContentAlignment.BottomRight;
        }

        private void CreationPorteDefaut()
        {
            // Only the first two images are set on the door template.
            PorteDefaut.Image1 = ImagesPlans.Get("PorteOuverte");
            PorteDefaut.Image2 = ImagesPlans.Get("PorteFermee");
        }
        private void CreationAutomatismeDefaut()
        {
            AutomatismeDefaut.Image1 = ImagesPlans.Get("AutoOFF");
            AutomatismeDefaut.Image2 = ImagesPlans.Get("AutoON");
            // The automation template also gets a fixed 32 by 32 size.
            AutomatismeDefaut.TailleImage = new Size(32, 32);
        }

        private ucElement GetElementDefaut()
        {
            // The template follows the combo's current type, in the same index order as
            // ChargeListeElements; with no selection it returns null.
            switch (cboElements.SelectedIndex)
            {
                case 0: return LecteurDefaut;
                case 1: return AutomatismeDefaut;
                case 2: return CompteurDefaut;
                case 3: return PlanDefaut;
                default: return null;
            }
        }

        private ucElement GetElementDefaut(string type)
        {
            // Maps the Type text stored in ElementsPlans to its static template; any other text
            // gives null.
            switch (type)
            {
                case "Lecteur": return LecteurDefaut;
                case "Plan": return PlanDefaut;
                case "Porte": return PorteDefaut;
                case "Automatisme": return AutomatismeDefaut;
                case "Compteur": return CompteurDefaut;
            }
            return null;
        }

        #endregion

        #region Event liste

        private void UpdateControls()
        {
            // Both buttons need a current plan, so Supprimer simply follows Modifier.
            btnModifier.Enabled = (PlanActuel != null);
            btnSupprimer.Enabled = btnModifier.Enabled;
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            // FrmPlan is given PlanActuel itself; on OK the plan is selected again so that it is
            // redrawn and the grid is rebuilt.
            FrmPlan frm = new FrmPlan(PlanActuel);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SelectionPlan(PlanActuel);
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // Only Yes deletes; No and Cancel both leave everything as it is. The plan's elements
            // are deleted before the plan row, and then the button, the control and the list entry
            // are removed before the plan is disposed.
            if (MessageBox.Show(Langues.GetTraduction("strSuppressionPlan"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                mdlDatabase mdlDB = new mdlDatabase();
                mdlDB.RequeteBase("DELETE FROM ElementsPlans WHERE IdPlan = " + PlanActuel.Index);
                mdlDB.RequeteBase("DELETE FROM Plans WHERE IdPlan = " + PlanActuel.Index);
                mdlDB.Close();
                propertyGrid1.SelectedObject = null;
                lstPlans.Items.Remove(PlanActuel.Button);
                splitContainer2.Panel2.Controls.Remove(PlanActuel);
                ListePlans.Remove(PlanActuel);
                PlanActuel.Dispose();
                PlanActuel = null;
                // With PlanActuel now null, Modifier and Supprimer are disabled until another plan
                // is selected.
                UpdateControls();
            }
        }

        private void btnConfigurationDefaut_Click(object sender, EventArgs e)
        {
            // Opens the template editor for the element type chosen in the combo.
            FrmConfigurationDefaut frm = new FrmConfigurationDefaut(GetElementDefaut());
            frm.ShowDialog();
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            // The search runs over all loaded plans; on OK, the plan whose Index matches is shown
            // unless it is already current, and the found item is then selected on it.
            FrmRechercheElement frm = new FrmRechercheElement(ListePlans);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (ucPlan plan in ListePlans)
                {
                    if (plan.Index == frm.SelectedPlan)
                    {
                        if (PlanActuel != plan)
                        {
                            SelectionPlan(plan);
                        }
                        plan.SelectionElement(frm.SelectedItem);
                    }
                }
            }
        }

        #endregion
    }
}
