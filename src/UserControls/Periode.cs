/*
 * Holds a date range and a flag saying whether it repeats every year. A repeating range that has
 * already ended is moved one year forward when it is built, and the range can be tested against a
 * date or written as a fixed-width code.
 */
using System;

namespace Visor.UserControls
{
  public class Periode
  {
    public DateTime Debut;
    public DateTime Fin;
    public Boolean Renouvelable;

    public Periode(DateTime debut, DateTime fin, Boolean renouvelable)
    {
      this.Debut = debut;
      this.Fin = fin;
      this.Renouvelable = renouvelable;
      // The shift happens only once, so a repeating range that ended more than a year ago is still
      // in the past afterwards.
      if (this.Renouvelable && this.Debut < DateTime.Now && this.Fin < DateTime.Now)
      {
        this.Debut = this.Debut.AddYears(1);
        this.Fin = this.Fin.AddYears(1);
      }
    }
    
    public bool IsDateInPeriode(DateTime date)
    {
      return date >= this.Debut && date <= this.Fin;
    }

    public override string ToString()
    {
      // Gives 20 characters: six-digit start, "00", six-digit end, "00", then "01" or "00" for the
      // flag, then "00".
      return this.Debut.ToString("ddMMyy") + "00" + this.Fin.ToString("ddMMyy") + "00" + (Renouvelable ? "01" : "00") + "00";
    }
  }
}
