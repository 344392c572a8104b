/*
 * Dialog for choosing one element from the plans it is given. The plan list filters the element
 * list, typed text moves the selection to the first matching label, and the search button stays
 * enabled only while an element is selected. On confirmation the element's plan and element
 * identifiers are left in the public fields and DialogResult is set to OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmRechercheElement : ucForm
    {
        List<ucPlan> ListePlans;

        public FrmRechercheElement(List<ucPlan> listePlans)
        {
            // Assigned before loading because setting the plan list's selected index fires the
            // plan handler, which walks this list.
            ListePlans = listePlans;
            InitializeComponent();
            ChargementListePlans();
        }

        #region Variables
        public int SelectedPlan = 0;
        public int SelectedItem = 0;
        #endregion

        #region Chargements
        private void ChargementListePlans()
        {
            // Entry 0 stands for all plans; the plan handler tests the position 0, not this
            // identifier.
            cboPlans.Items.Add(new ComboItemPlan(0, Langues.GetTraduction("strTous")));
            foreach (ucPlan plan in ListePlans)
            {
                cboPlans.Items.Add(new ComboItemPlan(plan.Index, plan.Libelle));
            }
            cboPlans.SelectedIndex = 0;
        }
        #endregion

        #region Evenements
        private void cboPlans_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboElements.Items.Clear();
            btnRechercher.Enabled = false;

            foreach (ucPlan plan in ListePlans)
            {
                if (cboPlans.SelectedIndex == 0)
                {
                    // With all plans selected, every plan's elements are appended in list order;
                    // otherwise only the plan whose index matches is loaded.
                    ChargementElementsPlan(plan);
                }
                else if (plan.Index == GetSelectedPlan().IdPlan)
                {
                    ChargementElementsPlan(plan);
                    break;
                }
            }
        }
        #endregion

        #region Fonction diverses
        private ComboItemPlan GetSelectedPlan()
        {
            return (ComboItemPlan)cboPlans.SelectedItem;
        }
        private ComboItemElement GetSelectedItem()
        {
            return (ComboItemElement)cboElements.SelectedItem;
        }

        private void ChargementElementsPlan(ucPlan plan)
        {
            foreach (ucElement item in plan.ListeElements)
            {
                // Each entry carries its own plan index, so under all plans the confirmed plan is
                // still the element's own plan.
                cboElements.Items.Add(new ComboItemElement(item.Index, plan.Index, item.Texte));
            }
            if (cboElements.Items.Count > 0)
                cboElements.SelectedIndex = 0;
        }
        #endregion

        private void txtElement_TextChanged(object sender, EventArgs e)
        {
            foreach (ComboItemElement item in cboElements.Items)
            {
                // Case-insensitive substring match where the first hit in list order wins; an
                // empty box matches the first element.
                if (item.Libelle.ToUpper().Contains(txtElement.Text.ToUpper()))
                {
                    cboElements.SelectedItem = item;
                    return;
                }
            }
            // No match clears the selection, which disables the search button.
            cboElements.SelectedIndex = -1;
        }

        private void cboElement_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRechercher.Enabled = (cboElements.SelectedIndex != -1);
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            SelectedPlan = GetSelectedItem().IdPlan;
            SelectedItem = GetSelectedItem().IdElement;
            DialogResult = DialogResult.OK;
        }
    }

}
