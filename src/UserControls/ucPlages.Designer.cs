using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Visor.UserControls
{
    partial class ucPlages
    { 
        private IContainer components = null;
        private ucPlage ucPlage1;
        private ucPlage ucPlage2;
        private ucPlage ucPlage3;
        private ucPlage ucPlage4;
        private ucPlage ucPlage5;
        private ucPlage ucPlage6;
        private ucPlage ucPlage7;
        private ucPlage ucPlage8;
        private ucPlage ucPlage9;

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
        private void InitializeComponent()
        {
            this.ucPlage1 = new Visor.UserControls.ucPlage();
            this.ucPlage2 = new Visor.UserControls.ucPlage();
            this.ucPlage3 = new Visor.UserControls.ucPlage();
            this.ucPlage4 = new Visor.UserControls.ucPlage();
            this.ucPlage5 = new Visor.UserControls.ucPlage();
            this.ucPlage6 = new Visor.UserControls.ucPlage();
            this.ucPlage7 = new Visor.UserControls.ucPlage();
            this.ucPlage8 = new Visor.UserControls.ucPlage();
            this.ucPlage9 = new Visor.UserControls.ucPlage();
            this.SuspendLayout();
            // 
            // ucPlage1
            // 
            this.ucPlage1.IsJoursFeries = false;
            this.ucPlage1.Libelle = "Samedi et dimanche";
            this.ucPlage1.Location = new System.Drawing.Point(0, 19);
            this.ucPlage1.Name = "ucPlage1";
            this.ucPlage1.Size = new System.Drawing.Size(872, 37);
            this.ucPlage1.TabIndex = 9;
            // 
            // ucPlage2
            // 
            this.ucPlage2.IsJoursFeries = false;
            this.ucPlage2.Libelle = "Samedi et dimanche";
            this.ucPlage2.Location = new System.Drawing.Point(0, 56);
            this.ucPlage2.Name = "ucPlage2";
            this.ucPlage2.Size = new System.Drawing.Size(872, 37);
            this.ucPlage2.TabIndex = 10;
            // 
            // ucPlage3
            // 
            this.ucPlage3.IsJoursFeries = false;
            this.ucPlage3.Libelle = "Samedi et dimanche";
            this.ucPlage3.Location = new System.Drawing.Point(0, 93);
            this.ucPlage3.Name = "ucPlage3";
            this.ucPlage3.Size = new System.Drawing.Size(872, 37);
            this.ucPlage3.TabIndex = 11;
            // 
            // ucPlage4
            // 
            this.ucPlage4.IsJoursFeries = false;
            this.ucPlage4.Libelle = "Samedi et dimanche";
            this.ucPlage4.Location = new System.Drawing.Point(0, 130);
            this.ucPlage4.Name = "ucPlage4";
            this.ucPlage4.Size = new System.Drawing.Size(872, 37);
            this.ucPlage4.TabIndex = 12;
            // 
            // ucPlage5
            // 
            this.ucPlage5.IsJoursFeries = false;
            this.ucPlage5.Libelle = "Samedi et dimanche";
            this.ucPlage5.Location = new System.Drawing.Point(0, 167);
            this.ucPlage5.Name = "ucPlage5";
            this.ucPlage5.Size = new System.Drawing.Size(872, 37);
            this.ucPlage5.TabIndex = 13;
            // 
            // ucPlage6
            // 
            this.ucPlage6.IsJoursFeries = false;
            this.ucPlage6.Libelle = "Samedi et dimanche";
            this.ucPlage6.Location = new System.Drawing.Point(0, 204);
            this.ucPlage6.Name = "ucPlage6";
            this.ucPlage6.Size = new System.Drawing.Size(872, 37);
            this.ucPlage6.TabIndex = 14;
            // 
            // ucPlage7
            // 
            this.ucPlage7.IsJoursFeries = false;
            this.ucPlage7.Libelle = "Samedi et dimanche";
            this.ucPlage7.Location = new System.Drawing.Point(0, 241);
            this.ucPlage7.Name = "ucPlage7";
            this.ucPlage7.Size = new System.Drawing.Size(872, 37);
            this.ucPlage7.TabIndex = 15;
            // 
            // ucPlage8
            // 
            this.ucPlage8.IsJoursFeries = false;
            this.ucPlage8.Libelle = "Samedi et dimanche";
            this.ucPlage8.Location = new System.Drawing.Point(0, 278);
            this.ucPlage8.Name = "ucPlage8";
            this.ucPlage8.Size = new System.Drawing.Size(872, 37);
            this.ucPlage8.TabIndex = 16;
            // 
            // ucPlage9
            // 
            this.ucPlage9.IsJoursFeries = false;
            this.ucPlage9.Libelle = "Samedi et dimanche";
            this.ucPlage9.Location = new System.Drawing.Point(0, 315);
            this.ucPlage9.Name = "ucPlage9";
            this.ucPlage9.Size = new System.Drawing.Size(872, 37);
            this.ucPlage9.TabIndex = 17;
            // 
            // ucPlages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucPlage1);
            this.Controls.Add(this.ucPlage2);
            this.Controls.Add(this.ucPlage3);
            this.Controls.Add(this.ucPlage4);
            this.Controls.Add(this.ucPlage5);
            this.Controls.Add(this.ucPlage6);
            this.Controls.Add(this.ucPlage7);
            this.Controls.Add(this.ucPlage8);
            this.Controls.Add(this.ucPlage9);
            this.Name = "ucPlages";
            this.Size = new System.Drawing.Size(882, 360);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
