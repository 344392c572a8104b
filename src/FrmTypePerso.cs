/*
 * Edits the layout of a reader's badge frame held in TypeLec: which bit or character positions
 * carry the badge number, site code, distributor code and channel number, plus two parity ranges
 * in Wiegand mode. Tableau is the shared model, with one type per position. Clicks and drags on
 * the cells, ranges typed in the grid and the length spinner all rewrite Tableau. SetValeurs then
 * stores each type's first and last position in TypeLec and in the grid, and MajCellules repaints
 * the cells. ChargementEnCours must stay true while controls are filled from TypeLec, so their
 * change handlers don't write half-loaded values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Visor
{
    public class FrmTypePerso : ucForm
    {
        /// <summary>
        /// Upper bound on frame length; it sizes Tableau, fixes how many cells AfficheCellules
        /// builds and matches the 128 maximum set on numBits.
        /// </summary>
        const int MAX_BITS = 128;
        /// <summary>
        /// Cell controls in position order, so lstCellules[i] displays Tableau[i]; filled once by
        /// AfficheCellules.
        /// </summary>
        List<ucCellule> lstCellules = new List<ucCellule>();
        /// <summary>
        /// Index i holds position i+1, since positions are 1-based in TypeLec and the grid; 0 means
        /// free, otherwise the value is a type number as given by GetTypeActuel or a TypesNombres
        /// cast.
        /// </summary>
        int[] Tableau = new int[MAX_BITS];  // pour chaque bit indique le type
        public TypeLecteur TypeLec;
        /// <summary>
        /// Starts true so handlers fired during construction ignore control changes;
        /// lstParametres_CellValueChanged also sets it to block re-entry from its own cell writes.
        /// </summary>
        bool ChargementEnCours = true;
        /// <summary>
        /// Set when a drag meets a cell that would break the selected type's range;
        /// Cellule_MouseMove stops painting until Cellule_MouseUp clears it.
        /// </summary>
        bool Incoherence = false;
        int IdCentrale;
        int PositionLecteur;
        /// <summary>
        /// False only for reader Type 5, which counts characters instead of bits and loses the
        /// parity tab.
        /// </summary>
        bool ModeWiegand;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button btnOK;
        private Button btnAnnuler;
        private ImageList imageList1;
        private NumericUpDown numBits;
        private Label lblBits;
        private GroupBox grpNbBits;
        private Button btnCodesDistributeurs;
        private Button btnCodesSites;
        private Button btnEffacer;
        private TabControl tabControl1;
        private TabPage tabPageConfiguration;
        private ucDataGridView lstParametres;
        private TabPage tabPageParites;
        private TabPage tabPageCanaux;
        private Panel panelParite1;
        private ComboBox cboTypeParite1;
        private Label label3;
        private NumericUpDown numFinParite1;
        private Label label2;
        private NumericUpDown numDebutParite1;
        private Label label1;
        private CheckBox chkParite1;
        private Panel panelParite2;
        private ComboBox cboTypeParite2;
        private Label label4;
        private NumericUpDown numFinParite2;
        private Label label5;
        private NumericUpDown numDebutParite2;
        private Label label6;
        private CheckBox chkParite2;
        private NumericUpDown numCanal2;
        private Label label8;
        private NumericUpDown numCanal1;
        private Label label7;
        private Button btnDetectionAutomatique;
        private DataGridViewImageColumn Couleur;
        private DataGridViewCheckBoxColumn Activer;
        private DataGridViewTextBoxColumn Parametre;
        private DataGridViewTextBoxColumn De;
        private DataGridViewTextBoxColumn A;
        private NumericUpDown numCanal4;
        private Label lblCanal4;
        private NumericUpDown numCanal3;
        private Label lblCanal3;

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before they are configured,
        /// and ModeWiegand and the numBits minimum must be set before InitAffichage, because the
        /// cells are built with the mode and loading raises NombreBits to that minimum.
        /// </summary>
        public FrmTypePerso(TypeLecteur typeLec, int idCentrale, int positionLecteur, string libelle)
        {
            TypeLec = typeLec;
            IdCentrale = idCentrale;
            PositionLecteur = positionLecteur;
            InitializeComponent();

            lstParametres.SetFocus(tabPageConfiguration);

            this.Text = libelle;

            // Type 5 is character mode: at least 10 positions, with the labels switched to
            // characters.
            if (TypeLec.Type == 5)
            {
                numBits.Minimum = 10;

                lblBits.Text = Langues.GetTraduction("strCaractères");
                grpNbBits.Text = Langues.GetTraduction("strNombreCaractères");
            }
            else
            {
                ModeWiegand = true;
                numBits.Minimum = 16;
            }

            // Default parity kinds; loading replaces them only for parity ranges present in
            // TypeLec.
            cboTypeParite1.SelectedIndex = 0;
            cboTypeParite2.SelectedIndex = 0;

            // Channels 3 and 4 are offered only for reader positions above 2.
            numCanal3.Visible = positionLecteur > 2;
            numCanal4.Visible = positionLecteur > 2;
            lblCanal3.Visible = positionLecteur > 2;
            lblCanal4.Visible = positionLecteur > 2;

            InitAffichage();
        }

        // on initialise le tableau Tableau[] pour savoir la distribution des bits sur le type de lecteur en cours
        void InitTableau()
        {
            // Every position is reset first so nothing from an earlier configuration survives.
            for (int i = 0; i < Tableau.Count(); i++)
            {
                Tableau[i] = 0;
            }

           // TypeLec ranges are 1-based and inclusive, so DebutBadge 3 and FinBadge 10 fill
           // indices 2 to 9; a zero start means the field is unused. Where ranges overlap, the one
           // written later (site, then distributor, then channel) owns the position.
           if (TypeLec.DebutBadge>0) for (int i = TypeLec.DebutBadge - 1; i < TypeLec.FinBadge; i++)
           {
              Tableau[i] = (int)TypesNombres.Badge; 
           }

           if (TypeLec.DebutSite > 0) for (int i = TypeLec.DebutSite - 1; i < TypeLec.FinSite; i++)
           {
               Tableau[i] = (int)TypesNombres.Site;
           }

           if (TypeLec.DebutDistributeur>0) for (int i = TypeLec.DebutDistributeur - 1; i < TypeLec.FinDistributeur; i++)
           {
               Tableau[i] = (int)TypesNombres.Distributeur;
           }

           if (TypeLec.DebutNumeroLecteur > 0) for (int i = TypeLec.DebutNumeroLecteur - 1; i < TypeLec.FinNumeroLecteur; i++)
           {
               Tableau[i] = (int)TypesNombres.Canal;
           }
           MajCellules();
        }

        // on affiche les cellules représentant les bits, las lignes de configuration
        void InitAffichage()
        {
            // Cells must exist before ChargementConfiguration shows, labels and colours them.
            AfficheCellules();

            // Row order (badge, site, distributor, channel) is relied on throughout: GetTypeActuel
            // turns row index i into type i+1, and IsTypeActif reads row type-1.
            lstParametres.Rows.Add(imageList1.Images[0], true, Langues.GetTraduction("strNumero"), TypeLec.DebutBadge.ToString(), TypeLec.FinBadge.ToString());
            // The badge row's box stays checked and locked, so the badge range is always editable.
            lstParametres.Rows[0].Cells["Activer"].ReadOnly = true;
            lstParametres.Rows.Add(imageList1.Images[1], false, Langues.GetTraduction("strCodeSite"), "", "");
            lstParametres.Rows.Add(imageList1.Images[2], false, Langues.GetTraduction("strCodeDistributeur"), "", "");
            lstParametres.Rows.Add(imageList1.Images[3], false, Langues.GetTraduction("strCanaux"), "", "");

            // Without Wiegand the parity tab at index 1 is dropped, leaving the channel tab.
            if (!ModeWiegand) tabControl1.TabPages.RemoveAt(1);

            ChargementConfiguration();
        }

        /// <summary>
        /// Fills every control from TypeLec; used at start and again after automatic detection.
        /// </summary>
        void ChargementConfiguration()
        {
            // Blocks the change handlers while controls are set; UpdateParites in particular would
            // otherwise copy partly loaded parity controls back into TypeLec.
            ChargementEnCours = true;
            // A stored length below the mode minimum is raised to it, e.g. 8 becomes 16 in Wiegand
            // mode, because assigning a value below numBits.Minimum throws.
            if (TypeLec.NombreBits < numBits.Minimum) TypeLec.NombreBits = (byte)numBits.Minimum;

            numBits.Value = TypeLec.NombreBits;
            // Called directly because numBits_ValueChanged returns early while loading.
            UpdateCellules();

            // configuration des numeros de badge
            lstParametres.Rows[0].Cells[(int)TypesParametres.De].Value = TypeLec.DebutBadge.ToString();
            lstParametres.Rows[0].Cells[(int)TypesParametres.A].Value = TypeLec.FinBadge.ToString();

            // configuration des codes site
            lstParametres.Rows[1].Cells[(int)TypesParametres.Activer].Value = TypeLec.DebutSite > 0;
            lstParametres.Rows[1].Cells[(int)TypesParametres.De].Value = TypeLec.DebutSite == 0 ? "" : TypeLec.DebutSite.ToString();
            lstParametres.Rows[1].Cells[(int)TypesParametres.A].Value = TypeLec.DebutSite == 0 ? "" : TypeLec.FinSite.ToString();

            // configuration des codes distributeurs
            lstParametres.Rows[2].Cells[(int)TypesParametres.Activer].Value = TypeLec.DebutDistributeur > 0;
            lstParametres.Rows[2].Cells[(int)TypesParametres.De].Value = TypeLec.DebutDistributeur == 0 ? "" : TypeLec.DebutDistributeur.ToString();
            lstParametres.Rows[2].Cells[(int)TypesParametres.A].Value = TypeLec.DebutDistributeur == 0 ? "" : TypeLec.FinDistributeur.ToString();

            // configuration des numéros de canaux
            numCanal1.Value = TypeLec.NumeroLecteur1;
            numCanal2.Value = TypeLec.NumeroLecteur2;
            numCanal3.Value = TypeLec.NumeroLecteur3;
            numCanal4.Value = TypeLec.NumeroLecteur4;

            // A zero start shows as an unchecked row with empty bounds.
            lstParametres.Rows[3].Cells[(int)TypesParametres.Activer].Value = TypeLec.DebutNumeroLecteur > 0;
            lstParametres.Rows[3].Cells[(int)TypesParametres.De].Value = TypeLec.DebutNumeroLecteur == 0 ? "" : TypeLec.DebutNumeroLecteur.ToString();
            lstParametres.Rows[3].Cells[(int)TypesParametres.A].Value = TypeLec.DebutNumeroLecteur == 0 ? "" : TypeLec.FinNumeroLecteur.ToString();

            // paramètres propres au wiegand
            if (ModeWiegand)
            {
                // Both boxes are cleared first so a parity absent from TypeLec ends up unchecked;
                // their CheckedChanged handlers still toggle the panels, but UpdateParites returns
                // because loading is in progress.
                chkParite1.Checked = false;
                chkParite2.Checked = false;
                if (TypeLec.DebutParite1 > 0)
                {
                    chkParite1.Checked = true;
                    numDebutParite1.Value = TypeLec.DebutParite1;
                    numFinParite1.Value = TypeLec.FinParite1;
                    // Parites packs parity 1 type in bit 0 and parity 2 type in bit 1, as
                    // UpdateParites writes it.
                    cboTypeParite1.SelectedIndex = TypeLec.Parites & 1;
                }

                // Parity 2 is detected by its end position, not its start.
                if (TypeLec.FinParite2 > 0)
                {
                    chkParite2.Checked = true;
                    numDebutParite2.Value = TypeLec.DebutParite2;
                    numFinParite2.Value = TypeLec.FinParite2;
                    // Integer division extracts bit 1, e.g. Parites 2 or 3 gives index 1.
                    cboTypeParite2.SelectedIndex = TypeLec.Parites / 2;
                }
            }
            // Tableau is rebuilt here because UpdateCellules only frees positions past the length
            // and never loads ranges.
            InitTableau();

            ChargementEnCours = false;
        }

        /// <summary>
        /// Builds rows of 26 cells; the fifth row stops after 24 cells (104 + 24 = 128), so there
        /// are exactly MAX_BITS cells numbered 1 to 128.
        /// </summary>
        void AfficheCellules()
        {
            int num = 1;
            for (int y = 0; y < 5; y++)
            {
                for (int x = 0; x < 26; x++)
                {
                    ucCellule cellule = new ucCellule(x, y, num, true, ModeWiegand);
                    panel1.Controls.Add(cellule);
                    lstCellules.Add(cellule);
                    // Each cell raises these three events into the handlers below; the mouse
                    // events carry the location used for hit-testing.
                    cellule.Click += Cellule_Click;
                    cellule.MouseMoveClick += Cellule_MouseMove;
                    cellule.MouseUpClick += Cellule_MouseUp;

                    if (num == MAX_BITS) break;
                    num++;
                }
            }
            MiseAJourClockData();
        }

        // hors mode Wiegand, on met ";" dans la cellule du premier bit, "?" dans l'avant-dernière cellule et "CPL" dans la cellule du dernier bit
        void MiseAJourClockData()
        {
            // Markers follow the current length, e.g. with 12 characters they land on indices 0,
            // 10 and 11; the minimum of 10 keeps both computed indices valid.
            if (ModeWiegand || lstCellules.Count == 0) return;
            try
            {
                lstCellules[0].SetText(";");
                lstCellules[(int)numBits.Value - 2].SetText("?");
                lstCellules[(int)numBits.Value - 1].SetText("CPL");
            }
            catch (Exception ex){Console.WriteLine(ex.ToString());}
        }

        // l'utilisateur a cliqué sur une cellule 
        public void Cellule_Click(Object sender, EventArgs e)
        {

            int typeActuel = GetTypeActuel();

            if (!IsTypeActif(typeActuel))
            {
                Incoherence = true;
                return;
            }

            // Event indexes are 1-based, Tableau is 0-based.
            int num = ((ucCelluleEvtArgs)e).Index - 1;

            int debut = GetValeurDebut(typeActuel);

            // A position owned by another type is left untouched.
            if (!(Tableau[num] == 0 || Tableau[num] == typeActuel)) return;
            // Once the type has a range, a new position must touch a position of that type on
            // either side, which keeps each range contiguous; the array ends count as touching.
            // E.g. with site at 5 to 8, clicking 9 is accepted but 11 is not.
            if (debut > 0)
            {
                int typePrecedent = num > 0 ? Tableau[num - 1] : typeActuel;
                int typeSuivant = num != MAX_BITS - 1 ? Tableau[num + 1] : typeActuel;

                if (typePrecedent != typeActuel && typeSuivant != typeActuel) return;
            }

            Tableau[num] = typeActuel;
            // Recomputes the type's start and end from the array and shows them.
            MiseAJourValeurs();
        }
 
        /// <summary>
        /// Paints while dragging: the cell under the mouse is found by testing the location against
        /// every cell, not taken from the sender.
        /// </summary>
        public void Cellule_MouseMove(Object sender, ucCelluleMouseEvtArgs e)
        {
            if (Incoherence) return;

            int typeActuel = GetTypeActuel();
            int index = 0;

            for (index = 0; index < MAX_BITS; index++)
            {
                if (lstCellules[index].HitTest(e.MouseLocation)) break;
            }

            // Outside all cells there is nothing to paint.
            if (index == MAX_BITS) return;

            int debut = GetValeurDebut(typeActuel);

            // Same adjacency rule as Cellule_Click, except that the type's own start position is
            // exempt; a break sets Incoherence and ends painting for this drag.
            if (debut > 0 && index != debut-1)
            {
                int typePrecedent = index > 0 ? Tableau[index - 1] : typeActuel;
                int typeSuivant = index != MAX_BITS - 1 ? Tableau[index + 1] : typeActuel;

                if (typePrecedent != typeActuel && typeSuivant != typeActuel)
                {
                    Incoherence = true;
                    return;
                }
            }

            // A free or already owned cell is painted and claimed at once; TypeLec is updated only
            // on mouse up.
            if (Tableau[index] == 0 || Tableau[index] == typeActuel)
            {
                lstCellules[index].SetColorHaut(GetColor(typeActuel));
                Tableau[index] = typeActuel;
            }
            else
            {
                Incoherence = true;
            }
        }

        /// <summary>
        /// Ends a drag: clears Incoherence and, for an active type, recomputes its range once.
        /// </summary>
        public void Cellule_MouseUp(Object sender, ucCelluleMouseEvtArgs e)
        {
            Incoherence = false;
            if (IsTypeActif()) MiseAJourValeurs();
        }

        /// <summary>
        /// Returns the stored 1-based start for a type, or 0 when unused or unknown; callers read 0
        /// as having no range yet.
        /// </summary>
        int GetValeurDebut(int type)
        {
            switch (type)
            {
                case (int)TypesNombres.Badge:
                    return TypeLec.DebutBadge;
                case (int)TypesNombres.Site:
                    return TypeLec.DebutSite;
                case (int)TypesNombres.Distributeur:
                    return TypeLec.DebutDistributeur;
                case (int)TypesNombres.Canal:
                    return TypeLec.DebutNumeroLecteur;
            }
            return 0;
        }

        // l'utilisateur a édité un des numéros de badge ou de code site/distributeur ou numéro de canal
        // on recalcule les valeurs de début et de fin d'après le contenu du tableau
        // on met à jour l'affichage des valeurs sur l'écran
        void MiseAJourValeurs()
        {
            MiseAJourValeurs(GetTypeActuel());
        }

        void MiseAJourValeurs(int typeActuel)
        {
            // An unchecked row keeps its stored range.
            if (!IsTypeActif(typeActuel)) return;
            int debut=0, fin=0;

            // The range runs from the first to the last position holding the type, 1-based,
            // without checking the positions between. E.g. owned indices 2 and 9 give 3 to 10;
            // none owned gives 0 to 0.
            for (int i = 0; i < MAX_BITS; i++)
            {
                if (Tableau[i] == typeActuel)
                {
                    if (debut == 0) debut = i + 1;
                    fin = i + 1;
                }
            }

            SetValeurs(typeActuel, debut, fin);
        }

        /// <summary>
        /// Writes one type's range to TypeLec and to its grid row; when ChargementEnCours is false
        /// these writes reach lstParametres_CellValueChanged, which re-checks them through
        /// VerifieSaisie.
        /// </summary>
        void SetValeurs(int type, int debut, int fin)
        {
            switch (type)
            {
                case (int)TypesNombres.Badge:
                    TypeLec.DebutBadge = debut;
                    TypeLec.FinBadge = fin;
                    lstParametres.Rows[0].Cells[(int)TypesParametres.De].Value = debut.ToString();
                    lstParametres.Rows[0].Cells[(int)TypesParametres.A].Value = fin.ToString();
                    break;
                case (int)TypesNombres.Site:
                    TypeLec.DebutSite = debut;
                    TypeLec.FinSite = fin;
                    lstParametres.Rows[1].Cells[(int)TypesParametres.De].Value = debut.ToString();
                    lstParametres.Rows[1].Cells[(int)TypesParametres.A].Value = fin.ToString();
                    break;
                case (int)TypesNombres.Distributeur:
                    TypeLec.DebutDistributeur = debut;
                    TypeLec.FinDistributeur = fin;
                    lstParametres.Rows[2].Cells[(int)TypesParametres.De].Value = debut.ToString();
                    lstParametres.Rows[2].Cells[(int)TypesParametres.A].Value = fin.ToString();
                    break;
                case (int)TypesNombres.Canal:
                    TypeLec.DebutNumeroLecteur = debut;
                    TypeLec.FinNumeroLecteur = fin;
                    lstParametres.Rows[3].Cells[(int)TypesParametres.De].Value = debut.ToString();
                    lstParametres.Rows[3].Cells[(int)TypesParametres.A].Value = fin.ToString();
                    break;
            }
        }
        
        // modification du paramètre "Nombre de bits du matériel"
        private void numBits_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while loading, since ChargementConfiguration calls UpdateCellules itself.
            if (ChargementEnCours) return;

            TypeLec.NombreBits = (byte)numBits.Value;
            UpdateCellules();
  
            if (!ChargementEnCours)
            {
                // Types 1 to 4 are recomputed after a length change. Cells past the new
                // length have been cleared by UpdateCellules.
                MiseAJourValeurs(1);
                MiseAJourValeurs(2);
                MiseAJourValeurs(3);
                MiseAJourValeurs(4);
            }
        }

        // le nombre de caractères du matériel a changé -> on affiche les bonnes cellules
        void UpdateCellules()
        {
            // Cells past the length are hidden and their positions freed; labels go back to
            // 1-based numbers before MiseAJourClockData writes its markers.
            for (int i = 0; i < lstCellules.Count; i++)
            {
                lstCellules[i].Show(i < numBits.Value);
                lstCellules[i].SetText((i + 1).ToString());

                // on efface le contenu du tableau
                if (i >= numBits.Value) Tableau[i] = 0;
            }
            MiseAJourClockData();
        }

        // la liste de paramètres a changé, on calcule la plage de valeurs pour chaque paramètre
        private void lstParametres_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Re-entry guard: the cell writes below raise this event again, and the flag makes
            // those nested calls return at once.
            if (ChargementEnCours) return;
            ChargementEnCours = true;
            bool activer;

            switch (e.ColumnIndex)
            {
                case (int)TypesParametres.Activer:
                    // Checking a row resets its bounds to 0 and unlocks them; unchecking blanks
                    // and locks them and frees the positions of the selected row's type.
                    activer = (bool)lstParametres.Rows[e.RowIndex].Cells[(int)TypesParametres.Activer].Value;
                    lstParametres.Rows[e.RowIndex].Cells[(int)TypesParametres.De].Value = activer ? "0":"";
                    lstParametres.Rows[e.RowIndex].Cells[(int)TypesParametres.De].ReadOnly = !activer;
                    lstParametres.Rows[e.RowIndex].Cells[(int)TypesParametres.A].Value = activer ? "0" : ""; ;
                    lstParametres.Rows[e.RowIndex].Cells[(int)TypesParametres.A].ReadOnly = !activer;
                    if (!activer) EffaceType(GetTypeActuel());
                    break;
                case (int)TypesParametres.De:
                    // Each typed start or end goes to VerifieSaisie with the row's previous
                    // TypeLec value as fallback and the code listed above that method.
                    switch (e.RowIndex)
                    {
                        case 0:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.DebutBadge, 0);
                            break;
                        case 1:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.DebutSite, 1);
                            break;
                        case 2:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.DebutDistributeur, 2);
                            break;
                        case 3:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.DebutNumeroLecteur, 3);
                            break;
                    }
                    break;
                case (int)TypesParametres.A:
                    switch (e.RowIndex)
                    {
                        case 0:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.FinBadge, 4);
                            break;
                        case 1:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.FinSite, 5);
                            break;
                        case 2:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.FinDistributeur, 6);
                            break;
                        case 3:
                            VerifieSaisie(e.RowIndex, e.ColumnIndex, TypeLec.FinNumeroLecteur, 7);
                            break;
                    }
                    break;
            }

            ChargementEnCours = false;
        }

        //  l'utilisateur a effectué une saisie dans la grille -> on vérifie si c'est une valeur numérique, <= NombreBits et cohérente avec les autres valeurs (pour badge, site, distributeur et canal)
        // type: 0 = début badge
        //       1 = début site
        //       2 = début distrib
        //       3 = début canal
        //       4 = fin badge
        //       5 = fin site
        //       6 = fin distrib
        //       7 = fin canal

        void VerifieSaisie(int rowIndex, int columnIndex, int oldValue, int type)
        {
            // on vérifie si le texte saisi est une valeur numérique
            int value = 0;
            // Non-numeric text, empty text and a null cell all end in the catch, since int.Parse
            // or ToString throws, and the previous value is put back.
            try
            {
                value = int.Parse(lstParametres.Rows[rowIndex].Cells[columnIndex].Value.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                lstParametres.Rows[rowIndex].Cells[columnIndex].Value = oldValue.ToString();
                return;
            }

            // si la valeur dépasse le nombre de bits du matériel: erreur!
            if (value > TypeLec.NombreBits || value < 0)
            {
                // A value outside 0 to NombreBits, e.g. 40 in a 32-bit frame, is rejected the same
                // way.
                lstParametres.Rows[rowIndex].Cells[columnIndex].Value = oldValue.ToString();
                return;
            }

            // on vérifie la cohérence avec les valeurs de début et de fin déjà renseignées pour les autres types
            switch (type)
            {
                // A new start is paired with the stored end and a new end with the stored start,
                // so each edit moves one bound.
                case 0: VerifieCoherence(1, value, TypeLec.FinBadge); break;
                case 1: VerifieCoherence(2, value, TypeLec.FinSite); break;
                case 2: VerifieCoherence(3, value, TypeLec.FinDistributeur); break;
                case 3: VerifieCoherence(4, value, TypeLec.FinNumeroLecteur); break;

                case 4: VerifieCoherence(1, TypeLec.DebutBadge, value); break;
                case 5: VerifieCoherence(2, TypeLec.DebutSite, value); break;
                case 6: VerifieCoherence(3, TypeLec.DebutDistributeur, value); break;
                case 7: VerifieCoherence(4, TypeLec.DebutNumeroLecteur, value); break;
            }

            // Repaints after the array has been rewritten.
            MajCellules();
        }

        /// <summary>
        /// Turns a typed start and end into a range the array can hold, rewrites the array and
        /// stores the result. Reversed bounds collapse to one position, e.g. 12 to 5 becomes 12 to
        /// 12.
        /// </summary>
        void VerifieCoherence(int type, int debut, int fin)
        {
            if (debut > fin) fin = debut;

            switch (type)
            {
                // Width is capped at 32 positions for the badge in Wiegand mode (10 otherwise) and
                // 16 (5) for the other types; e.g. a Wiegand badge from 5 to 50 is cut to 5 to 36.
                case 1: if (fin - debut > (ModeWiegand ? 31 : 9)) fin = debut + (ModeWiegand ? 31 : 9); break;
                case 2:
                case 3:
                case 4: if (fin - debut > (ModeWiegand ? 15 : 4)) fin = debut + (ModeWiegand ? 15 : 4); break;
            }

            // la valeur de début saisie commence à 1, le tableau commence à 0
            if (debut > 0) debut--;

            // Looks for a position owned by another type: a conflict at the first position drops
            // the range, a later one ends it just before, e.g. start 5 with site owning position 9
            // gives 5 to 8.
            for (int i = debut; i < fin; i++)
            {
                // si les bits demandés ne sont pas libres dans le tableau
                if (Tableau[i] != 0 && Tableau[i] != type)
                {
                    if (i == debut)
                    {
                        debut = 0; 
                        fin = 0;
                    }
                    else
                    {
                        fin = i;
                    }
                    break;
                }
            }

            // Old positions of the type are freed before the new span is written, so a moved range
            // leaves nothing behind.
            for (int i = 0; i < Tableau.Count(); i++)
            {
                if (Tableau[i] == type) Tableau[i] = 0;
            }

            for (int i = debut; i < fin; i++)
            {
                Tableau[i] = type;
            }

            // A dropped range is stored as 0 to 0; otherwise the start goes back to 1-based.
            SetValeurs(type, debut==0 && fin==0 ?0:debut + 1, fin);
        }

        /// <summary>
        /// The upper colour of each cell shows its Tableau type; in Wiegand mode the lower colour
        /// marks the two 1-based inclusive parity ranges, parity 1 with the channel colour and
        /// parity 2 with purple.
        /// </summary>
        void MajCellules()
        {
            const int PLAGE_PARITE1 = (int)TypesNombres.Canal;
            const int PLAGE_PARITE2 = (int)TypesNombres.Canal + 1;

            for (int i = 0; i < MAX_BITS; i++)
            {
                lstCellules[i].SetColorHaut(GetColor(Tableau[i]));
                // Lower colours are cleared first so a removed parity range disappears.
                lstCellules[i].SetColorBas(Color.Transparent);
            }

            if (ModeWiegand)
            {
                if (TypeLec.DebutParite1 > 0) for (int i = TypeLec.DebutParite1 - 1; i < TypeLec.FinParite1; i++)
                    {
                        lstCellules[i].SetColorBas(GetColor(PLAGE_PARITE1));
                    }

                if (TypeLec.DebutParite2 > 0) for (int i = TypeLec.DebutParite2 - 1; i < TypeLec.FinParite2; i++)
                    {
                        lstCellules[i].SetColorBas(GetColor(PLAGE_PARITE2));
                    }
            }
        }

        /// <summary>
        /// Colours per type; 0 and unknown values are transparent, which is how free positions
        /// look.
        /// </summary>
        Color GetColor(int type)
        {
            switch (type)
            {
                case (int)TypesNombres.Badge: return Color.Blue;
                case (int)TypesNombres.Site: return Color.Green;
                case (int)TypesNombres.Distributeur: return Color.Red;
                case (int)TypesNombres.Canal: return Color.Yellow;
                case (int)TypesNombres.Canal + 1: return Color.Purple;
                default: return Color.Transparent;
            }
        }

        /// <summary>
        /// Needs a selected row; the grid uses single full-row selection, and row index 0 to 3
        /// becomes type 1 to 4.
        /// </summary>
        int GetTypeActuel()
        {
            return lstParametres.SelectedRows[0].Index + 1;
        }

        bool IsTypeActif()
        {
            return IsTypeActif(GetTypeActuel());
        }

        bool IsTypeActif(int type)
        {
            // The cast expects the Activer cell to hold a bool.
            return (bool)lstParametres.Rows[type - 1].Cells[(int)TypesParametres.Activer].Value;
        }

        // on efface le type de la liste pour toutes les cellules
        void EffaceType(int type)
        {
            for (int i = 0; i < MAX_BITS; i++)
            {
                if (Tableau[i] == type) Tableau[i] = 0;
            }
            MajCellules();
        }

        private void btnEffacer_Click(object sender, EventArgs e)
        {
            // Frees the selected type's positions; MiseAJourValeurs then finds none and stores 0
            // to 0.
            if (IsTypeActif())
            {
                EffaceType(GetTypeActuel());
                MiseAJourValeurs();
            }
        }

        private void btnCodesSites_Click(object sender, EventArgs e)
        {
            // Opens the site code list (true) or the distributor list (false) for this controller;
            // nothing is read back into this form.
            FrmCodesSiteDistributeur frm = new FrmCodesSiteDistributeur(true, IdCentrale);
            frm.ShowDialog();
        }

        private void btnCodesDistributeurs_Click(object sender, EventArgs e)
        {
            FrmCodesSiteDistributeur frm = new FrmCodesSiteDistributeur(false, IdCentrale);
            frm.ShowDialog();
        }

        private void chkParite1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateParites();
            // The panel shows only while its box is checked; UpdateParites stores the change
            // unless loading is in progress.
            panelParite1.Visible = chkParite1.Checked;
        }

        private void chkParite2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateParites();
            panelParite2.Visible = chkParite2.Checked;
        }

        /// <summary>
        /// Copies the parity and channel controls into TypeLec; this is their only way into
        /// TypeLec, so it runs on check changes, when a parity spinner loses focus and on OK.
        /// </summary>
        void UpdateParites()
        {
            if (ChargementEnCours) return;

            if (ModeWiegand)
            {
                if (chkParite1.Checked)
                {
                    // Bounds entered in reverse are swapped, e.g. start 20 and end 5 are stored as
                    // 5 to 20.
                    if (numFinParite1.Value >= numDebutParite1.Value)
                    {
                        TypeLec.DebutParite1 = (int)numDebutParite1.Value;
                        TypeLec.FinParite1 = (int)numFinParite1.Value;
                    }
                    else
                    {
                        TypeLec.DebutParite1 = (int)numFinParite1.Value;
                        TypeLec.FinParite1 = (int)numDebutParite1.Value;
                    }
                }
                else
                {
                    // An unchecked parity is stored as 0 to 0.
                    TypeLec.DebutParite1 = 0;
                    TypeLec.FinParite1 = 0;
                }

                if (chkParite2.Checked)
                {
                    if (numFinParite2.Value >= numDebutParite2.Value)
                    {
                        TypeLec.DebutParite2 = (int)numDebutParite2.Value;
                        TypeLec.FinParite2 = (int)numFinParite2.Value;
                    }
                    else
                    {
                        TypeLec.DebutParite2 = (int)numFinParite2.Value;
                        TypeLec.FinParite2 = (int)numDebutParite2.Value;
                    }
                }
                else
                {
                    TypeLec.DebutParite2 = 0;
                    TypeLec.FinParite2 = 0;
                }

                // Packs both parity kinds into two bits; each combo has two entries, so the result
                // is 0 to 3, e.g. indexes 1 and 1 give 3.
                TypeLec.Parites = cboTypeParite1.SelectedIndex | (cboTypeParite2.SelectedIndex * 2);
            }

            // Channel numbers are copied in both modes.
            TypeLec.NumeroLecteur1 = (int)numCanal1.Value;
            TypeLec.NumeroLecteur2 = (int)numCanal2.Value;
            TypeLec.NumeroLecteur3 = (int)numCanal3.Value;
            TypeLec.NumeroLecteur4 = (int)numCanal4.Value;

            // Repaints so the parity stripes follow the new ranges.
            MajCellules();
        }

        private void numDebutParites_Leave(object sender, EventArgs e)
        {
            UpdateParites();
        }

        /// <summary>
        /// btnOK carries DialogResult OK, so the form closes after this handler has saved the
        /// parity and channel controls.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            UpdateParites();
        }

        private void btnDetectionAutomatique_Click(object sender, EventArgs e)
        {
            // Runs detection for this controller and position; on OK it keeps the detected length
            // and badge range, sets the other ranges and the parity ranges to 0, leaves channel
            // numbers and Parites as they were and reloads every control.
            FrmDetectionLecteur frm = new FrmDetectionLecteur(IdCentrale, PositionLecteur, TypeLec.Type, this.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                TypeLec.NombreBits = frm.NombreBits;
                TypeLec.DebutBadge = frm.DebutBadge;
                TypeLec.FinBadge = frm.FinBadge;
                TypeLec.DebutSite = 0;
                TypeLec.FinSite = 0;
                TypeLec.DebutDistributeur = 0;
                TypeLec.FinDistributeur = 0;
                TypeLec.DebutParite1 = 0;
                TypeLec.FinParite1 = 0;
                TypeLec.DebutParite2 = 0;
                TypeLec.FinParite2 = 0;
                TypeLec.DebutNumeroLecteur = 0;
                TypeLec.FinNumeroLecteur = 0;
                ChargementConfiguration();
            }
        }

        #region Code généré par le Concepteur Windows Forms

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer layout; numBits and the parity spinners stop at 128 to match MAX_BITS, channel
        /// spinners allow 0 to 255, and the form indexes grid cells through TypesParametres casts,
        /// so reordering the five columns changes which cell each cast reaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTypePerso));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.numBits = new System.Windows.Forms.NumericUpDown();
            this.lblBits = new System.Windows.Forms.Label();
            this.grpNbBits = new System.Windows.Forms.GroupBox();
            this.btnCodesDistributeurs = new System.Windows.Forms.Button();
            this.btnCodesSites = new System.Windows.Forms.Button();
            this.btnEffacer = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.lstParametres = new Visor.ucDataGridView();
            this.Couleur = new System.Windows.Forms.DataGridViewImageColumn();
            this.Activer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Parametre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.De = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.A = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageParites = new System.Windows.Forms.TabPage();
            this.panelParite2 = new System.Windows.Forms.Panel();
            this.cboTypeParite2 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numFinParite2 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numDebutParite2 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.chkParite2 = new System.Windows.Forms.CheckBox();
            this.panelParite1 = new System.Windows.Forms.Panel();
            this.cboTypeParite1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numFinParite1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numDebutParite1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkParite1 = new System.Windows.Forms.CheckBox();
            this.tabPageCanaux = new System.Windows.Forms.TabPage();
            this.numCanal4 = new System.Windows.Forms.NumericUpDown();
            this.lblCanal4 = new System.Windows.Forms.Label();
            this.numCanal3 = new System.Windows.Forms.NumericUpDown();
            this.lblCanal3 = new System.Windows.Forms.Label();
            this.numCanal2 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numCanal1 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.btnDetectionAutomatique = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numBits)).BeginInit();
            this.grpNbBits.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstParametres)).BeginInit();
            this.tabPageParites.SuspendLayout();
            this.panelParite2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFinParite2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDebutParite2)).BeginInit();
            this.panelParite1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFinParite1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDebutParite1)).BeginInit();
            this.tabPageCanaux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bleu.bmp");
            this.imageList1.Images.SetKeyName(1, "vert.bmp");
            this.imageList1.Images.SetKeyName(2, "Rouge.bmp");
            this.imageList1.Images.SetKeyName(3, "jaune.bmp");
            this.imageList1.Images.SetKeyName(4, "violet.bmp");
            // 
            // numBits
            // 
            resources.ApplyResources(this.numBits, "numBits");
            this.numBits.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numBits.Name = "numBits";
            this.numBits.ValueChanged += new System.EventHandler(this.numBits_ValueChanged);
            // 
            // lblBits
            // 
            resources.ApplyResources(this.lblBits, "lblBits");
            this.lblBits.Name = "lblBits";
            // 
            // grpNbBits
            // 
            this.grpNbBits.Controls.Add(this.lblBits);
            this.grpNbBits.Controls.Add(this.numBits);
            resources.ApplyResources(this.grpNbBits, "grpNbBits");
            this.grpNbBits.Name = "grpNbBits";
            this.grpNbBits.TabStop = false;
            // 
            // btnCodesDistributeurs
            // 
            resources.ApplyResources(this.btnCodesDistributeurs, "btnCodesDistributeurs");
            this.btnCodesDistributeurs.Name = "btnCodesDistributeurs";
            this.btnCodesDistributeurs.UseVisualStyleBackColor = true;
            this.btnCodesDistributeurs.Click += new System.EventHandler(this.btnCodesDistributeurs_Click);
            // 
            // btnCodesSites
            // 
            resources.ApplyResources(this.btnCodesSites, "btnCodesSites");
            this.btnCodesSites.Name = "btnCodesSites";
            this.btnCodesSites.UseVisualStyleBackColor = true;
            this.btnCodesSites.Click += new System.EventHandler(this.btnCodesSites_Click);
            // 
            // btnEffacer
            // 
            resources.ApplyResources(this.btnEffacer, "btnEffacer");
            this.btnEffacer.Name = "btnEffacer";
            this.btnEffacer.UseVisualStyleBackColor = true;
            this.btnEffacer.Click += new System.EventHandler(this.btnEffacer_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageConfiguration);
            this.tabControl1.Controls.Add(this.tabPageParites);
            this.tabControl1.Controls.Add(this.tabPageCanaux);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageConfiguration
            // 
            this.tabPageConfiguration.Controls.Add(this.lstParametres);
            resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // lstParametres
            // 
            this.lstParametres.AllowUserToAddRows = false;
            this.lstParametres.AllowUserToDeleteRows = false;
            this.lstParametres.AllowUserToResizeColumns = false;
            this.lstParametres.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstParametres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.lstParametres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstParametres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Couleur,
            this.Activer,
            this.Parametre,
            this.De,
            this.A});
            resources.ApplyResources(this.lstParametres, "lstParametres");
            this.lstParametres.MultiSelect = false;
            this.lstParametres.Name = "lstParametres";
            this.lstParametres.RowHeadersVisible = false;
            this.lstParametres.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstParametres.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstParametres_CellValueChanged);
            // 
            // Couleur
            // 
            resources.ApplyResources(this.Couleur, "Couleur");
            this.Couleur.Name = "Couleur";
            // 
            // Activer
            // 
            resources.ApplyResources(this.Activer, "Activer");
            this.Activer.Name = "Activer";
            // 
            // Parametre
            // 
            resources.ApplyResources(this.Parametre, "Parametre");
            this.Parametre.Name = "Parametre";
            this.Parametre.ReadOnly = true;
            this.Parametre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // De
            // 
            resources.ApplyResources(this.De, "De");
            this.De.Name = "De";
            this.De.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // A
            // 
            resources.ApplyResources(this.A, "A");
            this.A.Name = "A";
            this.A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPageParites
            // 
            this.tabPageParites.Controls.Add(this.panelParite2);
            this.tabPageParites.Controls.Add(this.chkParite2);
            this.tabPageParites.Controls.Add(this.panelParite1);
            this.tabPageParites.Controls.Add(this.chkParite1);
            resources.ApplyResources(this.tabPageParites, "tabPageParites");
            this.tabPageParites.Name = "tabPageParites";
            this.tabPageParites.UseVisualStyleBackColor = true;
            // 
            // panelParite2
            // 
            this.panelParite2.Controls.Add(this.cboTypeParite2);
            this.panelParite2.Controls.Add(this.label4);
            this.panelParite2.Controls.Add(this.numFinParite2);
            this.panelParite2.Controls.Add(this.label5);
            this.panelParite2.Controls.Add(this.numDebutParite2);
            this.panelParite2.Controls.Add(this.label6);
            resources.ApplyResources(this.panelParite2, "panelParite2");
            this.panelParite2.Name = "panelParite2";
            // 
            // cboTypeParite2
            // 
            this.cboTypeParite2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeParite2.FormattingEnabled = true;
            this.cboTypeParite2.Items.AddRange(new object[] {
            resources.GetString("cboTypeParite2.Items"),
            resources.GetString("cboTypeParite2.Items1")});
            resources.ApplyResources(this.cboTypeParite2, "cboTypeParite2");
            this.cboTypeParite2.Name = "cboTypeParite2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numFinParite2
            // 
            resources.ApplyResources(this.numFinParite2, "numFinParite2");
            this.numFinParite2.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numFinParite2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFinParite2.Name = "numFinParite2";
            this.numFinParite2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFinParite2.Leave += new System.EventHandler(this.numDebutParites_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numDebutParite2
            // 
            resources.ApplyResources(this.numDebutParite2, "numDebutParite2");
            this.numDebutParite2.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numDebutParite2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDebutParite2.Name = "numDebutParite2";
            this.numDebutParite2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDebutParite2.Leave += new System.EventHandler(this.numDebutParites_Leave);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkParite2
            // 
            resources.ApplyResources(this.chkParite2, "chkParite2");
            this.chkParite2.Name = "chkParite2";
            this.chkParite2.UseVisualStyleBackColor = true;
            this.chkParite2.CheckedChanged += new System.EventHandler(this.chkParite2_CheckedChanged);
            // 
            // panelParite1
            // 
            this.panelParite1.Controls.Add(this.cboTypeParite1);
            this.panelParite1.Controls.Add(this.label3);
            this.panelParite1.Controls.Add(this.numFinParite1);
            this.panelParite1.Controls.Add(this.label2);
            this.panelParite1.Controls.Add(this.numDebutParite1);
            this.panelParite1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelParite1, "panelParite1");
            this.panelParite1.Name = "panelParite1";
            // 
            // cboTypeParite1
            // 
            this.cboTypeParite1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeParite1.FormattingEnabled = true;
            this.cboTypeParite1.Items.AddRange(new object[] {
            resources.GetString("cboTypeParite1.Items"),
            resources.GetString("cboTypeParite1.Items1")});
            resources.ApplyResources(this.cboTypeParite1, "cboTypeParite1");
            this.cboTypeParite1.Name = "cboTypeParite1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numFinParite1
            // 
            resources.ApplyResources(this.numFinParite1, "numFinParite1");
            this.numFinParite1.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numFinParite1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFinParite1.Name = "numFinParite1";
            this.numFinParite1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFinParite1.Leave += new System.EventHandler(this.numDebutParites_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numDebutParite1
            // 
            resources.ApplyResources(this.numDebutParite1, "numDebutParite1");
            this.numDebutParite1.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numDebutParite1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDebutParite1.Name = "numDebutParite1";
            this.numDebutParite1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDebutParite1.Leave += new System.EventHandler(this.numDebutParites_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkParite1
            // 
            resources.ApplyResources(this.chkParite1, "chkParite1");
            this.chkParite1.Name = "chkParite1";
            this.chkParite1.UseVisualStyleBackColor = true;
            this.chkParite1.CheckedChanged += new System.EventHandler(this.chkParite1_CheckedChanged);
            // 
            // tabPageCanaux
            // 
            this.tabPageCanaux.Controls.Add(this.numCanal4);
            this.tabPageCanaux.Controls.Add(this.lblCanal4);
            this.tabPageCanaux.Controls.Add(this.numCanal3);
            this.tabPageCanaux.Controls.Add(this.lblCanal3);
            this.tabPageCanaux.Controls.Add(this.numCanal2);
            this.tabPageCanaux.Controls.Add(this.label8);
            this.tabPageCanaux.Controls.Add(this.numCanal1);
            this.tabPageCanaux.Controls.Add(this.label7);
            resources.ApplyResources(this.tabPageCanaux, "tabPageCanaux");
            this.tabPageCanaux.Name = "tabPageCanaux";
            this.tabPageCanaux.UseVisualStyleBackColor = true;
            // 
            // numCanal4
            // 
            resources.ApplyResources(this.numCanal4, "numCanal4");
            this.numCanal4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCanal4.Name = "numCanal4";
            // 
            // lblCanal4
            // 
            resources.ApplyResources(this.lblCanal4, "lblCanal4");
            this.lblCanal4.Name = "lblCanal4";
            // 
            // numCanal3
            // 
            resources.ApplyResources(this.numCanal3, "numCanal3");
            this.numCanal3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCanal3.Name = "numCanal3";
            // 
            // lblCanal3
            // 
            resources.ApplyResources(this.lblCanal3, "lblCanal3");
            this.lblCanal3.Name = "lblCanal3";
            // 
            // numCanal2
            // 
            resources.ApplyResources(this.numCanal2, "numCanal2");
            this.numCanal2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCanal2.Name = "numCanal2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numCanal1
            // 
            resources.ApplyResources(this.numCanal1, "numCanal1");
            this.numCanal1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCanal1.Name = "numCanal1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // btnDetectionAutomatique
            // 
            resources.ApplyResources(this.btnDetectionAutomatique, "btnDetectionAutomatique");
            this.btnDetectionAutomatique.Name = "btnDetectionAutomatique";
            this.btnDetectionAutomatique.UseVisualStyleBackColor = true;
            this.btnDetectionAutomatique.Click += new System.EventHandler(this.btnDetectionAutomatique_Click);
            // 
            // FrmTypePerso
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDetectionAutomatique);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnEffacer);
            this.Controls.Add(this.btnCodesDistributeurs);
            this.Controls.Add(this.btnCodesSites);
            this.Controls.Add(this.grpNbBits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTypePerso";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numBits)).EndInit();
            this.grpNbBits.ResumeLayout(false);
            this.grpNbBits.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstParametres)).EndInit();
            this.tabPageParites.ResumeLayout(false);
            this.tabPageParites.PerformLayout();
            this.panelParite2.ResumeLayout(false);
            this.panelParite2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFinParite2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDebutParite2)).EndInit();
            this.panelParite1.ResumeLayout(false);
            this.panelParite1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFinParite1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDebutParite1)).EndInit();
            this.tabPageCanaux.ResumeLayout(false);
            this.tabPageCanaux.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCanal1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
