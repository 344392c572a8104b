/*
 * Filter criterion for readers. Filtre holds comma-separated reader ids; ChargementCritere lists
 * their labels one per line, and GetRequeteSQL turns the ids into an IN condition on
 * Evenements.IdLecteur.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
  public class ucCritereLecteur : ucCritere
  {
    public ucCritereLecteur(Critere critere)
      : base(critere)
    {
    }

    protected override void ChargementCritere()
    {
      Libelle.Text = Langues.GetTraduction("strCritereLecteur");
      if (this.Critere.Filtre == "")
      {
        LnkCritere.Text = Langues.GetTraduction("strNonDefini");
        return;
      }
      // An id that fails to parse ends the loop silently, so the link keeps only the labels added
      // before it.
      try
      {
        LnkCritere.Text = "";
        foreach (string id in this.Critere.Filtre.Split(','))
        {
          if (LnkCritere.Text != "")
          {
            LnkCritere.Text += "\n";
          }
          LnkCritere.Text += Lecteurs.GetLibelleLecteur(int.Parse(id));
        }
      }
      catch
      { 
      }
    }

    public override string GetRequeteSQL()
    {
      if (this.Critere.Filtre == "")
      {
        return "";
      }
      List<string> ids = new List<string>();
      foreach (string id in this.Critere.Filtre.Split(','))
      {
        int valeur;
        // Entries that are not integers are dropped, so only digits re-formatted from ints go into
        // the SQL text. If every entry is dropped, the method returns an empty condition.
        if (int.TryParse(id.Trim(), out valeur))
        {
          ids.Add(valeur.ToString());
        }
      }
      if (ids.Count == 0)
      {
        return "";
      }
      return "Evenements.[IdLecteur] IN (" + string.Join(",", ids) + ")";
    }
  }
}
