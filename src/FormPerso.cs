using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;


namespace Visor
{
    public class FormPerso : ucForm
    {
        private bool _PleinEcran;
        protected bool ModePopup;

        /// <summary>
        /// Class permettant de personalisé une fenetre
        /// </summary>
        public FormPerso()
        {
            InitializeComponent();
        }

        #region ===== Display Mode =====

        [DescriptionAttribute("Taille de la fenetre")]
        [CategoryAttribute("Taille"), BrowsableAttribute(true)]
        public bool PleinEcran
        {
            get { return _PleinEcran; }
            set { _PleinEcran = value; }
        }

        /// <summary>
        /// Affiche le formulaire dans la fenêtre parent en fonction du mode d'affichage choisi
        /// </summary>
        /// <param name="mdiParent">Fenetre parent</param>
        public void Show(Form mdiParent)
        {
            // check if the same form is already open : this new instance is released, its threads stop
            if (IsAlreadyOpen(mdiParent))
            {
                Dispose();
                return;
            }

            // Manual placement keeps the offsets computed below from being replaced by the default
            // position.
            StartPosition = FormStartPosition.Manual;

            // PleinEcran : Plein ecran
            if (_PleinEcran)
            {
                // Fermer tous les fenetres qui on le mode plein ecran
                foreach (Form f in mdiParent.MdiChildren)
                    if (f is FormPerso && ((FormPerso)f).PleinEcran)
                        f.Close();

                MdiParent = mdiParent;
                // Parent here is the MDI client area, which is only set once MdiParent has been
                // assigned, so this line must stay after the previous one.
                Bounds = Parent.ClientRectangle;
            }
            else
            {
                MdiParent = mdiParent;
                int delta = this.Bounds.Height - this.ClientSize.Height;
                // Each earlier MDI child shifts this form down by one title-bar-plus-border height
                // (delta = Bounds.Height - ClientSize.Height). The new form is already counted in
                // MdiChildren after MdiParent is set, hence the minus one: the third child opens 2
                // * delta below and right of its start.
                Top += (mdiParent.MdiChildren.Count() - 1) * delta;
                Left += (mdiParent.MdiChildren.Count() - 1) * delta;
            }

            base.Show();
        }

        /// <summary>
        /// Verifier si le formulaire a déjà ouvert
        /// </summary>
        /// <param name="mdiParent">Fenetre parent</param>
        /// <returns>true si déjà ouvert</returns>
        private bool IsAlreadyOpen(Form mdiParent)
        {
            foreach (Form f in mdiParent.MdiChildren)
            {
                // Forms are matched by Name only, so two instances with the same Name count as the
                // same window.
                if (f.Name == this.Name)
                {
                    f.Focus();
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Centrer Fenetre

        /// <summary>
        /// Centre le form sur l'écran
        /// </summary>
        public void CenterScreen()
        {
            StartPosition = FormStartPosition.CenterScreen;
            ModePopup = true;
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Can override dispose for clean up code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Init Component
        /// </summary>
        private void InitializeComponent()
        {
          this.SuspendLayout();
          // 
          // FormPerso
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(292, 266);
          this.Name = "FormPerso";
          this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
