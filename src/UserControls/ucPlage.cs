using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visor.UserControls
{
    /// <summary>
    /// Une ligne de ucPlages : le libellé du jour puis une barre de 720 pixels (24 h, 2 minutes par
    /// pixel) qui porte les créneaux (ucCreneau). Un clic-glissé sur une partie libre de la barre
    /// crée un créneau. La ligne des jours spéciaux montre à la place du libellé le choix de la
    /// liste (InitListesJours).
    /// </summary>
    public class ucPlage : UserControl
    {
        public delegate void SpecialDayModifiedHandler();

        /// <summary>
        /// Levé quand la liste de jours spéciaux choisie ou les jours fériés changent
        /// </summary>
        public event SpecialDayModifiedHandler OnSpecialDayModified;

        private Label lblLibelle;
        private ComboBox cboListesJours;
        private Panel pnlPlage;

        private List<ucCreneau> Creneaux = new List<ucCreneau>();

        /// <summary>
        /// Créneau en cours de création par la souris
        /// </summary>
        private ucCreneau CreneauCree;

        private bool _IsJoursFeries;

        public ucPlage()
        {
            InitializeComponent();
        }

        public string Libelle
        {
            get { return lblLibelle.Text; }
            set { lblLibelle.Text = value; }
        }

        /// <summary>
        /// Vrai : le libellé est un lien qui ouvre le calendrier des jours fériés
        /// </summary>
        public bool IsJoursFeries
        {
            get { return _IsJoursFeries; }
            set
            {
                _IsJoursFeries = value;
                lblLibelle.ForeColor = value ? Color.Blue : SystemColors.ControlText;
                lblLibelle.Cursor = value ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>
        /// Position de la barre horaire dans la ligne
        /// </summary>
        public int LocationPlage
        {
            get { return pnlPlage.Left; }
        }

        #region Listes de jours spéciaux
        /// <summary>
        /// Remplit le choix de la liste de jours spéciaux depuis ListesJoursSpeciaux.Liste ; la
        /// liste 1 (jours fériés) a sa propre ligne.
        /// </summary>
        public void InitListesJours()
        {
            cboListesJours.Items.Clear();
            cboListesJours.Items.Add(new ListBoxItem(0, Langues.GetTraduction("strAucune")));
            foreach (ListeJoursSpeciaux liste in ListesJoursSpeciaux.Liste)
                if (liste.Index != 1)
                    cboListesJours.Items.Add(new ListBoxItem(liste.Index, liste.Libelle));
            cboListesJours.SelectedIndex = 0;
            cboListesJours.Visible = true;
            lblLibelle.Visible = false;
        }

        /// <summary>
        /// 0 si aucune liste n'est choisie
        /// </summary>
        public int GetIndexListeJours()
        {
            if (cboListesJours.SelectedItem == null)
                return 0;
            return ((ListBoxItem)cboListesJours.SelectedItem).Index;
        }

        public string GetLibelleListeJours()
        {
            return cboListesJours.Text;
        }

        public void SetIndexListeJour(int idListe)
        {
            foreach (ListBoxItem item in cboListesJours.Items)
            {
                if (item.Index == idListe)
                {
                    cboListesJours.SelectedItem = item;
                    return;
                }
            }
            if (cboListesJours.Items.Count > 0)
                cboListesJours.SelectedIndex = 0;
        }

        private void cboListesJours_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sans liste choisie, les créneaux de cette ligne ne sont pas enregistrés
            pnlPlage.Enabled = GetIndexListeJours() > 0;
            if (OnSpecialDayModified != null)
                OnSpecialDayModified();
        }

        private void lblLibelle_Click(object sender, EventArgs e)
        {
            if (!_IsJoursFeries)
                return;

            FrmJoursFeries frmJoursFeries = new FrmJoursFeries();
            if (frmJoursFeries.ShowDialog() != DialogResult.OK)
                return;

            // La liste 1 en mémoire suit le calendrier enregistré
            foreach (ListeJoursSpeciaux liste in ListesJoursSpeciaux.Liste)
                if (liste.Index == 1)
                    liste.ListePeriodes = frmJoursFeries.ListeJoursFeries;
            if (OnSpecialDayModified != null)
                OnSpecialDayModified();
        }
        #endregion

        /// <summary>
        /// Met en évidence la ligne qui s'applique aujourd'hui
        /// </summary>
        public void SetActive(bool actif)
        {
            FontStyle style = actif ? FontStyle.Bold : FontStyle.Regular;
            lblLibelle.Font = new Font(lblLibelle.Font, style);
            cboListesJours.Font = new Font(cboListesJours.Font, style);
        }

        #region Créneaux
        /// <summary>
        /// Créneaux de gauche à droite, 8 caractères chacun (mmHHmmHH, fin de journée "0024")
        /// </summary>
        public string Sauvegarde()
        {
            string creneaux = "";
            foreach (ucCreneau creneau in Creneaux)
                creneaux += creneau.GetHeureDebut() + creneau.GetHeureFin();
            return creneaux;
        }

        /// <summary>
        /// Remplace les créneaux par ceux de la chaîne (format de Sauvegarde)
        /// </summary>
        public void Restaure(string creneaux)
        {
            foreach (ucCreneau creneau in Creneaux)
            {
                pnlPlage.Controls.Remove(creneau);
                creneau.Dispose();
            }
            Creneaux.Clear();

            creneaux = creneaux ?? "";
            for (int i = 0; i + 8 <= creneaux.Length && Creneaux.Count < MAX_CRENEAUX; i += 8)
                AjoutCreneau(new ucCreneau(creneaux.Substring(i, 8)));
        }

        /// <summary>
        /// Comme FrmPlage.MAX_CRENEAUX : la centrale garde 10 créneaux par jour
        /// </summary>
        private const int MAX_CRENEAUX = 10;

        private void AjoutCreneau(ucCreneau creneau)
        {
            creneau.OnDelete += new ucCreneau.DeleteHandler(creneau_OnDelete);
            Creneaux.Add(creneau);
            pnlPlage.Controls.Add(creneau);
            Chainage();
        }

        /// <summary>
        /// Trie les créneaux de gauche à droite et relie chacun à ses voisins, qui bornent ses
        /// déplacements.
        /// </summary>
        private void Chainage()
        {
            Creneaux.Sort(delegate(ucCreneau a, ucCreneau b) { return a.Left.CompareTo(b.Left); });
            for (int i = 0; i < Creneaux.Count; i++)
            {
                Creneaux[i].Avant = i > 0 ? Creneaux[i - 1] : null;
                Creneaux[i].Apres = i < Creneaux.Count - 1 ? Creneaux[i + 1] : null;
            }
        }

        private void creneau_OnDelete(ucCreneau creneau)
        {
            Creneaux.Remove(creneau);
            pnlPlage.Controls.Remove(creneau);
            creneau.Dispose();
            Chainage();
        }

        private void pnlPlage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Creneaux.Count >= MAX_CRENEAUX)
                return;

            CreneauCree = new ucCreneau(new Point(e.X, 5));
            AjoutCreneau(CreneauCree);
        }

        private void pnlPlage_MouseMove(object sender, MouseEventArgs e)
        {
            if (CreneauCree != null)
                CreneauCree.SetX(e.X);
        }

        private void pnlPlage_MouseUp(object sender, MouseEventArgs e)
        {
            if (CreneauCree == null)
                return;

            // Un simple clic sans glisser ne crée pas de créneau
            if (CreneauCree.Width <= 1)
                creneau_OnDelete(CreneauCree);
            CreneauCree = null;
        }
        #endregion

        #region Code généré par le Concepteur de composants
        private void InitializeComponent()
        {
            this.lblLibelle = new System.Windows.Forms.Label();
            this.cboListesJours = new System.Windows.Forms.ComboBox();
            this.pnlPlage = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblLibelle
            // 
            this.lblLibelle.Location = new System.Drawing.Point(3, 8);
            this.lblLibelle.Name = "lblLibelle";
            this.lblLibelle.Size = new System.Drawing.Size(144, 20);
            this.lblLibelle.TabIndex = 0;
            this.lblLibelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLibelle.Click += new System.EventHandler(this.lblLibelle_Click);
            // 
            // cboListesJours
            // 
            this.cboListesJours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListesJours.FormattingEnabled = true;
            this.cboListesJours.Location = new System.Drawing.Point(3, 8);
            this.cboListesJours.Name = "cboListesJours";
            this.cboListesJours.Size = new System.Drawing.Size(144, 21);
            this.cboListesJours.TabIndex = 1;
            this.cboListesJours.Visible = false;
            this.cboListesJours.SelectedIndexChanged += new System.EventHandler(this.cboListesJours_SelectedIndexChanged);
            // 
            // pnlPlage
            // 
            this.pnlPlage.BackColor = System.Drawing.Color.White;
            this.pnlPlage.Location = new System.Drawing.Point(150, 8);
            this.pnlPlage.Name = "pnlPlage";
            this.pnlPlage.Size = new System.Drawing.Size(720, 20);
            this.pnlPlage.TabIndex = 2;
            this.pnlPlage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlPlage_MouseDown);
            this.pnlPlage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPlage_MouseMove);
            this.pnlPlage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlPlage_MouseUp);
            // 
            // ucPlage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLibelle);
            this.Controls.Add(this.cboListesJours);
            this.Controls.Add(this.pnlPlage);
            this.Name = "ucPlage";
            this.Size = new System.Drawing.Size(872, 37);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
