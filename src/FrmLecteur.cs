/*
 * Edits one row of the Lecteurs table, chosen by the int in the tree node's Tag. On Load it fills
 * the time-range lists, reads the row, copies each public field of TypeLecteur from its column by
 * reflection and sets the controls, clamping values that do not fit. While Chargement is true, the
 * change handlers ignore the events raised by this filling. The badge format lives in TypeLec: a
 * type change resets it, and the format dialogs replace it only when validated. OK writes a single
 * UPDATE built from parallel column and value lists, then refreshes the cached Lecteur and the
 * tree node, and calls MajCentrales.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Configuration d'un lecteur (ligne de la table Lecteurs) ; le Tag du noeud est IdLecteur.
    /// Plusieurs lecteurs peuvent être ouverts à la fois.
    /// </summary>
    public class FrmLecteur : FormPerso
    {
        private TreeNode Node;
        /// <summary>
        /// IdLecteur comes from the node; IdCentrale and Position are read from the row and passed
        /// to the format dialogs and the main-reader test.
        /// </summary>
        private int IdLecteur, IdCentrale, Position;
        // Format du badge (colonnes Type à NumeroLecteur4), modifié par FrmWiegand et FrmTypePerso
        private TypeLecteur TypeLec = new TypeLecteur();
        /// <summary>
        /// Stays true until ChargementLecteur ends, so handlers fired by programmatic selection do
        /// not overwrite TypeLec.
        /// </summary>
        private bool Chargement = true;

        private System.ComponentModel.IContainer components = null;
        private Label lblLibelle;
        private ucTextBox txtLibelle;
        private CheckBox chkActif;
        private GroupBox grpType;
        private ComboBox cboType;
        private Button btnFormat;
        private Label lblNombreBits;
        private NumericUpDown numNombreBits;
        private GroupBox grpPorte;
        private Label lblTempoCommande;
        private NumericUpDown numTempoCommande;
        private CheckBox chkFinCommande;
        private Label lblAPB;
        private ComboBox cboAPB;
        private CheckBox chkDecomptePassages;
        private GroupBox grpEntrees;
        private Label lblBP;
        private ComboBox cboEntreeBP;
        private ComboBox cboPlageBP;
        private Label lblCP;
        private ComboBox cboEntreeCP;
        private Label lblTempoCP;
        private NumericUpDown numTempoCP;
        private Label lblSC;
        private ComboBox cboEntreeSC;
        private GroupBox grpAlarme;
        private Label lblNbPassage;
        private NumericUpDown numNbPassage;
        private Label lblTempoBadge;
        private NumericUpDown numTempoBadge;
        private Label lblSortie;
        private ComboBox cboSortieAlarme;
        private Label lblTempoSortie;
        private NumericUpDown numTempoSortie;
        private GroupBox grpAccompagnateur;
        private ComboBox cboPlageAccompagnateur;
        private Label lblTempoAccompagnateur;
        private NumericUpDown numTempoAccompagnateur;
        private GroupBox grpModes;
        private Label lblNiveau1;
        private ComboBox cboMode1;
        private ComboBox cboPlage1;
        private Label lblNiveau2;
        private ComboBox cboMode2;
        private ComboBox cboPlage2;
        private Label lblNiveau3;
        private ComboBox cboMode3;
        private ComboBox cboPlage3;
        private Button btnOK;
        private Button btnAnnuler;

        /// <summary>
        /// The node's Tag must be a boxed int, or the cast throws.
        /// </summary>
        public FrmLecteur(TreeNode node)
        {
            Node = node;
            IdLecteur = (int)node.Tag;

            InitializeComponent();

            // Adding the Tag to Name gives each open reader window its own name.
            Name = "FrmLecteur" + node.Tag;
            Text = node.Text;
            // Active le bouton OK si l'utilisateur peut modifier
            btnOK.Visible = Droits.IsTotalControl("FrmLecteur");
        }

        /// <summary>
        /// Runs after the constructor, once the controls exist.
        /// </summary>
        private void FrmLecteur_Load(object sender, EventArgs e)
        {
            ChargementLecteur();
        }

        /// <summary>
        /// Nom de la colonne de Lecteurs qui tient un champ de TypeLecteur : le même, sauf DebutSite/FinSite
        /// (DebutCodeSite/FinCodeSite)
        /// </summary>
        private static string Colonne(FieldInfo champ)
        {
            // Replace affects every occurrence: DebutSite becomes DebutCodeSite, and any other
            // field containing "Site" would be renamed the same way.
            return champ.Name.Replace("Site", "CodeSite");
        }

        /// <summary>
        /// Field-by-field copy, so a format dialog works on the copy and TypeLec changes only when
        /// the dialog returns OK.
        /// </summary>
        private static TypeLecteur Copie(TypeLecteur source)
        {
            TypeLecteur copie = new TypeLecteur();
            foreach (FieldInfo champ in typeof(TypeLecteur).GetFields())
                champ.SetValue(copie, champ.GetValue(source));
            return copie;
        }

        /// <summary>
        /// Chargement des paramètres du lecteur
        /// </summary>
        private void ChargementLecteur()
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                // La plage 0 ne limite pas la fonction : son libellé dépend de la liste
                List<PlageHoraire> plages = db.GetPlagesHoraires();
                // Each list gets its own index-0 entry with its own label, followed by the same
                // time ranges.
                RemplitPlages(cboPlageBP, "strFonctionnementPermanent", plages);
                RemplitPlages(cboPlageAccompagnateur, "strToujoursAccompagnes", plages);
                RemplitPlages(cboPlage1, "strFonctionnementPermanent", plages);
                RemplitPlages(cboPlage2, "strFonctionnementPermanent", plages);
                RemplitPlages(cboPlage3, "strFonctionnementPermanent", plages);

                db.Requete("SELECT * FROM Lecteurs WHERE IdLecteur = ?", IdLecteur);
                // When no row is found, the finally block still closes the database, but
                // UpdateType is skipped and Chargement stays true.
                if (!db.Read()) return;

                // Field order from GetFields is reused in btnOK_Click, so loading and saving see
                // the same columns.
                foreach (FieldInfo champ in typeof(TypeLecteur).GetFields())
                    champ.SetValue(TypeLec, db.GetInt(Colonne(champ)));
                IdCentrale = db.GetInt("IdCentrale");
                Position = db.GetInt("PositionCentrale");

                txtLibelle.Text = db.GetString("Libelle");
                chkActif.Checked = db.GetBool("Actif");
                Selection(cboType, TypeLec.Type);
                Valeur(numTempoCommande, db.GetInt("TempoCommandeOuverture"));
                chkFinCommande.Checked = db.GetBool("FinCommande");
                Selection(cboAPB, db.GetInt("APB"));
                chkDecomptePassages.Checked = db.GetInt("DecomptePassages") != 0;
                // Entrées : 0 aucune, sinon type de contact + 1 (comme EntreeAP/EntreeTA des centrales)
                Selection(cboEntreeBP, db.GetInt("EntreeBP"));
                // An index matching no entry leaves the index-0 entry selected by RemplitPlages.
                SelectionPlage(cboPlageBP, db.GetInt("PlageBP"));
                Selection(cboEntreeCP, db.GetInt("EntreeCP"));
                Valeur(numTempoCP, db.GetInt("TempoCP"));
                Selection(cboEntreeSC, db.GetInt("EntreeSC"));
                Valeur(numNbPassage, db.GetInt("NbPassageBadgeAlarme"));
                Valeur(numTempoBadge, db.GetInt("TempoBadgeAlarme"));
                // Sorties d'automatisme 5 et 6 de la centrale, gardées moins 5 (Centrale.CreationImage)
                Selection(cboSortieAlarme, db.GetInt("SortieCommandeAlarme"));
                Valeur(numTempoSortie, db.GetInt("TempoCommandeAlarme"));
                SelectionPlage(cboPlageAccompagnateur, db.GetInt("PlageAccompagnateur"));
                Valeur(numTempoAccompagnateur, db.GetInt("TempoAccompagnateur"));
                Selection(cboMode1, db.GetInt("Mode1"));
                SelectionPlage(cboPlage1, db.GetInt("Plage1"));
                Selection(cboMode2, db.GetInt("Mode2"));
                SelectionPlage(cboPlage2, db.GetInt("Plage2"));
                Selection(cboMode3, db.GetInt("Mode3"));
                SelectionPlage(cboPlage3, db.GetInt("Plage3"));

                // Seul le lecteur principal de sa porte envoie BP, CP et modes à la centrale (Centrale.CreationImage) :
                // le premier lecteur du module plus LecteurMemeComportement
                bool principal = db.GetInt("LecteurMemeComportement") + Centrale.GetPremierLecteurModule(Position) == Position;
                cboEntreeBP.Enabled = cboPlageBP.Enabled = principal;
                cboEntreeCP.Enabled = numTempoCP.Enabled = principal;
                grpModes.Enabled = principal;
            }
            finally
            {
                db.Close();
            }
            // Shows the format button or the bit count for the loaded type; clearing Chargement
            // afterwards lets user changes reach TypeLec.
            UpdateType();
            Chargement = false;
        }

        private static void RemplitPlages(ComboBox cbo, string libelleZero, List<PlageHoraire> plages)
        {
            cbo.Items.Add(new PlageHoraire(0, Langues.GetTraduction(libelleZero)));
            cbo.Items.AddRange(plages.ToArray());
            cbo.SelectedIndex = 0;
        }

        private static void SelectionPlage(ComboBox cbo, int index)
        {
            foreach (PlageHoraire plage in cbo.Items)
                if (plage.Index == index)
                    cbo.SelectedItem = plage;
        }

        private static void Selection(ComboBox cbo, int index)
        {
            // An out-of-range stored value selects the first item: index 5 on a three-item list,
            // or -1, gives 0.
            cbo.SelectedIndex = index >= 0 && index < cbo.Items.Count ? index : 0;
        }

        private static void Valeur(NumericUpDown num, int valeur)
        {
            // Clamps to the control's range, for example 300 on a maximum of 255 gives 255.
            // Outside loading, the ValueChanged this raises on numNombreBits writes the clamped
            // value back into TypeLec.NombreBits.
            num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, valeur));
        }

        /// <summary>
        /// Types 0 (clavier), 4 et 6 : seul le nombre de bits ou de caractères est envoyé.
        /// Les autres ont un format, édité par FrmWiegand (1, 2) ou FrmTypePerso (3, 5, 7).
        /// </summary>
        private void UpdateType()
        {
            bool nombreSeul = TypeLec.Type == 0 || TypeLec.Type == 4 || TypeLec.Type == 6;
            btnFormat.Visible = !nombreSeul;
            lblNombreBits.Visible = numNombreBits.Visible = nombreSeul;
            // Type 4 counts bits, types 0 and 6 count characters.
            lblNombreBits.Text = Langues.GetTraduction(TypeLec.Type == 4 ? "strNombreBitsARecevoir" : "strNombreCaractèresARecevoir");
            Valeur(numNombreBits, TypeLec.NombreBits);
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Chargement) return;
            // The stored type code is the combo index, so the item order in cboType defines the
            // codes.
            TypeLec.Type = cboType.SelectedIndex;
            // Un Wiegand standard part du format 26 ou 34 bits avec code site
            if (TypeLec.Type == 1 || TypeLec.Type == 2)
            {
                // Type 1 starts at 26 bits and type 2 at 34, with the site code in bits 2 to 9 and
                // no distributor code.
                TypeLec.NombreBits = TypeLec.Type == 1 ? 26 : 34;
                TypeLec.DebutSite = 2;
                TypeLec.FinSite = 9;
                TypeLec.DebutDistributeur = 0;
                TypeLec.FinDistributeur = 0;
                // With 26 bits this gives badge bits 10 to 25, parity 1 over bits 1 to 13 and
                // parity 2 over bits 14 to 26.
                FormatWiegand(TypeLec);
            }
            UpdateType();
        }

        /// <summary>
        /// Complète un Wiegand standard après FrmWiegand (qui ne fixe que la longueur, le code site en bits 2 à 9
        /// et le code distributeur en bits 10 à 13) : numéro jusqu'à l'avant-dernier bit, parité paire sur la
        /// première moitié et impaire sur la seconde
        /// </summary>
        private static void FormatWiegand(TypeLecteur t)
        {
            // With a distributor code in bits 10 to 13, the badge number starts at bit 14.
            t.DebutBadge = t.DebutDistributeur > 0 ? t.FinDistributeur + 1 : 10;
            t.FinBadge = t.NombreBits - 1;
            t.Parites = 2;
            t.DebutParite1 = 1;
            // Integer division: 27 bits give parity ranges 1 to 13 and 14 to 27.
            t.FinParite1 = t.NombreBits / 2;
            t.DebutParite2 = t.NombreBits / 2 + 1;
            t.FinParite2 = t.NombreBits;
            t.DebutNumeroLecteur = 0;
            t.FinNumeroLecteur = 0;
        }

        private void numNombreBits_ValueChanged(object sender, EventArgs e)
        {
            if (!Chargement) TypeLec.NombreBits = (int)numNombreBits.Value;
        }

        /// <summary>
        /// Édition du format sur une copie, gardée si la fenêtre est validée
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            TypeLecteur copie = Copie(TypeLec);
            bool standard = copie.Type == 1 || copie.Type == 2;
            // btnFormat is hidden for types 0, 4 and 6, so FrmTypePerso is reached only for types
            // 3, 5 and 7.
            Form frm = standard ? (Form)new FrmWiegand(copie.NombreBits, true, true, copie, IdCentrale)
                                : new FrmTypePerso(copie, IdCentrale, Position, txtLibelle.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // FrmWiegand sets only the length, site and distributor, so the badge and parity
                // ranges are derived here before the copy is kept.
                if (standard) FormatWiegand(copie);
                TypeLec = copie;
            }
            // Disposed whatever the dialog result; on cancel TypeLec stays as it was.
            frm.Dispose();
        }

        /// <summary>
        /// Enregistre le lecteur, met à jour la liste des lecteurs et l'arbre, puis les centrales
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // colonnes and valeurs are parallel lists: the value at each position goes with the
            // column at the same position, so additions must be made to both in the same place.
            List<string> colonnes = new List<string> { "Libelle", "Actif", "TempoCommandeOuverture", "FinCommande", "APB",
                "DecomptePassages", "EntreeBP", "PlageBP", "EntreeCP", "TempoCP", "EntreeSC", "NbPassageBadgeAlarme",
                "TempoBadgeAlarme", "SortieCommandeAlarme", "TempoCommandeAlarme", "PlageAccompagnateur",
                "TempoAccompagnateur", "Mode1", "Plage1", "Mode2", "Plage2", "Mode3", "Plage3" };
            // Mode, entry, APB and output lists store their SelectedIndex, and the time-range
            // lists store the chosen PlageHoraire.Index.
            List<object> valeurs = new List<object> { txtLibelle.Text, chkActif.Checked ? 1 : 0, (int)numTempoCommande.Value,
                chkFinCommande.Checked ? 1 : 0, cboAPB.SelectedIndex, chkDecomptePassages.Checked ? 1 : 0,
                cboEntreeBP.SelectedIndex, Plage(cboPlageBP), cboEntreeCP.SelectedIndex, (int)numTempoCP.Value,
                cboEntreeSC.SelectedIndex, (int)numNbPassage.Value, (int)numTempoBadge.Value, cboSortieAlarme.SelectedIndex,
                (int)numTempoSortie.Value, Plage(cboPlageAccompagnateur), (int)numTempoAccompagnateur.Value,
                cboMode1.SelectedIndex, Plage(cboPlage1), cboMode2.SelectedIndex, Plage(cboPlage2),
                cboMode3.SelectedIndex, Plage(cboPlage3) };
            foreach (FieldInfo champ in typeof(TypeLecteur).GetFields())
            {
                colonnes.Add(Colonne(champ));
                valeurs.Add(champ.GetValue(TypeLec));
            }
            // Added last, it fills the WHERE parameter.
            valeurs.Add(IdLecteur);

            mdlDatabase db = new mdlDatabase();
            try
            {
                // If the update fails, the database is still closed, but the window stays open and
                // neither the cache nor the centrales are updated.
                if (!db.RequeteBase("UPDATE Lecteurs SET " + string.Join(", ", colonnes.Select(c => c + " = ?")) + " WHERE IdLecteur = ?", valeurs.ToArray()))
                    return;
            }
            finally
            {
                db.Close();
            }

            // Only the cached label, the active flag and the APB mode are refreshed; if no Lecteur
            // is cached, this step is skipped.
            Lecteur lecteur = Lecteurs.Get(IdLecteur);
            if (lecteur != null)
            {
                lecteur.Libelle = txtLibelle.Text;
                lecteur.Actif = chkActif.Checked;
                lecteur.ModeAPB = (APB)cboAPB.SelectedIndex;
            }
            Node.Text = txtLibelle.Text;
            // Image 3 marks an active reader, image 4 an inactive one.
            Node.ImageIndex = Node.SelectedImageIndex = chkActif.Checked ? 3 : 4;

            srvCommunication.MajCentrales();
            Close();
        }

        private static int Plage(ComboBox cbo)
        {
            // SelectedItem is never null here, because RemplitPlages always selects the index-0
            // entry.
            return ((PlageHoraire)cbo.SelectedItem).Index;
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.lblLibelle = new System.Windows.Forms.Label();
            this.txtLibelle = new Visor.ucTextBox();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.btnFormat = new System.Windows.Forms.Button();
            this.lblNombreBits = new System.Windows.Forms.Label();
            this.numNombreBits = new System.Windows.Forms.NumericUpDown();
            this.grpPorte = new System.Windows.Forms.GroupBox();
            this.lblTempoCommande = new System.Windows.Forms.Label();
            this.numTempoCommande = new System.Windows.Forms.NumericUpDown();
            this.chkFinCommande = new System.Windows.Forms.CheckBox();
            this.lblAPB = new System.Windows.Forms.Label();
            this.cboAPB = new System.Windows.Forms.ComboBox();
            this.chkDecomptePassages = new System.Windows.Forms.CheckBox();
            this.grpEntrees = new System.Windows.Forms.GroupBox();
            this.lblBP = new System.Windows.Forms.Label();
            this.cboEntreeBP = new System.Windows.Forms.ComboBox();
            this.cboPlageBP = new System.Windows.Forms.ComboBox();
            this.lblCP = new System.Windows.Forms.Label();
            this.cboEntreeCP = new System.Windows.Forms.ComboBox();
            this.lblTempoCP = new System.Windows.Forms.Label();
            this.numTempoCP = new System.Windows.Forms.NumericUpDown();
            this.lblSC = new System.Windows.Forms.Label();
            this.cboEntreeSC = new System.Windows.Forms.ComboBox();
            this.grpAlarme = new System.Windows.Forms.GroupBox();
            this.lblNbPassage = new System.Windows.Forms.Label();
            this.numNbPassage = new System.Windows.Forms.NumericUpDown();
            this.lblTempoBadge = new System.Windows.Forms.Label();
            this.numTempoBadge = new System.Windows.Forms.NumericUpDown();
            this.lblSortie = new System.Windows.Forms.Label();
            this.cboSortieAlarme = new System.Windows.Forms.ComboBox();
            this.lblTempoSortie = new System.Windows.Forms.Label();
            this.numTempoSortie = new System.Windows.Forms.NumericUpDown();
            this.grpAccompagnateur = new System.Windows.Forms.GroupBox();
            this.cboPlageAccompagnateur = new System.Windows.Forms.ComboBox();
            this.lblTempoAccompagnateur = new System.Windows.Forms.Label();
            this.numTempoAccompagnateur = new System.Windows.Forms.NumericUpDown();
            this.grpModes = new System.Windows.Forms.GroupBox();
            this.lblNiveau1 = new System.Windows.Forms.Label();
            this.cboMode1 = new System.Windows.Forms.ComboBox();
            this.cboPlage1 = new System.Windows.Forms.ComboBox();
            this.lblNiveau2 = new System.Windows.Forms.Label();
            this.cboMode2 = new System.Windows.Forms.ComboBox();
            this.cboPlage2 = new System.Windows.Forms.ComboBox();
            this.lblNiveau3 = new System.Windows.Forms.Label();
            this.cboMode3 = new System.Windows.Forms.ComboBox();
            this.cboPlage3 = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.grpType.SuspendLayout();
            this.grpPorte.SuspendLayout();
            this.grpEntrees.SuspendLayout();
            this.grpAlarme.SuspendLayout();
            this.grpAccompagnateur.SuspendLayout();
            this.grpModes.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLibelle
            // 
            this.lblLibelle.AutoSize = true;
            this.lblLibelle.Location = new System.Drawing.Point(12, 15);
            this.lblLibelle.Name = "lblLibelle";
            this.lblLibelle.Text = "Libellé";
            // 
            // txtLibelle
            // 
            this.txtLibelle.Location = new System.Drawing.Point(70, 12);
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.Size = new System.Drawing.Size(180, 20);
            // 
            // chkActif
            // 
            this.chkActif.AutoSize = true;
            this.chkActif.Location = new System.Drawing.Point(262, 14);
            this.chkActif.Name = "chkActif";
            this.chkActif.Text = Langues.GetTraduction("strActif");
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.cboType);
            this.grpType.Controls.Add(this.btnFormat);
            this.grpType.Controls.Add(this.lblNombreBits);
            this.grpType.Controls.Add(this.numNombreBits);
            this.grpType.Location = new System.Drawing.Point(12, 45);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(330, 80);
            this.grpType.Text = "Type de lecteur";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] {
            "Clavier",
            "Wiegand 26 bits",
            "Wiegand 34 bits",
            "Wiegand personnalisé",
            "Wiegand (nombre de bits)",
            "Clock & Data personnalisé",
            "Clock & Data (nombre de caractères)",
            "Wiegand spécifique"});
            this.cboType.Location = new System.Drawing.Point(10, 20);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(220, 21);
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // btnFormat
            // 
            this.btnFormat.Location = new System.Drawing.Point(236, 19);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(85, 23);
            this.btnFormat.Text = "Format...";
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // lblNombreBits
            // 
            this.lblNombreBits.AutoSize = true;
            this.lblNombreBits.Location = new System.Drawing.Point(10, 52);
            this.lblNombreBits.Name = "lblNombreBits";
            // 
            // numNombreBits
            // 
            this.numNombreBits.Location = new System.Drawing.Point(236, 50);
            this.numNombreBits.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.numNombreBits.Name = "numNombreBits";
            this.numNombreBits.Size = new System.Drawing.Size(85, 20);
            this.numNombreBits.ValueChanged += new System.EventHandler(this.numNombreBits_ValueChanged);
            // 
            // grpPorte
            // 
            this.grpPorte.Controls.Add(this.lblTempoCommande);
            this.grpPorte.Controls.Add(this.numTempoCommande);
            this.grpPorte.Controls.Add(this.chkFinCommande);
            this.grpPorte.Controls.Add(this.lblAPB);
            this.grpPorte.Controls.Add(this.cboAPB);
            this.grpPorte.Controls.Add(this.chkDecomptePassages);
            this.grpPorte.Location = new System.Drawing.Point(12, 130);
            this.grpPorte.Name = "grpPorte";
            this.grpPorte.Size = new System.Drawing.Size(330, 130);
            this.grpPorte.Text = Langues.GetTraduction("strPorte");
            // 
            // lblTempoCommande
            // 
            this.lblTempoCommande.AutoSize = true;
            this.lblTempoCommande.Location = new System.Drawing.Point(10, 22);
            this.lblTempoCommande.Name = "lblTempoCommande";
            this.lblTempoCommande.Text = "Durée de la commande (s)";
            // 
            // numTempoCommande
            // 
            this.numTempoCommande.Location = new System.Drawing.Point(236, 20);
            this.numTempoCommande.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTempoCommande.Name = "numTempoCommande";
            this.numTempoCommande.Size = new System.Drawing.Size(85, 20);
            // 
            // chkFinCommande
            // 
            this.chkFinCommande.AutoSize = true;
            this.chkFinCommande.Location = new System.Drawing.Point(10, 48);
            this.chkFinCommande.Name = "chkFinCommande";
            this.chkFinCommande.Text = "Fin de commande à l'ouverture de la porte";
            // 
            // lblAPB
            // 
            this.lblAPB.AutoSize = true;
            this.lblAPB.Location = new System.Drawing.Point(10, 77);
            this.lblAPB.Name = "lblAPB";
            this.lblAPB.Text = "Anti-passback";
            // 
            // cboAPB
            // 
            this.cboAPB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAPB.Items.AddRange(new object[] {
            Visor.APB.Neutre,
            Visor.APB.Entrée,
            Visor.APB.Sortie});
            this.cboAPB.Location = new System.Drawing.Point(236, 74);
            this.cboAPB.Name = "cboAPB";
            this.cboAPB.Size = new System.Drawing.Size(85, 21);
            // 
            // chkDecomptePassages
            // 
            this.chkDecomptePassages.AutoSize = true;
            this.chkDecomptePassages.Location = new System.Drawing.Point(10, 102);
            this.chkDecomptePassages.Name = "chkDecomptePassages";
            this.chkDecomptePassages.Text = "Décompte des passages";
            // 
            // grpEntrees
            // 
            this.grpEntrees.Controls.Add(this.lblBP);
            this.grpEntrees.Controls.Add(this.cboEntreeBP);
            this.grpEntrees.Controls.Add(this.cboPlageBP);
            this.grpEntrees.Controls.Add(this.lblCP);
            this.grpEntrees.Controls.Add(this.cboEntreeCP);
            this.grpEntrees.Controls.Add(this.lblTempoCP);
            this.grpEntrees.Controls.Add(this.numTempoCP);
            this.grpEntrees.Controls.Add(this.lblSC);
            this.grpEntrees.Controls.Add(this.cboEntreeSC);
            this.grpEntrees.Location = new System.Drawing.Point(12, 265);
            this.grpEntrees.Name = "grpEntrees";
            this.grpEntrees.Size = new System.Drawing.Size(330, 115);
            this.grpEntrees.Text = "Entrées";
            // 
            // lblBP
            // 
            this.lblBP.AutoSize = true;
            this.lblBP.Location = new System.Drawing.Point(10, 22);
            this.lblBP.Name = "lblBP";
            this.lblBP.Text = Langues.GetTraduction("strBP");
            // 
            // cboEntreeBP
            // 
            this.cboEntreeBP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntreeBP.Items.AddRange(new object[] {
            Langues.GetTraduction("strAucune"),
            "Normalement ouvert",
            "Normalement fermé"});
            this.cboEntreeBP.Location = new System.Drawing.Point(40, 19);
            this.cboEntreeBP.Name = "cboEntreeBP";
            this.cboEntreeBP.Size = new System.Drawing.Size(110, 21);
            // 
            // cboPlageBP
            // 
            this.cboPlageBP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlageBP.Location = new System.Drawing.Point(156, 19);
            this.cboPlageBP.Name = "cboPlageBP";
            this.cboPlageBP.Size = new System.Drawing.Size(165, 21);
            // 
            // lblCP
            // 
            this.lblCP.AutoSize = true;
            this.lblCP.Location = new System.Drawing.Point(10, 52);
            this.lblCP.Name = "lblCP";
            this.lblCP.Text = Langues.GetTraduction("strCP");
            // 
            // cboEntreeCP
            // 
            this.cboEntreeCP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntreeCP.Items.AddRange(new object[] {
            Langues.GetTraduction("strAucune"),
            "Normalement ouvert",
            "Normalement fermé"});
            this.cboEntreeCP.Location = new System.Drawing.Point(40, 49);
            this.cboEntreeCP.Name = "cboEntreeCP";
            this.cboEntreeCP.Size = new System.Drawing.Size(110, 21);
            // 
            // lblTempoCP
            // 
            this.lblTempoCP.AutoSize = true;
            this.lblTempoCP.Location = new System.Drawing.Point(156, 52);
            this.lblTempoCP.Name = "lblTempoCP";
            this.lblTempoCP.Text = "Tempo (s)";
            // 
            // numTempoCP
            // 
            this.numTempoCP.Location = new System.Drawing.Point(246, 50);
            this.numTempoCP.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTempoCP.Name = "numTempoCP";
            this.numTempoCP.Size = new System.Drawing.Size(75, 20);
            // 
            // lblSC
            // 
            this.lblSC.AutoSize = true;
            this.lblSC.Location = new System.Drawing.Point(10, 82);
            this.lblSC.Name = "lblSC";
            this.lblSC.Text = Langues.GetTraduction("strSC");
            // 
            // cboEntreeSC
            // 
            this.cboEntreeSC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntreeSC.Items.AddRange(new object[] {
            Langues.GetTraduction("strAucune"),
            "Normalement ouvert",
            "Normalement fermé"});
            this.cboEntreeSC.Location = new System.Drawing.Point(40, 79);
            this.cboEntreeSC.Name = "cboEntreeSC";
            this.cboEntreeSC.Size = new System.Drawing.Size(110, 21);
            // 
            // grpAlarme
            // 
            this.grpAlarme.Controls.Add(this.lblNbPassage);
            this.grpAlarme.Controls.Add(this.numNbPassage);
            this.grpAlarme.Controls.Add(this.lblTempoBadge);
            this.grpAlarme.Controls.Add(this.numTempoBadge);
            this.grpAlarme.Controls.Add(this.lblSortie);
            this.grpAlarme.Controls.Add(this.cboSortieAlarme);
            this.grpAlarme.Controls.Add(this.lblTempoSortie);
            this.grpAlarme.Controls.Add(this.numTempoSortie);
            this.grpAlarme.Location = new System.Drawing.Point(354, 12);
            this.grpAlarme.Name = "grpAlarme";
            this.grpAlarme.Size = new System.Drawing.Size(360, 135);
            this.grpAlarme.Text = "Alarme sur passages de badge";
            // 
            // lblNbPassage
            // 
            this.lblNbPassage.AutoSize = true;
            this.lblNbPassage.Location = new System.Drawing.Point(10, 22);
            this.lblNbPassage.Name = "lblNbPassage";
            this.lblNbPassage.Text = "Nombre de passages (0 = sans)";
            // 
            // numNbPassage
            // 
            this.numNbPassage.Location = new System.Drawing.Point(276, 20);
            this.numNbPassage.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numNbPassage.Name = "numNbPassage";
            this.numNbPassage.Size = new System.Drawing.Size(75, 20);
            // 
            // lblTempoBadge
            // 
            this.lblTempoBadge.AutoSize = true;
            this.lblTempoBadge.Location = new System.Drawing.Point(10, 50);
            this.lblTempoBadge.Name = "lblTempoBadge";
            this.lblTempoBadge.Text = "Temporisation (s)";
            // 
            // numTempoBadge
            // 
            this.numTempoBadge.Location = new System.Drawing.Point(276, 48);
            this.numTempoBadge.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTempoBadge.Name = "numTempoBadge";
            this.numTempoBadge.Size = new System.Drawing.Size(75, 20);
            // 
            // lblSortie
            // 
            this.lblSortie.AutoSize = true;
            this.lblSortie.Location = new System.Drawing.Point(10, 79);
            this.lblSortie.Name = "lblSortie";
            this.lblSortie.Text = Langues.GetTraduction("strSortie");
            // 
            // cboSortieAlarme
            // 
            this.cboSortieAlarme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortieAlarme.Items.AddRange(new object[] {
            Langues.GetTraduction("strRelais") + " " + Langues.GetTraduction("strAutomatisme"),
            Langues.GetTraduction("strCollecteurOuvert") + " " + Langues.GetTraduction("strAutomatisme")});
            this.cboSortieAlarme.Location = new System.Drawing.Point(100, 76);
            this.cboSortieAlarme.Name = "cboSortieAlarme";
            this.cboSortieAlarme.Size = new System.Drawing.Size(251, 21);
            // 
            // lblTempoSortie
            // 
            this.lblTempoSortie.AutoSize = true;
            this.lblTempoSortie.Location = new System.Drawing.Point(10, 107);
            this.lblTempoSortie.Name = "lblTempoSortie";
            this.lblTempoSortie.Text = "Durée de la sortie (s)";
            // 
            // numTempoSortie
            // 
            this.numTempoSortie.Location = new System.Drawing.Point(276, 105);
            this.numTempoSortie.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTempoSortie.Name = "numTempoSortie";
            this.numTempoSortie.Size = new System.Drawing.Size(75, 20);
            // 
            // grpAccompagnateur
            // 
            this.grpAccompagnateur.Controls.Add(this.cboPlageAccompagnateur);
            this.grpAccompagnateur.Controls.Add(this.lblTempoAccompagnateur);
            this.grpAccompagnateur.Controls.Add(this.numTempoAccompagnateur);
            this.grpAccompagnateur.Location = new System.Drawing.Point(354, 152);
            this.grpAccompagnateur.Name = "grpAccompagnateur";
            this.grpAccompagnateur.Size = new System.Drawing.Size(360, 80);
            this.grpAccompagnateur.Text = "Accompagnateur";
            // 
            // cboPlageAccompagnateur
            // 
            this.cboPlageAccompagnateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlageAccompagnateur.Location = new System.Drawing.Point(10, 20);
            this.cboPlageAccompagnateur.Name = "cboPlageAccompagnateur";
            this.cboPlageAccompagnateur.Size = new System.Drawing.Size(341, 21);
            // 
            // lblTempoAccompagnateur
            // 
            this.lblTempoAccompagnateur.AutoSize = true;
            this.lblTempoAccompagnateur.Location = new System.Drawing.Point(10, 52);
            this.lblTempoAccompagnateur.Name = "lblTempoAccompagnateur";
            this.lblTempoAccompagnateur.Text = "Temporisation (s, 0 = sans)";
            // 
            // numTempoAccompagnateur
            // 
            this.numTempoAccompagnateur.Location = new System.Drawing.Point(276, 50);
            this.numTempoAccompagnateur.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTempoAccompagnateur.Name = "numTempoAccompagnateur";
            this.numTempoAccompagnateur.Size = new System.Drawing.Size(75, 20);
            // 
            // grpModes
            // 
            this.grpModes.Controls.Add(this.lblNiveau1);
            this.grpModes.Controls.Add(this.cboMode1);
            this.grpModes.Controls.Add(this.cboPlage1);
            this.grpModes.Controls.Add(this.lblNiveau2);
            this.grpModes.Controls.Add(this.cboMode2);
            this.grpModes.Controls.Add(this.cboPlage2);
            this.grpModes.Controls.Add(this.lblNiveau3);
            this.grpModes.Controls.Add(this.cboMode3);
            this.grpModes.Controls.Add(this.cboPlage3);
            this.grpModes.Location = new System.Drawing.Point(354, 237);
            this.grpModes.Name = "grpModes";
            this.grpModes.Size = new System.Drawing.Size(360, 143);
            this.grpModes.Text = Langues.GetTraduction("strNiveauSecurite");
            // 
            // lblNiveau1
            // 
            this.lblNiveau1.AutoSize = true;
            this.lblNiveau1.Location = new System.Drawing.Point(10, 23);
            this.lblNiveau1.Name = "lblNiveau1";
            this.lblNiveau1.Text = "1";
            // 
            // cboMode1
            // 
            this.cboMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode1.Items.AddRange(new object[] {
            Langues.GetTraduction("strControlePermanent"),
            Langues.GetTraduction("strAccesLibre"),
            Langues.GetTraduction("strAccesInterdit")});
            this.cboMode1.Location = new System.Drawing.Point(30, 20);
            this.cboMode1.Name = "cboMode1";
            this.cboMode1.Size = new System.Drawing.Size(150, 21);
            // 
            // cboPlage1
            // 
            this.cboPlage1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlage1.Location = new System.Drawing.Point(186, 20);
            this.cboPlage1.Name = "cboPlage1";
            this.cboPlage1.Size = new System.Drawing.Size(165, 21);
            // 
            // lblNiveau2
            // 
            this.lblNiveau2.AutoSize = true;
            this.lblNiveau2.Location = new System.Drawing.Point(10, 58);
            this.lblNiveau2.Name = "lblNiveau2";
            this.lblNiveau2.Text = "2";
            // 
            // cboMode2
            // 
            this.cboMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode2.Items.AddRange(new object[] {
            Langues.GetTraduction("strControlePermanent"),
            Langues.GetTraduction("strAccesLibre"),
            Langues.GetTraduction("strAccesInterdit")});
            this.cboMode2.Location = new System.Drawing.Point(30, 55);
            this.cboMode2.Name = "cboMode2";
            this.cboMode2.Size = new System.Drawing.Size(150, 21);
            // 
            // cboPlage2
            // 
            this.cboPlage2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlage2.Location = new System.Drawing.Point(186, 55);
            this.cboPlage2.Name = "cboPlage2";
            this.cboPlage2.Size = new System.Drawing.Size(165, 21);
            // 
            // lblNiveau3
            // 
            this.lblNiveau3.AutoSize = true;
            this.lblNiveau3.Location = new System.Drawing.Point(10, 93);
            this.lblNiveau3.Name = "lblNiveau3";
            this.lblNiveau3.Text = "3";
            // 
            // cboMode3
            // 
            this.cboMode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode3.Items.AddRange(new object[] {
            Langues.GetTraduction("strControlePermanent"),
            Langues.GetTraduction("strAccesLibre"),
            Langues.GetTraduction("strAccesInterdit")});
            this.cboMode3.Location = new System.Drawing.Point(30, 90);
            this.cboMode3.Name = "cboMode3";
            this.cboMode3.Size = new System.Drawing.Size(150, 21);
            // 
            // cboPlage3
            // 
            this.cboPlage3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlage3.Location = new System.Drawing.Point(186, 90);
            this.cboPlage3.Name = "cboPlage3";
            this.cboPlage3.Size = new System.Drawing.Size(165, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(558, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(639, 395);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // FrmLecteur
            // 
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(726, 430);
            this.Controls.Add(this.lblLibelle);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.grpType);
            this.Controls.Add(this.grpPorte);
            this.Controls.Add(this.grpEntrees);
            this.Controls.Add(this.grpAlarme);
            this.Controls.Add(this.grpAccompagnateur);
            this.Controls.Add(this.grpModes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLecteur";
            this.Load += new System.EventHandler(this.FrmLecteur_Load);
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.grpPorte.ResumeLayout(false);
            this.grpPorte.PerformLayout();
            this.grpEntrees.ResumeLayout(false);
            this.grpEntrees.PerformLayout();
            this.grpAlarme.ResumeLayout(false);
            this.grpAlarme.PerformLayout();
            this.grpAccompagnateur.ResumeLayout(false);
            this.grpAccompagnateur.PerformLayout();
            this.grpModes.ResumeLayout(false);
            this.grpModes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
