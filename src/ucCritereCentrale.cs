/*
 * Displays and filters a centrale criterion. Critere.Filtre holds comma-separated centrale ids;
 * ChargementCritere turns them into one label per line, and GetRequeteSQL turns them into an IN
 * clause on Evenements.IdCentrale. An empty filter means no restriction.
 */
namespace Visor {
    public class ucCritereCentrale : ucCritere
    {
        public ucCritereCentrale(Critere critere)
            : base(critere)
        {
        }

        protected override void ChargementCritere()
        {
            this.Libelle.Text = Langues.GetTraduction("strCritereCentrale");

            if (this.Critere.Filtre == "")
            {
                this.LnkCritere.Text = Langues.GetTraduction("strNonDefini");
            }
            else
            {
                // An id that fails to parse stops the loop silently, and the labels already added
                // are kept.
                try
                {
                    this.LnkCritere.Text = "";

                    foreach (string strValeur in this.Critere.Filtre.Split(','))
                    {
                        if (this.LnkCritere.Text != "")
                            this.LnkCritere.Text += "\n";

                        this.LnkCritere.Text += Centrale.GetLibelle(int.Parse(strValeur));
                    }
                }
                catch
                { }
            }
        }

        public override string GetRequeteSQL()
        {
            if (this.Critere.Filtre == "")
                return "";

            string[] valeurs = this.Critere.Filtre.Split(',');

            // Each id is parsed and printed again, so only integers reach the SQL text, and a bad
            // id throws here. Example: "3, 7" becomes "IN (3,7)".
            for (int i = 0; i < valeurs.Length; i++)
                valeurs[i] = int.Parse(valeurs[i]).ToString(System.Globalization.CultureInfo.InvariantCulture);

            return "Evenements.[IdCentrale] IN (" + string.Join(",", valeurs) + ")";
        }
    }
}
