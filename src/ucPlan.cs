using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Un plan du synoptique : l'image de fond à taille réelle et les éléments posés dessus.
    /// En mode édition, les éléments sont déposés depuis la liste, déplacés, sélectionnés et
    /// supprimés.
    /// </summary>
    public class ucPlan : UserControl
    {
        public delegate void ItemAddedHandler(int rowIndex);
        public delegate void ItemDeletedHandler();
        public delegate void SelectedItemChangedHandler(ucElement item);

        /// <summary>
        /// Un élément a été déposé sur le plan (rowIndex : ligne de la liste d'origine)
        /// </summary>
        public event ItemAddedHandler ItemAdded;
        /// <summary>
        /// Un élément a été retiré du plan
        /// </summary>
        public event ItemDeletedHandler ItemDeleted;
        /// <summary>
        /// L'élément sélectionné a changé
        /// </summary>
        public event SelectedItemChangedHandler SelectedItemChanged;

        #region Variables
        public List<ucElement> ListeElements = new List<ucElement>();
        private int index;
        private string libelle;
        private ImagePlan imagePlan;
        private bool modeEdition;
        private bool itemsModified;
        private ucElement ElementSelectionne;
        private ToolStripButton button = new ToolStripButton();
        #endregion

        #region Constructeur
        public ucPlan(int index, string libelle, ImagePlan image, bool modeEdition)
        {
            this.modeEdition = modeEdition;
            Visible = false;
            AutoScroll = true;
            DoubleBuffered = true;
            // Le nom et le Tag du bouton sont lus par les fiches pour retrouver le plan
            button.Name = "Plan";
            button.Tag = this;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            if (modeEdition)
            {
                AllowDrop = true;
                DragEnter += new DragEventHandler(ucPlan_DragEnter);
                DragDrop += new DragEventHandler(ucPlan_DragDrop);
                ContextMenuStrip = new ContextMenuStrip();
                ContextMenuStrip.Items.Add(Langues.GetTraduction("strSupprimer"), null, new EventHandler(MenuSupprimer_Click));
                ContextMenuStrip.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e) { e.Cancel = (ElementSelectionne == null); };
            }
            MiseAJourPlan(index, image, libelle);
        }
        #endregion

        #region Propriétés
        public int Index
        {
            get { return index; }
        }

        public string Libelle
        {
            get { return libelle; }
        }

        public ImagePlan ImagePlan
        {
            get { return imagePlan; }
        }

        public Image Image
        {
            get { return imagePlan.Image; }
        }

        public ToolStripItem Button
        {
            get { return button; }
        }

        /// <summary>
        /// Vrai si un élément du plan a été modifié depuis le chargement
        /// </summary>
        public bool ItemsModified
        {
            get { return itemsModified || ListeElements.Exists(delegate(ucElement e) { return e.ElementModifie; }); }
            set { itemsModified = value; }
        }
        #endregion

        #region Plan
        /// <summary>
        /// Met à jour l'index, l'image et le libellé du plan ainsi que son bouton
        /// </summary>
        public void MiseAJourPlan(int index, ImagePlan image, string libelle)
        {
            this.index = index;
            this.imagePlan = image ?? new ImagePlan();
            this.libelle = libelle;
            button.Text = libelle;
            button.Image = imagePlan.Image;
            AutoScrollMinSize = (imagePlan.Image != null) ? imagePlan.Image.Size : Size.Empty;
            Invalidate();
        }

        /// <summary>
        /// Affiche le plan dans son conteneur (seule la taille est utilisée)
        /// </summary>
        public void Afficher(Rectangle bounds)
        {
            Bounds = new Rectangle(Point.Empty, bounds.Size);
            button.Checked = true;
            Visible = true;
            BringToFront();
        }

        public void Masquer()
        {
            button.Checked = false;
            Visible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // L'image est dessinée à taille réelle : les positions des éléments sont en pixels
            if (imagePlan.Image != null)
                e.Graphics.DrawImage(imagePlan.Image, AutoScrollPosition.X, AutoScrollPosition.Y, imagePlan.Image.Width, imagePlan.Image.Height);
        }
        #endregion

        #region Eléments
        /// <summary>
        /// Crée l'élément du type donné ; null si le type est inconnu
        /// </summary>
        private ucElement CreationElement(int idElement, int indexElement, string libelle, string type)
        {
            switch (type)
            {
                case "Lecteur": return new ucLecteur(idElement, indexElement, libelle, modeEdition);
                case "Porte": return new ucPorte(idElement, indexElement, libelle, modeEdition);
                case "Compteur": return new ucCompteur(idElement, indexElement, libelle, modeEdition);
                case "Automatisme": return new ucAutomatisme(idElement, indexElement, libelle, modeEdition);
                case "Plan": return new ucRaccourciPlan(idElement, indexElement, libelle, modeEdition);
            }
            return null;
        }

        private void AjouteControle(ucElement element, Point location)
        {
            element.Location = new Point(location.X + AutoScrollPosition.X, location.Y + AutoScrollPosition.Y);
            ListeElements.Add(element);
            Controls.Add(element);
        }

        /// <summary>
        /// Ajoute un élément lu en base
        /// </summary>
        public void AjouteElement(int idElement, int indexElement, string libelle, string type, Point location, int idImage1, int idImage2, int idImage3, int idImage4, int idImage5, int idImage6, Font police, int couleur, Size tailleImage, int couleurTexte, int positionFrmEvenement)
        {
            ucElement element = CreationElement(idElement, indexElement, libelle, type);
            if (element == null) return;
            element.Image1 = ImagesPlans.Get(idImage1);
            element.Image2 = ImagesPlans.Get(idImage2);
            element.Image3 = ImagesPlans.Get(idImage3);
            element.Image4 = ImagesPlans.Get(idImage4);
            element.Image5 = ImagesPlans.Get(idImage5);
            element.Image6 = ImagesPlans.Get(idImage6);
            element.Police = police;
            element.BackColor = Color.FromArgb(couleur);
            element.ImageSize = tailleImage;
            element.CouleurTexte = Color.FromArgb(couleurTexte);
            element.PositionFrmEvenement = (ContentAlignment)positionFrmEvenement;
            element.UpdateEtat(0);
            element.ElementModifie = false;
            AjouteControle(element, location);
        }

        /// <summary>
        /// Vrai si l'élément (index et type) est déjà sur le plan
        /// </summary>
        public bool IsElementPresent(int indexElement, string type)
        {
            return ListeElements.Exists(delegate(ucElement e) { return e.IndexElement == indexElement && e.Name == type; });
        }

        /// <summary>
        /// Sélectionne un élément (null : aucun) et le signale
        /// </summary>
        public void SelectionElement(ucElement element)
        {
            if (ElementSelectionne != null && !ElementSelectionne.IsDisposed)
                ElementSelectionne.BorderStyle = BorderStyle.None;
            ElementSelectionne = element;
            if (element != null)
                element.BorderStyle = BorderStyle.FixedSingle;
            if (SelectedItemChanged != null)
                SelectedItemChanged(element);
        }

        /// <summary>
        /// Sélectionne l'élément d'index (IdElement) donné
        /// </summary>
        public void SelectionElement(int idElement)
        {
            SelectionElement(ListeElements.Find(delegate(ucElement e) { return e.Index == idElement; }));
        }

        /// <summary>
        /// Met à jour l'état de tous les éléments liés à l'objet donné
        /// </summary>
        public void MiseAJourElement(int indexElement, string type, int etat)
        {
            foreach (ucElement element in ListeElements)
            {
                if (element.IndexElement == indexElement && element.Name == type)
                    element.UpdateEtat(etat);
            }
        }

        /// <summary>
        /// Affiche l'évènement près des lecteurs concernés de ce plan, s'il est affiché
        /// </summary>
        public void InsertionEvenement(Evenement evenement)
        {
            if (!Visible) return;
            foreach (ucElement element in ListeElements)
            {
                if (element.Name == "Lecteur" && element.IndexElement == evenement.IdLecteur && element.AfficherFrmEvenement)
                    element.InsertionEvenement(evenement);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Le clic droit garde la sélection : c'est elle que le menu Supprimer retire
            if (modeEdition && e.Button == MouseButtons.Left)
                SelectionElement((ucElement)null);
        }
        #endregion

        #region Edition : dépôt et suppression
        private void ucPlan_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(DragDropParam)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Crée l'élément déposé avec l'aspect par défaut de son type et l'insère en base
        /// </summary>
        private void ucPlan_DragDrop(object sender, DragEventArgs e)
        {
            DragDropParam param = (DragDropParam)e.Data.GetData(typeof(DragDropParam));
            if (param == null) return;
            ucElement element = CreationElement(0, param.IdElement, param.Libelle, param.Type);
            if (element == null) return;
            Point client = PointToClient(new Point(e.X, e.Y));
            Point location = new Point(client.X - AutoScrollPosition.X, client.Y - AutoScrollPosition.Y);

            mdlDatabase db = new mdlDatabase();
            Font police = element.Police;
            bool ok = db.RequeteBase("INSERT INTO ElementsPlans (Libelle,Type,X,Y,IndexElement,IdPlan,IdImage1,IdImage2,IdImage3,IdImage4,IdImage5,IdImage6,Police,TaillePolice,Gras,Souligne,Italic,Couleur,LargeurImage,HauteurImage,CouleurTexte,PositionFrmEvenement) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                element.Texte, element.Name, location.X, location.Y, element.IndexElement, index,
                element.Image1.Index, element.Image2.Index, element.Image3.Index, element.Image4.Index, element.Image5.Index, element.Image6.Index,
                police.Name, (int)police.SizeInPoints, police.Bold ? 1 : 0, police.Underline ? 1 : 0, police.Italic ? 1 : 0,
                element.BackColor.ToArgb(), element.ImageSize.Width, element.ImageSize.Height, element.CouleurTexte.ToArgb(), (int)element.PositionFrmEvenement);
            if (ok)
                element.Index = db.GetIndex("ElementsPlans", "IdElement");
            db.Close();
            if (!ok)
            {
                element.Dispose();
                return;
            }

            element.ElementModifie = false;
            AjouteControle(element, location);
            if (ItemAdded != null)
                ItemAdded(param.RowIndex);
            SelectionElement(element);
        }

        /// <summary>
        /// Supprime l'élément sélectionné du plan et de la base
        /// </summary>
        private void MenuSupprimer_Click(object sender, EventArgs e)
        {
            ucElement element = ElementSelectionne;
            if (element == null) return;
            mdlDatabase db = new mdlDatabase();
            bool ok = db.RequeteBase("DELETE FROM ElementsPlans WHERE IdElement = ?", element.Index);
            db.Close();
            if (!ok) return;

            SelectionElement((ucElement)null);
            ListeElements.Remove(element);
            Controls.Remove(element);
            element.Dispose();
            if (ItemDeleted != null)
                ItemDeleted();
        }
        #endregion
    }
}
