/*
 * Draws one item of a synoptic plan: the image for its current state, chosen among six state
 * images, centered above its label, plus in edit mode a combo that previews each state.
 * Disposition recomputes the layout whenever the text, font or image size changes. In edit mode a
 * press selects the element in its parent ucPlan and a left-drag moves it. In view mode
 * InsertionEvenement shows events in a small window placed around the element. Setters raise
 * ElementModifie so the editor knows what to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Elément posé sur un plan du synoptique : une image selon l'état et un libellé dessous.
    /// Classe de base de ucLecteur, ucPorte, ucCompteur, ucAutomatisme et ucRaccourciPlan.
    /// </summary>
    public class ucElement : UserControl
    {
        #region Variables
        private int index;
        private int indexElement;
        private bool modeEdition;
        /// <summary>
        /// Raw state as last given; it may lie outside 0 to 5, in which case Image1 is shown.
        /// </summary>
        protected int Etat;
        /// <summary>
        /// Six slots, one per state; the constructor fills each one, and SetImage replaces a null
        /// with an empty ImagePlan, so no slot is ever null.
        /// </summary>
        private ImagePlan[] images = new ImagePlan[6];
        private Size imageSize = new Size(32, 32);
        /// <summary>
        /// Zero is not a ContentAlignment member; here it means that no event window is shown.
        /// </summary>
        private ContentAlignment positionFrmEvenement = 0;
        /// <summary>
        /// Created on the first event, reused afterwards and released in Dispose.
        /// </summary>
        private FrmEvenementSynoptique frmEvenement;
        private string texte;

        /// <summary>
        /// Image de l'état courant
        /// </summary>
        protected PictureBox picture = new PictureBox();
        /// <summary>
        /// Libellé affiché sous l'image
        /// </summary>
        private Label lblTexte = new Label();
        /// <summary>
        /// Choix de l'état en mode édition (aperçu des images)
        /// </summary>
        protected ComboBox cboEtat = new ComboBox();
        /// <summary>
        /// Menu des lecteurs en mode visualisation
        /// </summary>
        protected ContextMenuStrip MenuLecteur = new ContextMenuStrip();

        // Déplacement à la souris en mode édition
        private Point PositionSouris;
        /// <summary>
        /// Location when the drag began; moves are applied relative to it rather than step by step.
        /// </summary>
        private Point PositionDepart;
        private bool Deplacement;

        /// <summary>
        /// Vrai si l'élément doit être sauvegardé
        /// </summary>
        [Browsable(false)]
        public bool ElementModifie { get; set; }
        #endregion

        #region Constructeur
        public ucElement(int index, int indexElement, string libelle, string type, bool modeEdition)
        {
            this.index = index;
            this.indexElement = indexElement;
            this.modeEdition = modeEdition;
            // Le nom porte le type : il est sauvegardé dans ElementsPlans.Type
            this.Name = type;
            // Every slot starts filled, so Image1 to Image6 can be read before any image is
            // assigned.
            for (int i = 0; i < images.Length; i++)
                images[i] = new ImagePlan();

            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            lblTexte.AutoSize = true;
            lblTexte.BackColor = Color.Transparent;
            texte = libelle;
            cboEtat.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEtat.Visible = false;
            cboEtat.SelectedIndexChanged += new EventHandler(cboEtat_SelectedIndexChanged);
            MenuLecteur.Items.Add(Langues.GetTraduction("strOuverture"), null, new EventHandler(MenuOuverture_Click));
            Controls.Add(picture);
            Controls.Add(lblTexte);
            Controls.Add(cboEtat);

            // Les clics et la souris sur l'image et le libellé valent pour l'élément
            foreach (Control ctrl in new Control[] { picture, lblTexte })
            {
                // Forwarded as the element's own Click, so handlers on the element also see clicks
                // that land on the image or the label.
                ctrl.Click += delegate { OnClick(EventArgs.Empty); };
                ctrl.MouseDown += new MouseEventHandler(Element_MouseDown);
                ctrl.MouseMove += new MouseEventHandler(Element_MouseMove);
                ctrl.MouseUp += new MouseEventHandler(Element_MouseUp);
            }
            // The element itself also listens, for presses on the area around a narrow image or
            // label.
            MouseDown += new MouseEventHandler(Element_MouseDown);
            MouseMove += new MouseEventHandler(Element_MouseMove);
            MouseUp += new MouseEventHandler(Element_MouseUp);

            // Gives the label the control's font; the setter also runs Disposition once.
            Police = Font;
            // Setting Police raised this flag, so it is cleared here; only later changes,
            // including a derived constructor copying a default look, mark the element for saving.
            ElementModifie = false;
        }
        #endregion

        #region Propriétés
        [Browsable(false)]
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        [Browsable(false)]
        public int IndexElement
        {
            get { return indexElement; }
        }

        [Browsable(false)]
        public bool ModeEdition
        {
            get { return modeEdition; }
        }

        /// <summary>
        /// Position sur le plan, indépendante du défilement
        /// </summary>
        [Browsable(false)]
        public int X
        {
            // AutoScrollPosition is negative once the plan is scrolled, so subtracting it adds the
            // offset: Left 50 with the plan scrolled 100 to the right gives X 150.
            get { return Left - GetDefilement().X; }
        }

        [Browsable(false)]
        public int Y
        {
            get { return Top - GetDefilement().Y; }
        }

        [Browsable(true), Category("Configuration"), Description("Texte")]
        public string Texte
        {
            get { return texte; }
            // Relaid out because the label's preferred width, and with it the element's width, may
            // change.
            set { texte = value; ElementModifie = true; Disposition(); }
        }

        [Browsable(true), Category("Configuration"), Description("Police")]
        public Font Police
        {
            get { return lblTexte.Font; }
            set { lblTexte.Font = value; ElementModifie = true; Disposition(); }
        }

        [Browsable(true), Category("Configuration"), Description("Couleur")]
        public Color Couleur
        {
            get { return BackColor; }
            // No flag here: OnBackColorChanged marks the element when BackColor raises its change
            // event.
            set { BackColor = value; }
        }

        [Browsable(true), Category("Configuration"), Description("CouleurTexte")]
        public Color CouleurTexte
        {
            get { return lblTexte.ForeColor; }
            set { lblTexte.ForeColor = value; ElementModifie = true; }
        }

        [Browsable(false)]
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; ElementModifie = true; Disposition(); }
        }

        /// <summary>
        /// Image1 to Image6 are the images for states 0 to 5.
        /// </summary>
        [Browsable(false)]
        public ImagePlan Image1 { get { return GetImage(0); } set { SetImage(0, value); } }
        [Browsable(false)]
        public ImagePlan Image2 { get { return GetImage(1); } set { SetImage(1, value); } }
        [Browsable(false)]
        public ImagePlan Image3 { get { return GetImage(2); } set { SetImage(2, value); } }
        [Browsable(false)]
        public ImagePlan Image4 { get { return GetImage(3); } set { SetImage(3, value); } }
        [Browsable(false)]
        public ImagePlan Image5 { get { return GetImage(4); } set { SetImage(4, value); } }
        [Browsable(false)]
        public ImagePlan Image6 { get { return GetImage(5); } set { SetImage(5, value); } }

        /// <summary>
        /// La base n'a pas de colonne pour ce choix : la fenêtre est affichée lorsqu'une
        /// position est définie (0 = pas de fenêtre).
        /// </summary>
        [Browsable(false)]
        public bool AfficherFrmEvenement
        {
            get { return positionFrmEvenement != 0; }
            set
            {
                // False clears the position; true keeps any existing position and sets BottomRight
                // only when none is set.
                if (!value)
                    PositionFrmEvenement = 0;
                else if (positionFrmEvenement == 0)
                    PositionFrmEvenement = ContentAlignment.BottomRight;
            }
        }

        [Browsable(false)]
        public ContentAlignment PositionFrmEvenement
        {
            get { return positionFrmEvenement; }
            // Any value is stored, including 0, which turns the window off.
            set { positionFrmEvenement = value; ElementModifie = true; }
        }
        #endregion

        #region Etat
        /// <summary>
        /// Mémorise l'état et affiche l'image correspondante (état 0 à 5 = Image1 à Image6)
        /// </summary>
        public virtual void UpdateEtat(int etat)
        {
            Etat = etat;
            // Out-of-range states fall back to Image1: UpdateEtat(7) keeps Etat at 7 but shows
            // images[0].
            picture.Image = GetImage((etat >= 0 && etat < images.Length) ? etat : 0).Image;
        }

        /// <summary>
        /// Libellé de l'état courant
        /// </summary>
        public virtual string GetEtat()
        {
            // Base elements have no state label; ucAutomatisme and ucCompteur override it.
            return "";
        }

        private ImagePlan GetImage(int i)
        {
            return images[i];
        }

        private void SetImage(int i, ImagePlan image)
        {
            // Une image n'est jamais nulle : la sauvegarde lit son Index
            images[i] = image ?? new ImagePlan();
            ElementModifie = true;
            // The picture is refreshed only when the replaced slot is the one on display, using
            // the same fallback to slot 0 as UpdateEtat.
            if (i == ((Etat >= 0 && Etat < images.Length) ? Etat : 0))
                picture.Image = images[i].Image;
        }

        private void cboEtat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's row number is used as the state, so derived classes must add rows in
            // image order.
            UpdateEtat(cboEtat.SelectedIndex);
        }
        #endregion

        #region Affichage
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Les états sont ajoutés par les classes dérivées après ce constructeur
            Disposition();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            ElementModifie = true;
        }

        /// <summary>
        /// Texte affiché sous l'image
        /// </summary>
        protected virtual string TexteAffiche
        {
            // Overridden by ucCompteur to append the current value.
            get { return texte; }
        }

        /// <summary>
        /// Place l'image, le libellé dessous et en édition la liste des états
        /// </summary>
        protected void Disposition()
        {
            lblTexte.Text = TexteAffiche;
            // Visible est relu faux tant que l'élément n'est pas affiché : on garde le choix
            bool etats = modeEdition && cboEtat.Items.Count > 0;
            cboEtat.Visible = etats;
            // Example: with a 32x32 image and a label of preferred size 80x13, in edit mode with
            // states the width is max(32, 80) = 80, raised to 100 because of the combo.
            int largeur = Math.Max(imageSize.Width, lblTexte.PreferredWidth);
            if (etats)
                largeur = Math.Max(largeur, 100);
            // Continuing the example: the picture sits at x (100 - 32) / 2 = 34, the label at x
            // (100 - 80) / 2 = 10 and y 32, and the combo at y 32 + 13 = 45 across the full width.
            picture.Bounds = new Rectangle((largeur - imageSize.Width) / 2, 0, imageSize.Width, imageSize.Height);
            lblTexte.Location = new Point((largeur - lblTexte.PreferredWidth) / 2, imageSize.Height);
            int hauteur = imageSize.Height + lblTexte.PreferredHeight;
            if (etats)
            {
                cboEtat.Bounds = new Rectangle(0, hauteur, largeur, cboEtat.Height);
                hauteur += cboEtat.Height;
            }
            Size = new Size(largeur, hauteur);
        }

        private Point GetDefilement()
        {
            ScrollableControl parent = Parent as ScrollableControl;
            // Outside a scrollable parent there is no offset, so X and Y equal Left and Top.
            return (parent != null) ? parent.AutoScrollPosition : Point.Empty;
        }
        #endregion

        #region Déplacement et sélection (mode édition)
        private void Element_MouseDown(object sender, MouseEventArgs e)
        {
            // In view mode presses do nothing here, so the element can be neither moved nor
            // selected.
            if (!modeEdition) return;
            ucPlan plan = Parent as ucPlan;
            // Any mouse button selects the element when its parent is a ucPlan; only the left
            // button starts a drag.
            if (plan != null)
                plan.SelectionElement(this);
            if (e.Button == MouseButtons.Left)
            {
                Deplacement = true;
                // Screen coordinates are used because e is relative to whichever child got the
                // press, and the element itself moves under the cursor.
                PositionSouris = Control.MousePosition;
                PositionDepart = Location;
            }
        }

        private void Element_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Deplacement) return;
            Point souris = Control.MousePosition;
            // Start location plus screen delta: a start of (40, 60), a press at (500, 300) and a
            // cursor now at (520, 290) give (60, 50).
            Point position = new Point(PositionDepart.X + souris.X - PositionSouris.X, PositionDepart.Y + souris.Y - PositionSouris.Y);
            // A click without motion leaves both Location and ElementModifie untouched.
            if (position != Location)
            {
                Location = position;
                ElementModifie = true;
            }
        }

        private void Element_MouseUp(object sender, MouseEventArgs e)
        {
            Deplacement = false;
        }
        #endregion

        #region Commandes et évènements (mode visualisation)
        private void MenuOuverture_Click(object sender, EventArgs e)
        {
            srvCommunication.CommandeLecteurs(IndexElement.ToString());
        }

        /// <summary>
        /// Affiche l'évènement dans la fenêtre de l'élément, placée selon PositionFrmEvenement
        /// </summary>
        public void InsertionEvenement(Evenement evenement)
        {
            if (frmEvenement == null)
            {
                frmEvenement = new FrmEvenementSynoptique();
                // Manual so that the Location computed below is honored.
                frmEvenement.StartPosition = FormStartPosition.Manual;
                // Null when the top-level control is not a Form; the window then has no owner.
                frmEvenement.Owner = TopLevelControl as Form;
            }
            // Element bounds in screen coordinates, since the window is a separate top-level form.
            Rectangle r = RectangleToScreen(ClientRectangle);
            int alignement = (int)positionFrmEvenement;
            Size taille = frmEvenement.Size;
            // Colonnes : Left = 1,16,256 ; Center = 2,32,512 ; Right = 4,64,1024
            int x = ((alignement & 0x111) != 0) ? r.Left - taille.Width : ((alignement & 0x222) != 0) ? r.Left + (r.Width - taille.Width) / 2 : r.Right;
            // Rows: values below 16 are Top and place the window above the element; values below
            // 256 are Middle and center it vertically; all others are Bottom and place it below.
            // BottomRight (1024) puts the window's top-left corner on the element's lower right
            // corner.
            int y = (alignement < 16) ? r.Top - taille.Height : (alignement < 256) ? r.Top + (r.Height - taille.Height) / 2 : r.Bottom;
            frmEvenement.Location = new Point(x, y);
            frmEvenement.InsertionEvenement(evenement);
        }

        protected override void Dispose(bool disposing)
        {
            // The event window is not among Controls, so base.Dispose does not release it.
            if (disposing && frmEvenement != null)
                frmEvenement.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
