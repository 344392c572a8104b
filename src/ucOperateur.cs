/*
 * A link label that shows an AND or OR operator and flips between the two each time it is clicked,
 * refreshing its translated text; GetOperateur returns the current choice as the enum's integer
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public class ucOperateur : LinkLabel
    {

        private TypesOperateur Type;

        /// <summary>
        /// Constructeur permettant d'initialiser le caractère ET ou OU
        /// </summary>
        public ucOperateur(TypesOperateur type)
        {
            // Type must be set before UpdateTexte, which reads it to pick the translation key.
            Type = type;
            InitializeComponent();
            UpdateTexte();
        }

        /// <summary>
        /// Met à jour le texte de l'opérateur en fonction de la langue sélectionné par l'utilisateur
        /// </summary>
        public void UpdateTexte()
        {
            // Any value other than Et shows the OR text.
            Text = " < " + (Type == TypesOperateur.Et ? Langues.GetTraduction("strEt") : Langues.GetTraduction("strOu")) + " > ";
        }

        private void ucOperateur_Click(object sender, EventArgs e)
        {
            // Toggles the stored operator, then redraws the text so the label matches the value
            // GetOperateur will return.
            Type = Type == TypesOperateur.Et ? TypesOperateur.Ou : TypesOperateur.Et;
            UpdateTexte();
        }

        /// <summary>
        /// Renvoi le type d'opérateur
        /// </summary>
        public Int32 GetOperateur()
        {
            return (int)Type;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucOperateur
            // 
            this.AutoSize = true;
            this.Size = new System.Drawing.Size(100, 23);
            this.Click += new System.EventHandler(this.ucOperateur_Click);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
