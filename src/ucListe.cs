/*
 * Builds a vertical list of condition and action controls, each 16 pixels below the previous one,
 * and puts an operator control between each pair of consecutive conditions. Each added control
 * goes on the next free row, based on the current child count. When a child raises ElementDeleted,
 * it is removed along with its neighbouring operator, and the remaining children are repositioned
 * by their order in Controls. Callers read the contents back with 1-based indexes, and Updated
 * fires after each deletion.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Visor
{
    public partial class ucListe : UserControl
    {
        public delegate void UpdatedHandler();
        public event UpdatedHandler Updated;

        public int ConditionCount { get { return ListeConditions.Count; } }
        public int ActionCount { get { return ListeActions.Count; } }

        private List<ucCondition> ListeConditions = new List<ucCondition>();
        /// <summary>
        /// Operator i sits between condition i and condition i+1.
        /// </summary>
        private List<ucOperateur> ListeOperateurs = new List<ucOperateur>();
        private List<ucAction> ListeActions = new List<ucAction>();

        public ucListe()
        {
            InitializeComponent();
        }
        public void AjouteCondition(ucCondition condition)
        {
            // Uses the Et operator when the caller gives none.
            AjouteCondition(condition, TypesOperateur.Et);            
        }
        public void AjouteCondition(ucCondition condition, TypesOperateur typeOperateur)
        {
            // The operator is added before the condition so it takes the row above it, and only
            // from the second condition onward.
            if (ListeConditions.Count > 0)
            {
                ucOperateur temp = new ucOperateur(typeOperateur);
                temp.Location = GetLocation();
                ListeOperateurs.Add(temp);
                this.Controls.Add(temp);                
            }
            condition.UpdateTexte();
            condition.ElementDeleted += new ucCondition.ElementDeletedHandler(condition_ElementDeleted);
            condition.Location = GetLocation();
            ListeConditions.Add(condition);
            this.Controls.Add(condition);
        }
        private void condition_ElementDeleted(ucCondition sender)
        {
            // This must run before the condition leaves ListeConditions, because SupprimeOperateur
            // finds the operator through the condition's current index.
            SupprimeOperateur(sender);
            ListeConditions.Remove(sender);
            this.Controls.Remove(sender);
            if (ListeConditions.Count == 1 && ListeOperateurs.Count > 0)
            {
                this.Controls.Remove(ListeOperateurs[0]);
                ListeOperateurs.RemoveAt(0);
            }
            ReorganiseControles();
            if (Updated != null)
            {
                Updated();
            }
        }
        private void SupprimeOperateur(ucCondition condition)
        {
            int index = ListeConditions.IndexOf(condition);
            // Example: Controls A, op1, B, op2, C; deleting B (index 1) removes op1, leaving A,
            // op2, C.
            if (index > 0)
            {
                ucOperateur temp = ListeOperateurs[index - 1];
                ListeOperateurs.Remove(temp);
                this.Controls.Remove(temp);                
            }
            else if (index == 0 && ListeOperateurs.Count > 0)
            {
                // The first condition has no operator above it, so the one below it goes.
                ucOperateur temp = ListeOperateurs[0];
                ListeOperateurs.Remove(temp);
                this.Controls.Remove(temp);
            }
        }
        public Point GetLocation()
        {
            // The row comes from the child count, so three children put the next one at y = 48.
            // This depends on the rows staying packed, which ReorganiseControles restores after
            // each removal.
            return new Point(0, this.Controls.Count * 16);
        }
        private void ReorganiseControles()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                // The position follows each child's order in Controls, which closes the gap left
                // by a removed row.
                this.Controls[i].Top = i * 16;
            }
        }
        public void AjouteAction(ucAction action)
        {
            action.UpdateTexte();
            action.ElementDeleted += new ucAction.ElementDeletedHandler(action_ElementDeleted);
            action.Location = GetLocation();
            ListeActions.Add(action);
            this.Controls.Add(action);
        }
        private void action_ElementDeleted(ucAction sender)
        {
            ListeActions.Remove(sender);
            this.Controls.Remove(sender);
            ReorganiseControles();
            if (Updated != null)
            {
                Updated();
            }            
        }
        public string GetCondition(int index)
        {
            // Indexes are 1-based, so GetCondition(1) returns the first condition; an index above
            // the count returns an empty string.
            if (ListeConditions.Count < index)
            {
                return "";
            }
            return ListeConditions[index - 1].GetCondition();
        }
        public int GetOperateur(int index)
        {
            if (ListeOperateurs.Count < index)
            {
                // An index past the last operator returns 255 instead of an operator value.
                return 255;
            }
            return ListeOperateurs[index - 1].GetOperateur();
        }
        public string GetAction(int index)
        {
            if (ListeActions.Count < index)
            {
                return "";
            }
            return ListeActions[index - 1].GetAction();
        }
    }
}
