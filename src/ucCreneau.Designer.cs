namespace Visor
{
    partial class ucCreneau
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ucCreneau
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Green;
            this.Name = "ucCreneau";
            this.Size = new System.Drawing.Size(1, 10);
            this.DoubleClick += new System.EventHandler(this.ucCreneau_DoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucCreneau_MouseMove);
            this.Leave += new System.EventHandler(this.ucCreneau_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucCreneau_MouseDown);
            this.Enter += new System.EventHandler(this.ucCreneau_Enter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucCreneau_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ucCreneau_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
