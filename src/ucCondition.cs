/*
 * Shows one configured condition as a clickable link label and turns it into a compact hex code.
 * The public fields hold the raw values; UpdateTexte builds a translated sentence by switching on
 * Type, and some branches query the database or helper classes for names. The constructors never
 * call UpdateTexte, so the label stays blank until the owner calls it. A click opens FrmCondition
 * on this same control, and after OK the control either raises ElementDeleted or rebuilds its
 * text. GetCondition packs the fields into a string.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Visor
{
    public class ucCondition : LinkLabel
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing delegate for ElementDeleted; it is null while nobody is subscribed, which the
        /// click handler checks.
        /// </summary>
        private ucCondition.ElementDeletedHandler elementDeleted;
        public TypesCondition Type;
        public int IndexRessource;
        /// <summary>
        /// Meaning depends on Type: 1 means active for Plage, Entrée, EntreeExt and Automatisme; 0,
        /// 1 or other picks the comparison for Compteur, NiveauSecurite, Heure and Date; for
        /// Evènement the low six bits are a reader number and bits 64 and 128 are flags.
        /// </summary>
        public int Parametre;
        /// <summary>
        /// Value whose meaning depends on Type: a counter value, a zero-based level, an hour and
        /// minute packed into two bytes, a number of seconds after 1 January 2000, an identifier or
        /// a group index.
        /// </summary>
        public long Complement;
        public int IndexCentrale;
        public int IndexAutomatisme;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoSize = true;
            this.Size = new System.Drawing.Size(100, 23);
            this.Click += new System.EventHandler(this.ucCondition_Click);
            this.ResumeLayout(false);
        }

        public event ucCondition.ElementDeletedHandler ElementDeleted
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.elementDeleted += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.elementDeleted -= value;
            }
        }

        public ucCondition(TypesCondition type, int indexRessource, int parametre, long complement, int indexCentrale, int indexAutomatisme)
        {
            // Fields are set before InitializeComponent, which only sets size, autosize and the
            // Click handler and does not build Text.
            this.Type = type;
            this.IndexRessource = indexRessource;
            this.Parametre = parametre;
            this.Complement = complement;
            this.IndexCentrale = indexCentrale;
            this.IndexAutomatisme = indexAutomatisme;
            this.InitializeComponent();
        }

        public ucCondition(int indexCentrale, int indexAutomatisme)
        {
            // The short constructor starts a new condition as an event on all readers: Parametre 0
            // gives reader 0, shown as all readers.
            this.Type = TypesCondition.Evènement;
            this.IndexRessource = 0;
            this.Parametre = 0;
            this.Complement = 0L;
            this.IndexCentrale = indexCentrale;
            this.IndexAutomatisme = indexAutomatisme;
            this.InitializeComponent();
        }

        public void UpdateTexte()
        {
            this.Text = Langues.GetTraduction("strSi") + " " + this.GetTypeCondition();
        }

        private string GetTypeCondition()
        {
            switch (this.Type)
            {
                case TypesCondition.Plage:
                    // PlageHoraire.GetLibelle gets IndexRessource + 1, so here the index is
                    // zero-based; Entrée uses 1 to 12 as stored.
                    return Langues.GetTraduction("strPlage") + " " + PlageHoraire.GetLibelle(this.IndexRessource + 1) + " " + this.GetActive();
                case TypesCondition.Entrée:
                    return Langues.GetTraduction("strEntrée") + " " + this.GetEntree() + " " + this.GetActive();
                case TypesCondition.EntreeExt:
                    return Langues.GetTraduction("strEntréeExt") + " " + this.GetEntreeExt() + " " + this.GetActive();
                case TypesCondition.Automatisme:
                    return this.GetAutomatisme() + " " + this.GetActif();
                case TypesCondition.Evènement:
                    return this.GetEvenement();
                case TypesCondition.Compteur:
                    return this.GetCompteur();
                case TypesCondition.NiveauSecurite:
                    return this.GetNiveauSecurite();
                case TypesCondition.Heure:
                    return this.GetHeure();
                case TypesCondition.Date:
                    return this.GetDate();
                default:
                    // An unknown Type yields an empty suffix, so the text is only the translated
                    // "if" word and a space.
                    return "";
            }
        }

        private string GetActive()
        {
            if (this.Parametre == 1)
                return Langues.GetTraduction("strActive");
            return Langues.GetTraduction("strInactive");
        }

        private string GetActif()
        {
            if (this.Parametre == 1)
                return Langues.GetTraduction("strActif");
            return Langues.GetTraduction("strInactif");
        }

        private string GetEntree()
        {
            // Values 1 to 12 map to fixed input names; any other value gives an empty name with no
            // error.
            switch (this.IndexRessource)
            {
                case 1:
                    return "Clock " + Langues.GetTraduction("strLecteur") + " 1";
                case 2:
                    return "Clock " + Langues.GetTraduction("strLecteur") + " 2";
                case 3:
                    return "Data " + Langues.GetTraduction("strLecteur") + " 1";
                case 4:
                    return "Data " + Langues.GetTraduction("strLecteur") + " 2";
                case 5:
                    return Langues.GetTraduction("strCP") + " " + Langues.GetTraduction("strLecteur") + " 1";
                case 6:
                    return Langues.GetTraduction("strCP") + " " + Langues.GetTraduction("strLecteur") + " 2";
                case 7:
                    return Langues.GetTraduction("strBP") + " " + Langues.GetTraduction("strLecteur") + " 1";
                case 8:
                    return Langues.GetTraduction("strBP") + " " + Langues.GetTraduction("strLecteur") + " 2";
                case 9:
                    return Langues.GetTraduction("strSC") + " " + Langues.GetTraduction("strLecteur") + " 1";
                case 10:
                    return Langues.GetTraduction("strSC") + " " + Langues.GetTraduction("strLecteur") + " 2";
                case 11:
                    return Langues.GetTraduction("strAP");
                case 12:
                    return Langues.GetTraduction("strTA");
                default:
                    return "";
            }
        }

        private string GetEntreeExt()
        {
            string str = "";
            mdlDatabase mdlDatabase = new mdlDatabase();
            mdlDatabase db = mdlDatabase;
            // The query filters on both the input number and the unit; if no row matches, the name
            // stays empty.
            db.Requete("SELECT Libelle FROM IOExternes WHERE Type = 0 AND IdIOCentrale = " + (object)this.IndexRessource + " AND IdCentrale = " + (object)this.IndexCentrale);
            if (db.Read())
                str = db.GetString("Libelle");
            // mdlDatabase and db point to the same object, so this closes the connection used by
            // the query above.
            mdlDatabase.Close();
            return str;
        }

        private string GetAutomatisme()
        {
            string str = "";
            mdlDatabase mdlDatabase = new mdlDatabase();
            mdlDatabase db = mdlDatabase;
            // The automation is looked up with IndexRessource + 1, matching the zero-based use in
            // the Plage branch.
            db.Requete("SELECT Libelle FROM Automatismes WHERE IdAutomatismeCentrale = " + (object)(this.IndexRessource + 1) + " AND IdCentrale = " + (object)this.IndexCentrale);
            if (db.Read())
                str = db.GetString("Libelle");
            mdlDatabase.Close();
            return Langues.GetTraduction("strAutomatisme") + " " + str;
        }

        private string GetCompteur()
        {
            string str1 = "";
            mdlDatabase mdlDatabase = new mdlDatabase();
            mdlDatabase db = mdlDatabase;
            db.Requete("SELECT Libelle FROM Compteurs WHERE IdCompteurCentrale = " + (object)this.IndexRessource + " AND IdCentrale = " + (object)this.IndexCentrale);
            if (db.Read())
                str1 = db.GetString("Libelle");
            mdlDatabase.Close();
            string str2 = Langues.GetTraduction("strValeurCompteur") + " " + str1 + " " + this.GetComplement(this.Complement.ToString());
            return str2;
        }

        private string GetComplement(string complement)
        {
            // Example: Parametre 0 with value 10 reads "less than 10", 1 reads "greater than or
            // equal to 10", and any other value reads "equal to 10".
            switch (this.Parametre)
            {
                case 0:
                    return Langues.GetTraduction("strInferieureA") + " " + complement;
                case 1:
                    return Langues.GetTraduction("strSuperieureEgaleA") + " " + complement;
                default:
                    return Langues.GetTraduction("strEgaleA") + " " + complement;
            }
        }

        private string GetEvenement()
        {
            // Parametre % 64 picks the reader, where 0 means all readers; for example 70 gives
            // reader 6, and since 70 & 64 is non-zero the identifier is appended.
            string str = Langues.GetTraduction("strEvenement") + " - " + (this.Parametre % 64 == 0 ? Langues.GetTraduction("strTousLecteurs") : Lecteurs.GetLibelleLecteur(this.IndexCentrale, this.Parametre % 64)) + " - " + TypeEvenements.GetLibelle(this.IndexRessource);
            // Bit 64 is tested first, so when both flags are set only the identifier is shown and
            // the group is ignored.
            if ((this.Parametre & 64) > 0)
                return str + " - " + Langues.GetTraduction("strIdentifiant") + " " + this.Complement.ToString();
            if ((this.Parametre & 128) > 0)
                return str + " - " + Groupe.GetLibelle((int)this.Complement);
            return str;
        }

        private string GetNiveauSecurite()
        {
            // Complement is shown plus one, so a stored 0 appears as level 1.
            return Langues.GetTraduction("strValeurNiveauSecurite") + " " + this.GetComplement((this.Complement + 1L).ToString());
        }

        private string GetHeure()
        {
            return Langues.GetTraduction("strHeure") + " " + this.GetComplement(this.GetHeures() + ":" + this.GetMinutes());
        }

        private string GetHeures()
        {
            // The high byte is the hour and the low byte the minutes, each printed as two hex
            // digits; 2352 gives 2352 / 256 = 9 and 2352 % 256 = 48, shown as "09:30".
            return (this.Complement / 256L).ToString("X02");
        }

        private string GetMinutes()
        {
            return (this.Complement % 256L).ToString("X02");
        }

        private string GetDate()
        {
            // Complement counts seconds after 1 January 2000 and is cast to int; 86400 gives 2
            // January 2000, printed as a short date in the current culture.
            return Langues.GetTraduction("strDate") + " " + this.GetComplement((new DateTime(2000, 1, 1) + new TimeSpan(0, 0, (int)this.Complement)).ToString("d"));
        }

        private void ucCondition_Click(object sender, EventArgs e)
        {
            FrmCondition frmCondition = new FrmCondition(this, true);
            // Any result other than OK leaves the control unchanged.
            if (frmCondition.ShowDialog() != DialogResult.OK)
                return;
            if (frmCondition.DemandeSuppression)
            {
                // If deletion was asked for but nobody subscribed, nothing happens and the text is
                // not refreshed.
                if (this.elementDeleted == null)
                    return;
                this.elementDeleted(this);
            }
            else
                this.UpdateTexte();
        }

        public string GetCondition()
        {
            // Layout: Type as two hex digits, a literal "00", IndexRessource and Parametre as two
            // hex digits each, then Outils.GetLong of Complement; X02 only pads, so a value above
            // 255 widens its part and shifts everything after it.
            return ((int)this.Type).ToString("X02") + "00" + this.IndexRessource.ToString("X02") + this.Parametre.ToString("X02") + Outils.GetLong(this.Complement);
        }

        /// <summary>
        /// Handlers receive the control to delete, so one handler can serve many conditions.
        /// </summary>
        public delegate void ElementDeletedHandler(ucCondition sender);
    }
}
