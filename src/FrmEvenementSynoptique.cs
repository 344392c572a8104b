/*
 * Shows incoming events as stacked ucTabPage controls in a bottom-docked panel, one page visible
 * at a time, with left and right buttons to step through them. InsertionEvenement adds a page,
 * drops the oldest beyond 50, selects the newest and shows the window. SelectedTabPage indexes
 * ListeEvts, and UpdateControls must follow every index change so the buttons keep it in range.
 * Other closes only empty and hide the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
    public class FrmEvenementSynoptique : Form
    {
	    /// <summary>
	    /// Pages in insertion order with the oldest at index 0; the visible page is whichever was
	    /// last brought to front.
	    /// </summary>
	    private List<ucTabPage> ListeEvts = new List<ucTabPage>();
        private int SelectedTabPage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnGauche;
        private System.Windows.Forms.Button btnDroit;
        private System.Windows.Forms.Panel panel1;

    #region " Code généré par le Concepteur Windows Form "

	public FrmEvenementSynoptique() {
		InitializeComponent();
	}

	//Cette méthode remplace la méthode dispose de System.Windows.Forms.Form pour nettoyer
	//la liste des composants.
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
	//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
	//Ne la modifiez pas en utilisant l'éditeur de code.
	private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEvenementSynoptique));
            this.btnGauche = new System.Windows.Forms.Button();
            this.btnDroit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnGauche
            // 
            this.btnGauche.Image = ((System.Drawing.Image)(resources.GetObject("btnGauche.Image")));
            this.btnGauche.Location = new System.Drawing.Point(0, 0);
            this.btnGauche.Name = "btnGauche";
            this.btnGauche.Size = new System.Drawing.Size(24, 23);
            this.btnGauche.TabIndex = 1;
            this.btnGauche.UseVisualStyleBackColor = true;
            this.btnGauche.Click += new System.EventHandler(this.btnGauche_Click);
            // 
            // btnDroit
            // 
            this.btnDroit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDroit.Image = ((System.Drawing.Image)(resources.GetObject("btnDroit.Image")));
            this.btnDroit.Location = new System.Drawing.Point(115, 0);
            this.btnDroit.Name = "btnDroit";
            this.btnDroit.Size = new System.Drawing.Size(24, 23);
            this.btnDroit.TabIndex = 2;
            this.btnDroit.UseVisualStyleBackColor = true;
            this.btnDroit.Click += new System.EventHandler(this.btnDroit_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(139, 250);
            this.panel1.TabIndex = 3;
            // 
            // FrmEvenementSynoptique
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(139, 279);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDroit);
            this.Controls.Add(this.btnGauche);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmEvenementSynoptique";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEvenementSynoptique_FormClosing);
            this.ResumeLayout(false);

        }

    #endregion

    #region " Evenement Generique "

	public void InsertionEvenement(Evenement evenement)
	{

			ucTabPage newTabPage = new ucTabPage(evenement);

			panel1.Controls.Add(newTabPage);
			ListeEvts.Add(newTabPage);
			newTabPage.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			newTabPage.Width = panel1.Width;
			newTabPage.BringToFront();

			// Caps the list at 50, so adding the 51st removes index 0 and the new page ends at
			// index 49.
			if (ListeEvts.Count > 50) {
				ucTabPage oldTabPage = ListeEvts[0];
				panel1.Controls.Remove(oldTabPage);
				ListeEvts.RemoveAt(0);
				oldTabPage.Dispose();
			}

			SelectedTabPage = ListeEvts.Count - 1;

			UpdateControls();

            Show();
            BringToFront();
 
	}



	private void btnGauche_Click(System.Object sender, System.EventArgs e)
	{
		// Stays in range only because UpdateControls disables this button at index 0.
		ListeEvts[--SelectedTabPage].BringToFront();
		UpdateControls();
	}

	private void btnDroit_Click(System.Object sender, System.EventArgs e)
	{
		ListeEvts[++SelectedTabPage].BringToFront();
		UpdateControls();
	}

	private void UpdateControls()
	{
		// With 3 pages at index 2, right is disabled and left enabled; an empty list disables
		// both.
		btnDroit.Enabled = ListeEvts.Count != 0 && SelectedTabPage < ListeEvts.Count - 1;
		btnGauche.Enabled = ListeEvts.Count != 0 && SelectedTabPage > 0;
	}

	private void FrmEvenementSynoptique_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.ApplicationExitCall
			|| e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.FormOwnerClosing) {
			return;
		}
		// Otherwise, cancelling the close keeps this instance alive for later events; the events are cleared
		// and the window is only hidden.
		e.Cancel = true;
		// The panel and the list are emptied together, so a later insertion starts again at index
		// 0.
		panel1.Controls.Clear();
		ListeEvts.Clear();
		
		Hide();
	}

    #endregion

    }

}
