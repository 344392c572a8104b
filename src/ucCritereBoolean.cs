/*
 * Filter criterion for a yes/no field. It shows "yes", "no" or "not defined" from Filtre, and
 * turns the same value into a SQL condition that tests whether the field is zero.
 */
using System.Windows.Forms;

namespace Visor
{
  public class ucCritereBoolean : ucCritere
  {
    public ucCritereBoolean(Critere critere)
      : base(critere)
    {
    }

    protected override void ChargementCritere()
    {
      Libelle.Text = Langues.GetTraduction("strCritereBoolean") + " " + this.Critere.Libelle;
      if (this.Critere.Filtre != "")
      {
        LnkCritere.Text = Langues.GetOuiNon(this.Critere.Filtre == "1");
      }
      else
      {
        LnkCritere.Text = Langues.GetTraduction("strNonDefini");
      }
    }

    public override string GetRequeteSQL()
    {
      if (this.Critere.Filtre == "")
      {
        return "";
      }
      // "Accompagne" is not tested as a column. Instead it checks the two accompanier ids, and a
      // row counts as accompanied when either one is non-zero.
      if (this.Critere.Champ == "Accompagne")
      {
        return this.Critere.Filtre == "1" ? "IdAccompagnateur <> 0 OR IdGroupeAccompagnateur <> 0" : "IdAccompagnateur = 0 AND IdGroupeAccompagnateur = 0";
      }
      return this.Critere.Champ + (this.Critere.Filtre == "1" ? " <> 0" : " = 0");
    }
  }
}
