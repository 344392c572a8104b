/*
 * Dialog that creates or edits one row of the Gestionnaires table. Each constructor fills the
 * profile combo first, then loads the record, or builds an empty one when the id is 0, and copies
 * it into the controls. OK checks that the two password fields match, copies the controls back
 * into the public Gestionnaire object, then runs an INSERT when its Index is 0 or an UPDATE
 * otherwise. DialogResult is set to OK only after the write succeeds. A start date of 2000-01-01
 * marks "no validity period", both when loading and when saving.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
	public class FrmGestionnaire : ucForm
	{
		/// <summary>
		/// Record shown by the dialog; after a successful OK it holds the saved values, including
		/// the new Index after an insert.
		/// </summary>
		public Gestionnaire Gestionnaire;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private ucTextBox txtNom;
		private ucTextBox txtPrenom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboProfil;
		private ucTextBox txtConfirmerMdp;
		private System.Windows.Forms.Label label4;
		private ucTextBox txtMdp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkChangerMdp;
		private System.Windows.Forms.CheckBox chkDroitChangerMdp;
		private System.Windows.Forms.CheckBox chkInterdit;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panelDates;
		private System.Windows.Forms.DateTimePicker dateFin;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dateDebut;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkActiver;

		public FrmGestionnaire(int idGestionnaire)
		{
			InitializeComponent();
			
			// Must run before ChargementGestionnaire, because SelectionProfil can only pick a
			// profile that is already in the combo.
			ChargementProfils();
			// Passes 0 as the profile id, so a new record starts with no preset profile and
			// SelectionProfil falls back to the first entry.
			ChargementGestionnaire(idGestionnaire, 0);
			
			// Controle des droits
			btnOK.Visible = Droits.IsTotalControl("FrmGestionnaires");
		}
		
		public FrmGestionnaire(int idGestionnaire, int idProfil)
		{
			
			InitializeComponent();
			
			ChargementProfils();
			ChargementGestionnaire(idGestionnaire, idProfil);
				
			// Controle des droits
			btnOK.Visible = Droits.IsTotalControl("FrmGestionnaires");
		}
		
		/// <summary>
		/// Each combo item is a ListBoxItem holding the profile id and its label, so the selection
		/// maps back to IdProfil.
		/// </summary>
		private void ChargementProfils()
		{
			mdlDatabase db = new mdlDatabase();
			db.Requete("SELECT IdProfil, Libelle FROM ProfilsGestionnaires");
		
			while (db.Read())
				cboProfil.Items.Add(new ListBoxItem(db.GetInt("IdProfil"), db.GetString("Libelle")));
			
			db.Close();
		}
		
		private void ChargementGestionnaire(int idGestionnaire, int idProfil)
		{
			// An id of 0 means creation: a blank Gestionnaire gets the caller's profile id and is
			// never read from the database.
			if (idGestionnaire == 0)
			{
				Gestionnaire = new Gestionnaire();
				Gestionnaire.IndexProfil = idProfil;
			}
			else
			{
				mdlDatabase db = new mdlDatabase();
				db.Requete("SELECT * FROM Gestionnaires WHERE IdGestionnaire = " + idGestionnaire);
				// Only the first returned row is used.
				if (db.Read())
					Gestionnaire = new Gestionnaire(db.GetInt("IdGestionnaire"), db.GetString("Nom"), db.GetString("Prenom"), db.GetString("Mdp"), db.GetBool("DoitChangerMdp"), db.GetBool("DroitChangerMdp"), db.GetInt("IdProfil"), db.GetDate("DebutValidite"), db.GetDate("FinValidite"), db.GetBool("Interdit"));
			}
			
			txtNom.Text = Gestionnaire.Nom;
			txtPrenom.Text = Gestionnaire.Prenom;
			txtMdp.Text = Gestionnaire.Mdp;
			txtConfirmerMdp.Text = Gestionnaire.Mdp;
			chkChangerMdp.Checked = Gestionnaire.DoitChangerMdp;
			chkDroitChangerMdp.Checked = Gestionnaire.DroitChangerMdp;
			chkInterdit.Checked = Gestionnaire.Interdit;
			
			// Only the date part is compared, so a stored 2000-01-01 at any time of day still
			// counts as "no period".
			chkActiver.Checked = (Gestionnaire.Debut.ToString("yyyy/MM/dd") != "2000/01/01");
			// With no period, both pickers show today, so the dates are ready if the user ticks
			// chkActiver.
			dateDebut.Value = chkActiver.Checked ? Gestionnaire.Debut : DateTime.Now;
			dateFin.Value = chkActiver.Checked ? Gestionnaire.Fin : DateTime.Now;	
				
			SelectionProfil(Gestionnaire.IndexProfil);
			
			Text = Gestionnaire.ToString();
		}
		
		/// <summary>
		/// Matches on the profile id held in ListBoxItem.Index, not on the position in the list; if
		/// no item matches, the first one is selected.
		/// </summary>
		private void SelectionProfil(int index)
		{
			foreach(ListBoxItem item in cboProfil.Items)
			{
				if (item.Index == index)
				{
					cboProfil.SelectedItem = item;
					return;
				}
			}
			
			cboProfil.SelectedIndex = 0;
		}
		
		private int GetProfil()
		{
			// cboProfil is a DropDownList, so its text can't be typed and the selected item always
			// comes from Items.
			return ((ListBoxItem)cboProfil.SelectedItem).Index;
		}
		
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null is returned unchanged.
		/// </summary>
		private static string Echapper(string valeur)
		{
			return valeur == null ? valeur : valeur.Replace("'", "''");
		}
		
		void btnOK_Click(object sender, System.EventArgs e)
		{
			// On a mismatch both fields go back to the stored password and the dialog stays open
			// with the first field selected.
			if (txtMdp.Text != txtConfirmerMdp.Text)
			{
				MessageBox.Show(Langues.GetTraduction("strErreurMotDePasse"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtMdp.Text = Gestionnaire.Mdp;
				txtConfirmerMdp.Text = Gestionnaire.Mdp;
				txtMdp.SelectAll();
				txtMdp.Focus();
				return;
			}
			
			mdlDatabase db = new mdlDatabase();
			
			try
			{
				Gestionnaire.Nom = txtNom.Text;
				Gestionnaire.Prenom = txtPrenom.Text;
				Gestionnaire.Mdp = txtMdp.Text;
				Gestionnaire.DoitChangerMdp = chkChangerMdp.Checked;
				Gestionnaire.DroitChangerMdp = chkDroitChangerMdp.Checked;
				Gestionnaire.Interdit = chkInterdit.Checked;
				// An unticked chkActiver stores the 2000-01-01 marker that ChargementGestionnaire
				// checks for.
				Gestionnaire.Debut = chkActiver.Checked ? dateDebut.Value : new DateTime(2000, 1, 1);
				Gestionnaire.Fin = chkActiver.Checked ? dateFin.Value : new DateTime(2000, 1, 1);
				Gestionnaire.IndexProfil = GetProfil();
				Gestionnaire.Profil = cboProfil.Text;
				
				// Création d'un gestionnaire
				if (Gestionnaire.Index == 0)
				{
					// The end date is passed with 23:59:59 as its time. If RequeteBase returns
					// false, the method returns before DialogResult is set, so the dialog stays
					// open; the finally block still closes db.
					if (!db.RequeteBase("INSERT INTO Gestionnaires (Nom,Prenom,Mdp,DoitChangerMdp,DroitChangerMdp,Interdit,DebutValidite,FinValidite,IdProfil) VALUES ('" + Echapper(Gestionnaire.Nom) + "','" + Echapper(Gestionnaire.Prenom) + "','" + Echapper(Gestionnaire.Mdp) + "'," + (Gestionnaire.DoitChangerMdp ? 1 : 0) + "," + (Gestionnaire.DroitChangerMdp ? 1 : 0) + "," + (Gestionnaire.Interdit ? 1 : 0) + "," + Outils.GetDateTime(Gestionnaire.Debut) + "," + Outils.GetDateTime(Gestionnaire.Fin, "23:59:59") + "," + Gestionnaire.IndexProfil + ")"))
						return;
					
					// Reads back the id of the new row so that Index is no longer 0; a second OK
					// on the same object would then run an UPDATE.
					Gestionnaire.Index = db.GetIndex("Gestionnaires", "IdGestionnaire");
					Parametres.IncIndex("Gestionnaires");
				}
				else
				{
					if (!db.RequeteBase("UPDATE Gestionnaires SET Nom = '" + Echapper(Gestionnaire.Nom) + "',Prenom = '" + Echapper(Gestionnaire.Prenom) + "',Mdp = '" + Echapper(Gestionnaire.Mdp) + "',DoitChangerMdp = " + (Gestionnaire.DoitChangerMdp ? 1 : 0) + ",DroitChangerMdp = " + (Gestionnaire.DroitChangerMdp ? 1 : 0) + ",Interdit = " + (Gestionnaire.Interdit ? 1 : 0) + ",DebutValidite = " + Outils.GetDateTime(Gestionnaire.Debut) + ",FinValidite = " + Outils.GetDateTime(Gestionnaire.Fin, "23:59:59") + ",IdProfil = " + Gestionnaire.IndexProfil + " WHERE IdGestionnaire = " + Gestionnaire.Index))
						return;			
				}
				
				// Reached only when the INSERT or UPDATE succeeded; setting DialogResult closes
				// the modal dialog.
				DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				// The exception only goes to the console, so the dialog stays open and no error is
				// shown.
				Console.WriteLine(ex.Message);
			}
			finally
			{
				db.Close();
			}
		}
		
		void chkActiver_CheckedChanged(object sender, System.EventArgs e)
		{
			// The date pickers are visible only while a validity period is enabled.
			panelDates.Visible = chkActiver.Checked;
		}
		
		void chkDroitChangerMdp_CheckedChanged(object sender, System.EventArgs e)
		{
			// "Must change password" depends on "may change password": unticking the right also
			// unticks and disables the dependent box.
			if (!chkDroitChangerMdp.Checked) chkChangerMdp.Checked = false;
			chkChangerMdp.Enabled = chkDroitChangerMdp.Checked;
		}
		
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGestionnaire));
			this.label1 = new System.Windows.Forms.Label();
			this.txtNom = new Visor.ucTextBox();
			this.txtPrenom = new Visor.ucTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cboProfil = new System.Windows.Forms.ComboBox();
			this.txtConfirmerMdp = new Visor.ucTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMdp = new Visor.ucTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.chkChangerMdp = new System.Windows.Forms.CheckBox();
			this.chkDroitChangerMdp = new System.Windows.Forms.CheckBox();
			this.chkInterdit = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panelDates = new System.Windows.Forms.Panel();
			this.dateFin = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.dateDebut = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.chkActiver = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.panelDates.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtNom
			// 
			resources.ApplyResources(this.txtNom, "txtNom");
			this.txtNom.Name = "txtNom";
			// 
			// txtPrenom
			// 
			resources.ApplyResources(this.txtPrenom, "txtPrenom");
			this.txtPrenom.Name = "txtPrenom";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cboProfil
			// 
			this.cboProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProfil.FormattingEnabled = true;
			resources.ApplyResources(this.cboProfil, "cboProfil");
			this.cboProfil.Name = "cboProfil";
			// 
			// txtConfirmerMdp
			// 
			resources.ApplyResources(this.txtConfirmerMdp, "txtConfirmerMdp");
			this.txtConfirmerMdp.Name = "txtConfirmerMdp";
			this.txtConfirmerMdp.UseSystemPasswordChar = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// txtMdp
			// 
			resources.ApplyResources(this.txtMdp, "txtMdp");
			this.txtMdp.Name = "txtMdp";
			this.txtMdp.UseSystemPasswordChar = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// chkChangerMdp
			// 
			resources.ApplyResources(this.chkChangerMdp, "chkChangerMdp");
			this.chkChangerMdp.Name = "chkChangerMdp";
			this.chkChangerMdp.UseVisualStyleBackColor = true;
			// 
			// chkDroitChangerMdp
			// 
			resources.ApplyResources(this.chkDroitChangerMdp, "chkDroitChangerMdp");
			this.chkDroitChangerMdp.Name = "chkDroitChangerMdp";
			this.chkDroitChangerMdp.UseVisualStyleBackColor = true;
			this.chkDroitChangerMdp.CheckedChanged += new System.EventHandler(this.chkDroitChangerMdp_CheckedChanged);
			// 
			// chkInterdit
			// 
			resources.ApplyResources(this.chkInterdit, "chkInterdit");
			this.chkInterdit.Name = "chkInterdit";
			this.chkInterdit.UseVisualStyleBackColor = true;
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelDates);
			this.groupBox1.Controls.Add(this.chkActiver);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// panelDates
			// 
			this.panelDates.Controls.Add(this.dateFin);
			this.panelDates.Controls.Add(this.label8);
			this.panelDates.Controls.Add(this.dateDebut);
			this.panelDates.Controls.Add(this.label7);
			resources.ApplyResources(this.panelDates, "panelDates");
			this.panelDates.Name = "panelDates";
			// 
			// dateFin
			// 
			resources.ApplyResources(this.dateFin, "dateFin");
			this.dateFin.Name = "dateFin";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dateDebut
			// 
			resources.ApplyResources(this.dateDebut, "dateDebut");
			this.dateDebut.Name = "dateDebut";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// chkActiver
			// 
			resources.ApplyResources(this.chkActiver, "chkActiver");
			this.chkActiver.Name = "chkActiver";
			this.chkActiver.UseVisualStyleBackColor = true;
			this.chkActiver.CheckedChanged += new System.EventHandler(this.chkActiver_CheckedChanged);
			// 
			// FrmGestionnaire
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.chkInterdit);
			this.Controls.Add(this.chkDroitChangerMdp);
			this.Controls.Add(this.chkChangerMdp);
			this.Controls.Add(this.txtConfirmerMdp);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtMdp);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cboProfil);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtPrenom);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtNom);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmGestionnaire";
			this.ShowInTaskbar = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelDates.ResumeLayout(false);
			this.panelDates.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
