/*
 * Combo box entries for plans and plan elements. Each entry keeps its ids beside a label, and
 * ToString returns the label, so a ComboBox shows the text while SelectedItem still carries the
 * ids.
 */
namespace Visor
{
    #region Combos - Plans
    public class ComboItemPlan
    {
        public int IdPlan;
        public string Libelle;

        public ComboItemPlan(int idPlan, string libelle)
        {
            this.IdPlan = idPlan;
            this.Libelle = libelle;
        }

        public override string ToString()
        {
            return this.Libelle;
        }
    }

    public class ComboItemElement
    {
        public int IdElement;
        /// <summary>
        /// Lets an element entry point back to the plan it belongs to.
        /// </summary>
        public int IdPlan;
        public string Libelle;

        public ComboItemElement(int idElement, int idPlan, string libelle)
        {
            this.IdElement = idElement;
            this.IdPlan = idPlan;
            this.Libelle = libelle;
        }

        public override string ToString()
        {
            return this.Libelle;
        }
    }
    #endregion
}
