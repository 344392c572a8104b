/*
 * Asks which identifiers to delete and hands the choice back through public fields, which the
 * caller reads once the dialog closes with OK. PremierNumero carries the mode: 0 for the current
 * selection, a positive start number (with Quantite) for a typed range, -1 for unassigned
 * identifiers, -2 for all, and -3 for one type (with Type). Focusing an input control checks the
 * radio button it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmSuppressionIdentifiant : ucForm
    {
        /// <summary>
        /// premier numéro de la selection
        /// </summary>
        public Int64 PremierNumero = 0;

        /// <summary>
        /// quantité d'identifiants à supprimer
        /// </summary>
        public int Quantite = 0;

        /// <summary>
        /// Set only in modes other than unassigned, from a second yes/no question.
        /// </summary>
        public bool SupprimerUtilisateurs = false;

        /// <summary>
        /// type d'identifiants à supprimer
        /// </summary>
        public int Type = 0;

        public FrmSuppressionIdentifiant(bool eltSelectionne)
        {
            InitializeComponent();            
            ChargementListeTypes();
            // The selection option is offered only when the caller reports a selected element.
            rdSuppressionSelection.Enabled = eltSelectionne;
        }

        /// <summary>
        /// charge la liste de types d'identifiants
        /// </summary>
        private void ChargementListeTypes()
        {
            mdlDatabase dataBase = new mdlDatabase();
            List<TypeIdentifiant> types = dataBase.GetTypesIdentifiants();
            foreach (TypeIdentifiant t in types)        
                cboType.Items.Add(t);
            // With no types loaded, the by-type option is disabled, so the cast below never runs
            // on an empty list.
            if (cboType.Items.Count > 0)
                cboType.SelectedIndex = 0;
            else
            {
                cboType.Enabled = false;
                rdSuppressionType.Enabled = false;
            }
        }

        /// <summary>
        /// bouton OK, si lancement suppression
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Langues.GetTraduction("strSuppressionIdentifiant"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Unassigned mode skips the question about associated users.
                if (rdSuppressionNonAttribue.Checked) 
                    PremierNumero = -1;
                else
                {
                    SupprimerUtilisateurs = (MessageBox.Show(Langues.GetTraduction("strSuppressionUtilisateursAssocies"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                    if (rdSuppressionSelection.Checked)
                        PremierNumero = 0;
                    if (rdSuppressionSaisie.Checked)
                    {
                        // numPremier has a minimum of 1, so a typed start is always positive and
                        // cannot clash with the negative codes.
                        PremierNumero = (Int64) numPremier.Value;
                        Quantite = (int) numQuantite.Value;
                    }
                    if (rdSupprimerTout.Checked)
                        PremierNumero = -2;

                    if (rdSuppressionType.Checked)
                    {
                        PremierNumero = -3;
                        Type = ((TypeIdentifiant)cboType.SelectedItem).Index;
                    }
                }
                // Setting DialogResult closes the modal dialog; answering No to the first question
                // leaves it open.
                DialogResult = DialogResult.OK;
            }
        }

        private void numPremier_Enter(object sender, EventArgs e)
        {
            rdSuppressionSaisie.Checked = true;
        }

        private void numQuantite_Enter(object sender, EventArgs e)
        {
            rdSuppressionSaisie.Checked = true;
        }

        private void cboType_Enter(object sender, EventArgs e)
        {
            rdSuppressionType.Checked = true;
        }
    }
}
