/*
 * Runs the dialog that edits one special-days list. The constructor loads the list by id, or
 * builds a new one when the id is 0. It then fills the label box and the year calendar. The radio
 * buttons choose the colour the calendar paints with, and the clear button wipes the calendar. OK
 * checks that the label is unique and copies the label and periods from the controls into
 * ListeJoursSpeciaux. It then inserts or updates the row, notifies the controllers and closes with
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
	public class FrmListeJoursSpeciaux : ucForm
	{
		private System.ComponentModel.IContainer components;
		private Visor.UserControls.ucAnnee ucAnnee1;
		private Label label1;
		private Button btnEffacer;
		private RadioButton rdNonRenouvelable;
		private RadioButton rdRenouvelable;
		private RadioButton rdEffacer;
		private Button btnOK;
		private Button btnAnnuler;
		private GroupBox groupBox4;
		private ucTextBox txtLibelle;
		/// <summary>
		/// Holds the list being edited, and callers can read it after the dialog closes. An Index
		/// of 0 means the list has no row in ListesJoursSpeciaux yet.
		/// </summary>
		public ListeJoursSpeciaux ListeJoursSpeciaux;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmListeJoursSpeciaux));
			this.label1 = new System.Windows.Forms.Label();
			this.btnEffacer = new System.Windows.Forms.Button();
			this.rdNonRenouvelable = new System.Windows.Forms.RadioButton();
			this.rdRenouvelable = new System.Windows.Forms.RadioButton();
			this.rdEffacer = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.ucAnnee1 = new Visor.UserControls.ucAnnee();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtLibelle = new Visor.ucTextBox();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnEffacer
			// 
			resources.ApplyResources(this.btnEffacer, "btnEffacer");
			this.btnEffacer.Name = "btnEffacer";
			this.btnEffacer.UseVisualStyleBackColor = true;
			this.btnEffacer.Click += new System.EventHandler(this.btnEffacer_Click);
			// 
			// rdNonRenouvelable
			// 
			resources.ApplyResources(this.rdNonRenouvelable, "rdNonRenouvelable");
			this.rdNonRenouvelable.BackColor = System.Drawing.Color.LightBlue;
			this.rdNonRenouvelable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rdNonRenouvelable.Name = "rdNonRenouvelable";
			this.rdNonRenouvelable.UseVisualStyleBackColor = false;
			this.rdNonRenouvelable.CheckedChanged += new System.EventHandler(this.rdNonRenouvelable_CheckedChanged);
			// 
			// rdRenouvelable
			// 
			resources.ApplyResources(this.rdRenouvelable, "rdRenouvelable");
			this.rdRenouvelable.BackColor = System.Drawing.Color.LightGreen;
			this.rdRenouvelable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rdRenouvelable.Name = "rdRenouvelable";
			this.rdRenouvelable.UseVisualStyleBackColor = false;
			this.rdRenouvelable.CheckedChanged += new System.EventHandler(this.rdRenouvelable_CheckedChanged);
			// 
			// rdEffacer
			// 
			resources.ApplyResources(this.rdEffacer, "rdEffacer");
			this.rdEffacer.BackColor = System.Drawing.Color.Transparent;
			this.rdEffacer.Name = "rdEffacer";
			this.rdEffacer.UseVisualStyleBackColor = false;
			this.rdEffacer.CheckedChanged += new System.EventHandler(this.rdEffacer_CheckedChanged);
			// 
			// btnOK
			// 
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
			// ucAnnee1
			// 
			resources.ApplyResources(this.ucAnnee1, "ucAnnee1");
			this.ucAnnee1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucAnnee1.Name = "ucAnnee1";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtLibelle);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// txtLibelle
			// 
			resources.ApplyResources(this.txtLibelle, "txtLibelle");
			this.txtLibelle.Name = "txtLibelle";
			// 
			// FrmListeJoursSpeciaux
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnnuler;
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.rdEffacer);
			this.Controls.Add(this.rdRenouvelable);
			this.Controls.Add(this.rdNonRenouvelable);
			this.Controls.Add(this.btnEffacer);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ucAnnee1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmListeJoursSpeciaux";
			this.ShowInTaskbar = false;
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public FrmListeJoursSpeciaux(int idListe)
		{
			InitializeComponent();

			ChargementListe(idListe);

			// Setting Checked raises rdNonRenouvelable_CheckedChanged, wired in
			// InitializeComponent, so the calendar paints in the non-renewable colour before any
			// click.
			rdNonRenouvelable.Checked = true;

			// Must follow ChargementListe, because the title is the label it loaded.
			Text = txtLibelle.Text;
			// Without total control on "FrmJoursFeries" the OK button is hidden, so the list
			// cannot be saved from this dialog.
			btnOK.Visible = Droits.IsTotalControl("FrmJoursFeries");

		
		}

		private void ChargementListe(int idListe)
		{
			// A new list gets Index 0, a default label made of the translated word plus the next
			// index from Parametres, and an empty period string.
			if (idListe == 0) {
				// Ajout d'une nouvelle liste
                ListeJoursSpeciaux = new ListeJoursSpeciaux(0, Langues.GetTraduction("strListe") + " " + Parametres.GetIndex("ListesJoursSpeciaux"), "");
			}
			else {
				// Chargement d'une liste existante
				mdlDatabase database = new mdlDatabase();
				database.Requete("SELECT IdListeJoursSpeciaux,Libelle,ListeJours FROM ListesJoursSpeciaux WHERE IdListeJoursSpeciaux = " + idListe);
				// If no row matches, ListeJoursSpeciaux is not assigned here and keeps its
				// previous value.
				if (database.Read())
					ListeJoursSpeciaux = new ListeJoursSpeciaux(database.GetInt("IdListeJoursSpeciaux"), database.GetString("Libelle"), database.GetString("ListeJours"));
				database.Close();
			}
            txtLibelle.Text = ListeJoursSpeciaux.Libelle;
            // The calendar opens on the current month and year, showing the stored periods.
            ucAnnee1.Initialize(DateTime.Now.Month, DateTime.Now.Year, ListeJoursSpeciaux.ListePeriodes);
		}

		private void btnEffacer_Click(object sender, EventArgs e)
		{
			ucAnnee1.EffacerTout();
		}

		private void rdNonRenouvelable_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires both on the radio being unchecked and on the one being checked,
			// so this test lets only the newly selected radio push its colour.
			if (rdNonRenouvelable.Checked)
				ucAnnee1.UpdateColor(rdNonRenouvelable.BackColor);
		}

		private void rdRenouvelable_CheckedChanged(object sender, EventArgs e)
		{
			if (rdRenouvelable.Checked)
				ucAnnee1.UpdateColor(rdRenouvelable.BackColor);
		}

		private void rdEffacer_CheckedChanged(object sender, EventArgs e)
		{
			// White is the colour the calendar paints with in erase mode.
			if (rdEffacer.Checked)
				ucAnnee1.UpdateColor(Color.White);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			mdlDatabase database = new mdlDatabase();
			try
			{
				// Vérification que le libellé est unique
				database.Requete("SELECT IdListeJoursSpeciaux FROM ListesJoursSpeciaux WHERE Libelle = '" + txtLibelle.Text.Replace("'", "''") + "' AND IdListeJoursSpeciaux <> " + ListeJoursSpeciaux.Index);
				// A row here means another list with a different id already uses this label. The
				// dialog then stays open with the label selected.
				if(database.Read())
				{
					MessageBox.Show(Langues.GetTraduction("strErreurSaisie"),"",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					txtLibelle.SelectAll();
					txtLibelle.Focus();
					return;
				}
				// Enregistrement du libellé
				ListeJoursSpeciaux.Libelle = txtLibelle.Text;
				// Enregistrement de la période
				ListeJoursSpeciaux.ListePeriodes = ucAnnee1.GetPeriodes();
	
				// Index 0 marks a list not yet stored, so it is inserted. Any other value updates
				// the existing row.
				if (ListeJoursSpeciaux.Index == 0)
				{	// Nouvelle liste Jours Spéciaux
					ListeJoursSpeciaux.Index = database.GetIndexListeJours();
					if(!database.RequeteBase("INSERT INTO ListesJoursSpeciaux (IdListeJoursSpeciaux,Libelle,ListeJours) VALUES (" + ListeJoursSpeciaux.Index + ",'" + ListeJoursSpeciaux.Libelle.Replace("'", "''") + "','" + ListeJoursSpeciaux.ListePeriodes + "')"))
					{
						// Resetting to 0 makes the next OK try an insert again. The return keeps
						// the dialog open, and the index counter is not incremented.
						ListeJoursSpeciaux.Index = 0;
						return;
					}
					// On incrémente le prochain index lors de l'enregistrement
					Parametres.IncIndex("ListesJoursSpeciaux");
				}
				else
				{	// Mise-à-jour de la liste Jours Spéciaux
					// A failed update returns without closing the dialog.
					if(!database.RequeteBase("UPDATE ListesJoursSpeciaux SET Libelle = '" + ListeJoursSpeciaux.Libelle.Replace("'", "''") + "',ListeJours = '" + ListeJoursSpeciaux.ListePeriodes + "' WHERE IdListeJoursSpeciaux = " + ListeJoursSpeciaux.Index))
						return;
				}
			}
			catch (Exception ex)
			{
			    // Any exception is written to the console and shown, and the dialog stays open.
			    Console.WriteLine(ex.ToString());
			    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			    return;
			}
			finally
			{				
				// Runs on every path, including the early returns, so the connection is always
				// closed.
				database.Close();
			}
			// Only a save that completes without an exception reaches this line, so the controllers
			// are updated and the dialog closes with OK.
			srvCommunication.MajCentrales();
			DialogResult = DialogResult.OK;
		}	

	}

}
