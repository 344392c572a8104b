/*
 * Loads the choices for one condition of an automatism into a dialog, shows the saved condition,
 * and writes the user's edits back into the same ucCondition object on OK. The constructor fills
 * every list first: readers, fixed inputs, database items, event kinds, comparison options, then
 * the types. Next it picks index 0 in each list and then selects the stored values. The type combo
 * decides which panel is visible, and btnOK_Click reads only the controls of that panel. Each type
 * packs its data into IndexRessource, Parametre and Complement. ChargementCondition and
 * btnOK_Click must apply the same offsets and bit flags in opposite directions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace Visor
{
    public partial class FrmCondition : ucForm
    {
        /// <summary>
        /// Text of the second association item, read from the designer resources after
        /// InitializeComponent has filled cboAssociation.
        /// </summary>
        private string strAssocitationIdentifiant;
        /// <summary>
        /// Text of the group association item. cboEvenement_SelectedIndexChanged removes and
        /// re-adds the item by this text, so the text is captured here, before any removal can
        /// happen.
        /// </summary>
        private string strAssociationGroupe;
        private ucCondition Condition;

        /// <summary>
        /// Set only by btnSupprimer_Click. Both OK and delete end with DialogResult.OK, so the
        /// caller must test this flag to tell them apart.
        /// </summary>
        public bool DemandeSuppression;


        /// <summary>
        /// The condition is stored before loading because the loaders read its IndexCentrale and
        /// IndexAutomatisme. The suppression argument only controls whether the delete button is
        /// shown.
        /// </summary>
        public FrmCondition(ucCondition condition,bool suppression)
        {
            Condition = condition;
         	       
            InitializeComponent();

            // Chargement des infos
            strAssocitationIdentifiant = cboAssociation.Items[1].ToString();
            strAssociationGroupe = cboAssociation.Items[2].ToString();
            btnSupprimer.Visible = suppression;


            ChargementConditions();
        }

        #region Procedures/Fonctions

        /// <summary>
        /// The order of these steps matters. ChargementTypes offers Plage, EntreeExt, Automatisme
        /// and Compteur only if their combos already hold items, so Chargements must run first.
        /// SelectionParDefaut then selects index 0 everywhere, which fires
        /// cboType_SelectedIndexChanged and shows a panel. ChargementCondition runs last so that
        /// the stored values override those defaults. Any exception is written to the console and
        /// swallowed, which can leave the dialog partly filled.
        /// </summary>
        private void ChargementConditions()
        {
            try
            {
                ChargementLecteurs();
                ChargementEntrees();
                Chargements();
                ChargementEvenements();
                ChargementParametres();
                ChargementTypes();
                SelectionParDefaut(Controls);
             
                ChargementCondition();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Decodes the stored fields back into the controls, mirroring btnOK_Click. If the stored
        /// type is not offered in cboType, SetIndexCombo selects nothing. The method then returns
        /// early and the default selections stay.
        /// </summary>
        private void ChargementCondition()
        {
            SetIndexCombo(cboType, (int)(Condition.Type));

            if (cboType.SelectedIndex == -1)
                return;

            switch (Condition.Type)
            {
                case TypesCondition.Plage:
                    // The stored plage index is one less than the ListBoxItem index, so 1 is added
                    // back here. btnOK_Click subtracts it.
                    SetIndexCombo(cboPlage, Condition.IndexRessource + 1);
                    cboPlageActive.SelectedIndex = Condition.Parametre;
                    break;
                case TypesCondition.Entrée:
                    // Inputs are stored from 1 to 12, matching the twelve fixed items of
                    // ChargementEntrees. A stored 1 selects position 0, "Clock … 1".
                    cboEntree.SelectedIndex = Condition.IndexRessource - 1;
                    cboEntreeActive.SelectedIndex = Condition.Parametre;
                    break;
                case TypesCondition.EntreeExt:
                    SetIndexCombo(cboEntreeExt, Condition.IndexRessource);
                    cboEntreeExtActive.SelectedIndex = Condition.Parametre;
                    break;
                case TypesCondition.Automatisme:
                    SetIndexCombo(cboAutomatisme, Condition.IndexRessource + 1);
                    cboAutomatismeActif.SelectedIndex = Condition.Parametre;
                    break;
                case TypesCondition.Evènement:
                    SetIndexCombo(cboEvenement, Condition.IndexRessource);
                    // The low six bits of Parametre hold the reader index, bit 64 flags an
                    // identifier association and bit 128 flags a group association. For example,
                    // 67 selects reader 3 and sets association 1, with Complement as the
                    // identifier.
                    cboLecteur.SelectedIndex = Condition.Parametre % 64;
                    if ((Condition.Parametre & 64) > 0)
                    {
                        cboAssociation.SelectedIndex = 1;
                        numIdentifiant.Value = Condition.Complement;
                    }
                    if ((Condition.Parametre & 128) > 0)
                    {
                        cboAssociation.SelectedIndex = 2;
                        SetIndexCombo(cboGroupe, (int)Condition.Complement);
                    }
                    break;
                case TypesCondition.Compteur:
                    SetIndexCombo(cboCompteur, Condition.IndexRessource);
                    cboParamCompteur.SelectedIndex = Condition.Parametre;
                    numCompteur.Value = Condition.Complement;
                    break;
                case TypesCondition.NiveauSecurite:
                    cboParamNiveauSecu.SelectedIndex = Condition.Parametre;
                    // The security level is stored from 0 to 2 but shown as 1 to 3, the range of
                    // numNiveauSecu.
                    numNiveauSecu.Value = Condition.Complement + 1;
                    break;
                case TypesCondition.Heure:
                    cboParamHeure.SelectedIndex = Condition.Parametre;
                    SetHeure();
                    break;
                case TypesCondition.Date:
                    cboParamDate.SelectedIndex = Condition.Parametre;
                    SetDate();
                    break;
            }
        }

        private void ChargementLecteurs()
        {
            // Chargement des lecteurs
            foreach (Lecteur lecteur in Lecteurs.GetLecteursCentrale(Condition.IndexCentrale))
            {
                cboLecteur.Items.Add(lecteur.Libelle);
            }
           
        }

        /// <summary>
        /// Recurses into Panel children only. The test is on the exact type, so subclasses of
        /// ComboBox or Panel are skipped. Empty combos keep no selection, and GetIndexCombo later
        /// reads them as 0.
        /// </summary>
        private void SelectionParDefaut(Control.ControlCollection controls)
        {

            foreach (Control c in controls)
            {

                if (c.GetType() == typeof(ComboBox))
                {
                    ComboBox combo = (ComboBox)c;
                    if (combo.Items.Count > 0)
                        combo.SelectedIndex = 0;
                }

                if (c.GetType() == typeof(Panel))
                {
                    Panel p = (Panel)c;
                    SelectionParDefaut(p.Controls);
                }
                
            }
                
            
        }

        private void ChargementEvenements()
        {

            // Chargement des événements
            foreach (TypeEvenement evenement in TypeEvenements.Liste)
            {
                // Null entries in TypeEvenements.Liste are skipped. Each item keeps the event's
                // Nature as its index, which GetTypeEvenement later compares against 10 and 40.
                if (evenement != null)
                    cboEvenement.Items.Add(new ListBoxItem(evenement.Nature, evenement.Libelle));
            }

        }
        /// <summary>
        /// Each item's index is the TypesCondition value cast to int. GetTypeCondition casts it
        /// back, so the list order does not affect what is stored.
        /// </summary>
        private void ChargementTypes()
        {
            if (cboPlage.Items.Count > 0)
                cboType.Items.Add(new ListBoxItem((int)TypesCondition.Plage, Langues.GetTraduction("strPlage")));
            cboType.Items.Add(new ListBoxItem((int)TypesCondition.Entrée, Langues.GetTraduction("strEntrée")));
            if (cboEntreeExt.Items.Count > 0)
                cboType.Items.Add(new ListBoxItem((int)TypesCondition.EntreeExt, Langues.GetTraduction("strEntréeExt")));
            if (cboAutomatisme.Items.Count > 0)
                cboType.Items.Add(new ListBoxItem((int)TypesCondition.Automatisme, Langues.GetTraduction("strAutomatisme")));
            cboType.Items.Add(new ListBoxItem((int)TypesCondition.Evènement, Langues.GetTraduction("strEvenement")));
            if (cboCompteur.Items.Count > 0)
                cboType.Items.Add(new ListBoxItem((int)TypesCondition.Compteur, Langues.GetTraduction("strValeurCompteur")));
            cboType.Items.Add(new ListBoxItem((int)TypesCondition.NiveauSecurite, Langues.GetTraduction("strValeurNiveauSecurite")));
            cboType.Items.Add(new ListBoxItem((int)TypesCondition.Heure, Langues.GetTraduction("strHeure")));
            cboType.Items.Add(new ListBoxItem((int)TypesCondition.Date, Langues.GetTraduction("strDate")));
        }
        /// <summary>
        /// The position of each item is stored directly as Parametre: 0 means inactive and 1
        /// active, or 0 lower, 1 greater-or-equal and 2 equal. Reordering the items would change
        /// the meaning of saved conditions. Date offers only the first two comparisons.
        /// </summary>
        private void ChargementParametres()
        {
            object[] a;
            a = new object[]{Langues.GetTraduction("strInactive"),
                             Langues.GetTraduction("strActive") };

            cboPlageActive.Items.AddRange(a);
            cboEntreeActive.Items.AddRange(a);
            cboEntreeExtActive.Items.AddRange(a);

            cboAutomatismeActif.Items.Add(Langues.GetTraduction("strInactif"));
            cboAutomatismeActif.Items.Add(Langues.GetTraduction("strActif"));

            a = new object[]{Langues.GetTraduction("strInferieureA"),
                             Langues.GetTraduction("strSuperieureEgaleA"),            
                             Langues.GetTraduction("strEgaleA")};

            cboParamCompteur.Items.AddRange(a);
            cboParamHeure.Items.AddRange(a);
            cboParamNiveauSecu.Items.AddRange(a);

            cboParamDate.Items.Add(a[0]);
            cboParamDate.Items.Add(a[1]);
        }
        private void Chargements()
        {
            // All three queries and the two list calls use the same mdlDatabase object in
            // sequence, and it is closed at the end. Each query is read until Read returns false
            // before the next starts.
            mdlDatabase db = new mdlDatabase();
            // entrées externes
            db.Requete("SELECT IdIOCentrale,Libelle FROM IOExternes WHERE Type = 0 AND IdCentrale = " + Condition.IndexCentrale + " ORDER BY IdIO, IdIOCentrale");
            while (db.Read())
            {
                cboEntreeExt.Items.Add(new ListBoxItem(db.GetInt("IdIOCentrale"), db.GetString("Libelle")));
            }

            // automatismes
            db.Requete("SELECT IdAutomatismeCentrale,Libelle FROM Automatismes WHERE IdCentrale = " + Condition.IndexCentrale + " AND IdAutomatisme <> " + Condition.IndexAutomatisme + " ORDER BY IdAutomatismeCentrale");
            while (db.Read())
            {
                cboAutomatisme.Items.Add(new ListBoxItem(db.GetInt("IdAutomatismeCentrale"), db.GetString("Libelle")));
            }

            // compteurs
            db.Requete("SELECT IdCompteurCentrale,Libelle FROM Compteurs WHERE IdCentrale = " + Condition.IndexCentrale + " ORDER BY IdCompteurCentrale");
            while (db.Read())
            {
                cboCompteur.Items.Add(new ListBoxItem(db.GetInt("IdCompteurCentrale"), db.GetString("Libelle")));
            }

            // groupes
            foreach (Groupe groupe in db.GetGroupes())
            {
                cboGroupe.Items.Add(new ListBoxItem(groupe.Index, groupe.Libelle));
            }

            // plages
            foreach (PlageHoraire plage in db.GetPlagesHoraires())
            {
                cboPlage.Items.Add(new ListBoxItem(plage.Index, plage.Libelle));
            }


            // Fermer
            db.Close();
        }
        /// <summary>
        /// The position of each entry plus one is the stored input number, so entries must keep
        /// this order.
        /// </summary>
        private void ChargementEntrees()
        {

            cboEntree.Items.Add("Clock " + Langues.GetTraduction("strLecteur") + " 1");
            cboEntree.Items.Add("Clock " + Langues.GetTraduction("strLecteur") + " 2");
            cboEntree.Items.Add("Data " + Langues.GetTraduction("strLecteur") + " 1");
            cboEntree.Items.Add("Data " + Langues.GetTraduction("strLecteur") + " 2");
            cboEntree.Items.Add(Langues.GetTraduction("strCP") + " " + Langues.GetTraduction("strLecteur") + " 1");
            cboEntree.Items.Add(Langues.GetTraduction("strCP") + " " + Langues.GetTraduction("strLecteur") + " 2");
            cboEntree.Items.Add(Langues.GetTraduction("strBP") + " " + Langues.GetTraduction("strLecteur") + " 1");
            cboEntree.Items.Add(Langues.GetTraduction("strBP") + " " + Langues.GetTraduction("strLecteur") + " 2");
            cboEntree.Items.Add(Langues.GetTraduction("strSC") + " " + Langues.GetTraduction("strLecteur") + " 1");
            cboEntree.Items.Add(Langues.GetTraduction("strSC") + " " + Langues.GetTraduction("strLecteur") + " 2");
            cboEntree.Items.Add(Langues.GetTraduction("strAP"));
            cboEntree.Items.Add(Langues.GetTraduction("strTA"));

           
        }
        #endregion

        /// <summary>
        /// Complement is set to 0 first so that types without a complement, such as Plage or
        /// Entrée, do not keep a value from an earlier type. Setting DialogResult closes the modal
        /// dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Condition.Type = GetTypeCondition();
            Condition.Complement = 0;
            switch (Condition.Type)
            {
                case TypesCondition.Plage:                    
                    Condition.IndexRessource = GetIndexCombo(cboPlage) - 1; // index commencent à 1 non 0
                    Condition.Parametre = cboPlageActive.SelectedIndex;
                    break;
                case TypesCondition.Entrée:
                    Condition.IndexRessource = cboEntree.SelectedIndex + 1; // index commencent à 1 non 0
                    Condition.Parametre = cboEntreeActive.SelectedIndex;
                    break;
                case TypesCondition.EntreeExt:
                    Condition.IndexRessource = GetIndexCombo(cboEntreeExt);
                    Condition.Parametre = cboEntreeExtActive.SelectedIndex;
                    break;
                case TypesCondition.Automatisme:
                    Condition.IndexRessource = GetIndexCombo(cboAutomatisme) - 1;
                    Condition.Parametre = cboAutomatismeActif.SelectedIndex;
                    break;
                case TypesCondition.Evènement:
                    Condition.IndexRessource = GetIndexCombo(cboEvenement);
                    Condition.Parametre = (int)(cboLecteur.SelectedIndex);
                    // The association is applied only while its combo is visible; GetTypeEvenement
                    // hides it for event codes of 40 and above. Index 1 stores the identifier and
                    // sets bit 64. Any other non-zero index stores the group index and sets bit
                    // 128. Reader 3 with group 5 gives Parametre 131 and Complement 5.
                    if (cboAssociation.Visible)
                        if (cboAssociation.SelectedIndex != 0)
                            if (cboAssociation.SelectedIndex == 1)
                            {
                                Condition.Parametre |= 64;
                                Condition.Complement = (long)numIdentifiant.Value;
                            }
                            else
                            {
                                Condition.Parametre |= 128;
                                Condition.Complement = GetIndexCombo(cboGroupe);
                            }
                    break;
                case TypesCondition.Compteur:
                    Condition.IndexRessource = GetIndexCombo(cboCompteur);
                    Condition.Parametre = cboParamCompteur.SelectedIndex;
                    Condition.Complement = (long)numCompteur.Value;
                    break;
                case TypesCondition.NiveauSecurite:
                    Condition.IndexRessource = 0;
                    Condition.Parametre = cboParamNiveauSecu.SelectedIndex;
                    Condition.Complement = (long)(numNiveauSecu.Value - 1);
                    break;
                case TypesCondition.Heure:
                    Condition.IndexRessource = 0;
                    Condition.Parametre = cboParamHeure.SelectedIndex;
                    Condition.Complement = GetHeure();

                    break;
                case TypesCondition.Date:
                    Condition.IndexRessource = 0;
                    Condition.Parametre = cboParamDate.SelectedIndex;
                    Condition.Complement = GetDate();
                    break;

            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Exactly one panel is visible for a valid type. If no type is selected, GetIndexCombo
        /// returns 0 and the result depends on which TypesCondition value 0 is.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TypesCondition t = GetTypeCondition();

            panelPlage.Visible = (t == TypesCondition.Plage);
            panelEntree.Visible = (t == TypesCondition.Entrée);
            panelEntreesExt.Visible = (t == TypesCondition.EntreeExt);
            panelAutomatismes.Visible= (t == TypesCondition.Automatisme);
            panelEvenement.Visible = (t == TypesCondition.Evènement);
            panelCompteur.Visible = (t == TypesCondition.Compteur);
            panelNiveauSecurite.Visible = (t == TypesCondition.NiveauSecurite);
            panelHeure.Visible  = (t == TypesCondition.Heure);
            panelDate.Visible = (t == TypesCondition.Date);

          
        }

        private TypesCondition GetTypeCondition()
        {
            return (TypesCondition)GetIndexCombo(cboType);
        }

        /// <summary>
        /// Returns 0 when nothing is selected. Otherwise it casts the selected item to ListBoxItem,
        /// so it suits only combos filled with ListBoxItem objects.
        /// </summary>
        private int GetIndexCombo(ComboBox combo)
        {
            if (combo.SelectedIndex == -1)
                return 0;
            else
                return ((ListBoxItem)combo.SelectedItem).Index;
        }

        /// <summary>
        /// Selects the first item whose index matches. If none matches, the current selection stays
        /// unchanged. All items must be ListBoxItem, or the foreach cast fails.
        /// </summary>
        private void SetIndexCombo(ComboBox combo,int index)
        {
            foreach (ListBoxItem lbi in combo.Items)
            {
                if (lbi.Index == index)
                {
                    combo.SelectedItem = lbi; 
                    break;
                }
                    
            }
        }

        private void cboAssociation_SelectedIndexChanged(object sender, EventArgs e)
        {
            numIdentifiant.Visible = (cboAssociation.SelectedIndex == 1);
            cboGroupe.Visible = (cboAssociation.SelectedIndex == 2);
        }

        /// <summary>
        /// Event codes below 10 remove the group option and reset a group choice to none first, so
        /// that the index never points past the list. Codes 10 to 39 restore the group option at
        /// the end of the list. Codes of 40 and above reset the association to none and hide it.
        /// </summary>
        private void cboEvenement_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (GetTypeEvenement())
            {
                case 0:
                    if (cboAssociation.SelectedIndex == 2)
                        cboAssociation.SelectedIndex = 0;
                    cboAssociation.Items.Remove(strAssociationGroupe);
                    cboAssociation.Visible = true;
                    break;
                case 1:
                    if (cboAssociation.Items.IndexOf(strAssociationGroupe) == -1)
                        cboAssociation.Items.Add(strAssociationGroupe);
                    cboAssociation.Visible = true;
                    break;
                case 2:
                    cboAssociation.SelectedIndex = 0;
                    cboAssociation.Visible = false;
                    break;
            }
        }

        private int GetTypeEvenement()
        {
            int n = GetIndexCombo(cboEvenement);

            if (n < 10) return 0;
            if (n < 40) return 1;
            return 2;
        }

        private long GetHeure()
        {
            // The time is stored as its HHmm digits read as hexadecimal, so 14:30 gives "1430",
            // which becomes 0x1430 or 5168.
            return Int64.Parse(Heure.Value.ToString("HHmm"),NumberStyles.HexNumber);
        }

        private void SetHeure()
        {			
            try
            {
                // Formats Complement back to four hex digits, so 5168 gives "1430", which is
                // parsed as 14:30 on 1 January 2000. Any value that does not parse falls back to
                // midnight.
                string h = Condition.Complement.ToString("X04");
                Heure.Value = DateTime.Parse("2000/1/1 "+h.Substring(0,2)+":"+h.Substring(2,2));
            }
            catch 
            {
                Heure.Value = new DateTime(2000,1,1);
            }
		}

        private long GetDate()
        {
            DateTime date = Date.Value;
            // Only the date part is kept, because a new DateTime is built from year, month and
            // day, which drops the time of day.
            return Outils.GetNbSeconds(new DateTime(date.Year, Date.Value.Month, Date.Value.Day));
        }

        private void SetDate()
        {
            // Complement is read as seconds after 1 January 2000 and cast to int. This round-trips
            // with GetDate only if Outils.GetNbSeconds counts from that same point.
            Date.Value = new DateTime(2000, 1, 1) + new TimeSpan(0, 0, (int)Condition.Complement);
        }


        /// <summary>
        /// Closes with OK like a save, so the Condition fields are left untouched and the caller
        /// relies on DemandeSuppression.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            DemandeSuppression = true;
            DialogResult = DialogResult.OK;
        }
    }
}
