/*
 * Shows one query criterion as a label followed by a link. Clicking the link, or calling
 * NouveauCritere, opens FrmCriteresRequete on the Critere this control holds. If the dialog
 * returns OK, the display is refreshed through the overridable ChargementCritere and the link is
 * moved back next to the label.
 */
namespace Visor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ucCritere : UserControl
    {
        private IContainer components = null;
        protected LinkLabel LnkCritere;
        protected Label Libelle;
        private ItemModifiedHandler itemModified;
        public Critere Critere;

        public ucCritere(Critere critere)
        {
            this.InitializeComponent();
            this.Critere = critere;
            // ChargementCritere must run before AjusteTaille, because the link's position depends
            // on the label's text once it is loaded.
            this.ChargementCritere();
            this.AjusteTaille();
        }

        protected void AjusteTaille()
        {
            // Both labels use AutoSize, so the label's right edge follows its text length and the
            // link sits directly after it.
            this.LnkCritere.Left = this.Libelle.Right;
            base.Height = this.LnkCritere.Height;
        }

        protected virtual void ChargementCritere()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public virtual string GetRequeteSQL() { return ""; }

        private void InitializeComponent()
        {
            this.LnkCritere = new LinkLabel();
            this.Libelle = new Label();
            base.SuspendLayout();
            this.LnkCritere.AutoSize = true;
            this.LnkCritere.Location = new Point(0x26, 0);
            this.LnkCritere.Margin = new Padding(0, 0, 3, 0);
            this.LnkCritere.Name = "LnkCritere";
            this.LnkCritere.Size = new Size(0x37, 13);
            this.LnkCritere.TabIndex = 3;
            this.LnkCritere.TabStop = true;
            this.LnkCritere.Text = "linkLabel1";
            this.LnkCritere.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LnkCritere_LinkClicked);
            this.Libelle.AutoSize = true;
            this.Libelle.Location = new Point(3, 0);
            this.Libelle.Margin = new Padding(3, 0, 0, 0);
            this.Libelle.Name = "Libelle";
            this.Libelle.Size = new Size(0x23, 13);
            this.Libelle.TabIndex = 2;
            this.Libelle.Text = "label1";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.LnkCritere);
            base.Controls.Add(this.Libelle);
            base.Name = "ucCritere";
            base.Size = new Size(0x68, 0x18);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LnkCritere_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmCriteresRequete requete = new FrmCriteresRequete(this.Critere);
            if (requete.ShowDialog() == DialogResult.OK)
            {
                this.ChargementCritere();
                this.AjusteTaille();
                // Subscribers are told only after the control has been reloaded and resized.
                if (this.itemModified != null)
                {
                    this.itemModified(this);
                }
            }
        }

        /// <summary>
        /// Unlike a link click, this returns whether the user confirmed and never raises
        /// OnItemModified.
        /// </summary>
        public bool NouveauCritere()
        {
            FrmCriteresRequete requete = new FrmCriteresRequete(this.Critere);
            if (requete.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            this.ChargementCritere();
            this.AjusteTaille();
            return true;
        }

        [Description("Item modified"), Browsable(true), Category("Configuration")]
        public event ItemModifiedHandler OnItemModified
        {
            // Synchronized locks on this instance while handlers are added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.itemModified += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.itemModified -= value;
            }
        }

        public TypesCritere Type
        {
            get
            {
                return this.Critere.TypeCritere;
            }
        }

        public delegate void ItemModifiedHandler(ucCritere sender);
    }
}
