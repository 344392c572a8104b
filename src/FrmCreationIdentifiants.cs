/*
 * Shows a dialog that inserts a batch of identifiers with consecutive numbers into the database,
 * and can also create a user for each one. The constructor fills the status and lookup combo
 * boxes. OK first runs VerifUnicite to check capacity and whether the number range is free. It
 * then builds a template identifier and, when users are requested, a shared SQL value suffix. Next
 * it starts Thread_CreationIdentifiants and shows FrmProgression modally. The worker thread
 * changes the template fields on every row and reports each row and the end through static
 * FrmProgression calls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;

namespace Visor
{
	/// <summary>
	/// Description résumée de FrmCreationIdentifiants.
	/// </summary>
	public class FrmCreationIdentifiants : ucForm
	{
		private Identifiant PremierIdentifiant;
		private bool CreationUtilisateur;
		private Utilisateur Utilisateur;
		private string ParametresUtilisateur;
		/// <summary>
		/// Set to the first number of the batch on OK, so the caller can read it after the dialog
		/// closes.
		/// </summary>
		public long PremierNumero;
		
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Ressources WebForm

		public FrmCreationIdentifiants()
		{	
			///
			/// Requis pour la prise en charge du Concepteur Windows Forms
			///
			InitializeComponent();

			// The designer leaves this box checked, so unchecking it here fires
			// chkCreerUtilisateurs_CheckedChanged, which shrinks the form and hides the user
			// group.
			chkCreerUtilisateurs.Checked = false;
			ChargementStatuts();
			Chargement();
		}
		#endregion
		private System.Windows.Forms.CheckBox chkCreerUtilisateurs;
		private System.Windows.Forms.GroupBox grpUtilisateur;
		private System.Windows.Forms.ComboBox cboPlage;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboGroupe;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panelDates;
		private System.Windows.Forms.CheckBox chkDates;
		private System.Windows.Forms.CheckBox chkPasse;
		private System.Windows.Forms.CheckBox chkRazAPB;
		private System.Windows.Forms.CheckBox chkAlarme;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.ComboBox cboStatutUtilisateur;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numPremier;
		private System.Windows.Forms.NumericUpDown numQuantite;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.ComboBox cboStatut;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker heureFin;
		private System.Windows.Forms.DateTimePicker heureDebut;
		private System.Windows.Forms.DateTimePicker dateFin;
		private System.Windows.Forms.DateTimePicker dateDebut;
	
		void ChargementStatuts(){
			// Statut utilisateur
			cboStatutUtilisateur.Items.Add(Utilisateur.strAutorise);
			cboStatutUtilisateur.Items.Add(Utilisateur.strInterdit);
			// Item order matters because btnOK_Click stores SelectedIndex as the user's status: 0
			// for the first item, 1 for the second.
			cboStatutUtilisateur.SelectedIndex = 0;
			// Statut identifiant
			cboStatut.Items.Add(Identifiant.strEnService);
			cboStatut.Items.Add(Identifiant.strSuspendu);
			cboStatut.Items.Add(Identifiant.strVolé);
			// As with user statuses, the identifier status stored is this list position, from 0 to
			// 2.
			cboStatut.SelectedIndex = 0;
		}
		
		void Chargement()
		{
			// Chargement des listes
			mdlDatabase BdD = new mdlDatabase();
			
			// Types
			foreach (TypeIdentifiant o in BdD.GetTypesIdentifiants())
				cboType.Items.Add(o);
			// Setting SelectedIndex to 0 throws if the database returned no types.
			cboType.SelectedIndex = 0;
			
			// Plages
			cboPlage.Items.Add( new PlageHoraire(255, PlageHoraire.strPlageDuGroupe) );
			cboPlage.Items.Add( new PlageHoraire(0, PlageHoraire.strAccesPermanent) );
			foreach (PlageHoraire o in BdD.GetPlagesHoraires())
				cboPlage.Items.Add(o);
			cboPlage.SelectedIndex = 0;
			
			// Groupes
			cboGroupe.Items.Add( new Groupe(0, Langues.GetTraduction("strGroupeNonDefini")) );
			foreach (Groupe o in BdD.GetGroupes())
				cboGroupe.Items.Add(o);
			cboGroupe.SelectedIndex = 0;
			
			BdD.Close();
		}
		
		#region Events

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
		
		void btnOK_Click(object sender, EventArgs e)
		{
			// Captured before VerifUnicite because that check reads CreationUtilisateur.
			CreationUtilisateur = chkCreerUtilisateurs.Checked;
			
			if (!VerifUnicite()) return;
			// A template whose Index of 1 and user id of 0 are replaced in the thread for each
			// row. Its Numero is incremented row by row.
			PremierIdentifiant = new Identifiant(1,
			                                     (long)numPremier.Value,
			                                     ((TypeIdentifiant)cboType.SelectedItem).Index,
			                                     cboType.Text,
			                                     0,
			                                     cboStatut.SelectedIndex);
			PremierNumero = PremierIdentifiant.Numero;
			
			if (CreationUtilisateur) {
				// Index 1 here is replaced in the thread by a value from the free user index list.
				this.Utilisateur = new Utilisateur(1,
				                                   "",
				                                   "",
				                                   ((Groupe)cboGroupe.SelectedItem).Index,
				                                   ((PlageHoraire)cboPlage.SelectedItem).Index,
				                                   cboStatutUtilisateur.SelectedIndex,
				                                   0);
				// Starts with a comma and ends with ")" so the thread can prepend the user index
				// and close the VALUES list, for example "(7,0,3,255,start,end,0,1,0)". Without
				// chkDates, both dates come from Outils.GetDateOrigine.
				this.ParametresUtilisateur = "," +
					this.Utilisateur.Statut + "," +
					this.Utilisateur.Groupe1 + "," +
					this.Utilisateur.Plage + "," +
					(chkDates.Checked ? Outils.GetDateTime(dateDebut.Value, heureDebut.Value) : Outils.GetDateOrigine()) + "," +
					(chkDates.Checked ? Outils.GetDateTime(dateFin.Value, heureFin.Value) : Outils.GetDateOrigine()) + "," +
					(chkAlarme.Checked ? 1 : 0) + "," +
					(chkRazAPB.Checked ? 1 : 0) + "," +
					(chkPasse.Checked ? 1 : 0) + ")";
			}
			
			// The thread starts before ShowDialog, which blocks this handler until FrmProgression
			// closes. The thread reads numQuantite.Value on each pass of its loop.
			Thread T = new Thread(new ThreadStart(this.Thread_CreationIdentifiants));
			T.Priority = ThreadPriority.Highest;
			T.Start();
			FrmProgression F = new FrmProgression((int)numQuantite.Value, this.Text);
			F.ShowDialog();
			
			// Set after the progress dialog closes, whatever the thread achieved.
			DialogResult = DialogResult.OK;
		}
		
		void chkCreerUtilisateurs_CheckedChanged(object sender, EventArgs e)
		{
			// 492 fits the user group and 262 fits only the identifier fields.
			this.Height = (chkCreerUtilisateurs.Checked ? 492 : 262);
			grpUtilisateur.Visible = chkCreerUtilisateurs.Checked;
		}
		
		void chkDates_CheckedChanged(object sender, EventArgs e)
		{
			panelDates.Visible = chkDates.Checked;
		}
		#endregion
		
		void Thread_CreationIdentifiants()
		{
			mdlDatabase BdD = new mdlDatabase();
			
			// Both lists are used from the front. Every insert takes element 0 and then removes
			// it.
			List<int> numerosIdentifiants = BdD.GetListeIndexLibres("SELECT IdIdentifiant FROM Identifiants", "IdIdentifiant");
			List<int> numerosUtilisateurs = BdD.GetListeIndexLibres("SELECT IdUtilisateur FROM Utilisateurs", "IdUtilisateur");
			
			try {
				for (int i=0; i<numQuantite.Value; i++) {
					// Only the identifier list is checked here, so when it runs out the loop ends
					// with fewer rows than requested.
					if (numerosIdentifiants.Count == 0) break; // Cas ou on a plus d'identifiants dispos. (ne dervrait jamais arriver)
					if (CreationUtilisateur) {
						this.Utilisateur.Index = numerosUtilisateurs[0];
						BdD.RequeteBase("INSERT INTO Utilisateurs (IdUtilisateur,Statut,Groupe1,Plage,DateDebut,DateFin,Alarme,RazAPB,Passe) VALUES (" + Utilisateur.Index + this.ParametresUtilisateur);
						// The user index is written both into the identifier row and into the
						// IdentifiantsUtilisateurs link row below.
						PremierIdentifiant.IdUtilisateur = Utilisateur.Index;
						numerosUtilisateurs.RemoveAt(0);
					}
					
					PremierIdentifiant.Index = numerosIdentifiants[0];
					BdD.RequeteBase("INSERT INTO Identifiants (IdIdentifiant,Numero,Type,IdUtilisateur,Statut) VALUES (" +
					                PremierIdentifiant.Index + "," +
					                PremierIdentifiant.Numero + "," +
					                PremierIdentifiant.Type + "," +
					                PremierIdentifiant.IdUtilisateur + "," +
					                PremierIdentifiant.Statut + ")");
					
					if (CreationUtilisateur) {
						BdD.RequeteBase("INSERT INTO IdentifiantsUtilisateurs (IdUtilisateur,IdIdentifiant) VALUES (" +
						                Utilisateur.Index + "," +
						                PremierIdentifiant.Index + ")");
						Utilisateur.Index++;
					}
					// This makes the numbers consecutive: a first number of 100 with quantity 3
					// gives 100, 101 and 102, the same range VerifUnicite checked.
					PremierIdentifiant.Numero++;
					numerosIdentifiants.RemoveAt(0);
					FrmProgression.InvokeIncProgression();
				}
				FrmProgression.InvokeFinOperation();
			}
			catch (Exception ex) {
				Console.WriteLine(ex.ToString());
				FrmProgression.InvokeFinOperation();
			}
			finally {
				// Runs on success or failure.
				BdD.Close();
			}
		}
		bool VerifUnicite()
		{
			// Vérifie que l'on peut ajouter le nombre d'identifiants et d'utilisateurs
			mdlDatabase BdD = new mdlDatabase();
			try {
				// Each table is capped at 15000 rows: with 14990 rows present, 10 remain, and a
				// quantity of 11 is refused.
				int nbMaxIdentifiants = 15000 - BdD.GetNbRecords("SELECT COUNT(*) FROM Identifiants");
				int nbMaxUtilisateurs = 15000 - BdD.GetNbRecords("SELECT COUNT(*) FROM Utilisateurs");
				int nbIdentifiantsModif = (int)numQuantite.Value;
				// Cas ou l'on essaie de dépasser le nombre max. d'identifiants
				if (nbIdentifiantsModif > nbMaxIdentifiants) {
					MessageBox.Show(Langues.GetTraduction("strDepassementIdentifiants"),"", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				
				// Cas ou l'on essaie de dépasser le nombre max. d'utilisateurs
				if (this.CreationUtilisateur && (nbIdentifiantsModif > nbMaxUtilisateurs)) {
					MessageBox.Show(Langues.GetTraduction("strDepassementUtilisateurs"),"", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				
				int NbIdentifiants = 0;
				// Verification : que la plage d'identifiants n'est pas déjà prise
				BdD.Requete("SELECT COUNT(IdIdentifiant) AS NbIdentifiants" +
				            " FROM Identifiants WHERE Numero >= " + numPremier.Value +
				            " AND Numero < " + (numPremier.Value + numQuantite.Value));
				if (BdD.Read()) NbIdentifiants = BdD.GetInt("NbIdentifiants");
				if (NbIdentifiants > 0) {
					MessageBox.Show(Langues.GetTraduction("strDejaDeclares"),"", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				Console.WriteLine(ex.Message);
				// On any database error the check returns true, so creation continues.
				return true;
			}
			finally {
				BdD.Close();
			}
		}
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreationIdentifiants));
			this.label1 = new System.Windows.Forms.Label();
			this.numPremier = new System.Windows.Forms.NumericUpDown();
			this.numQuantite = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.cboStatut = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkCreerUtilisateurs = new System.Windows.Forms.CheckBox();
			this.grpUtilisateur = new System.Windows.Forms.GroupBox();
			this.cboStatutUtilisateur = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cboPlage = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboGroupe = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panelDates = new System.Windows.Forms.Panel();
			this.heureFin = new System.Windows.Forms.DateTimePicker();
			this.heureDebut = new System.Windows.Forms.DateTimePicker();
			this.dateFin = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.dateDebut = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.chkDates = new System.Windows.Forms.CheckBox();
			this.chkPasse = new System.Windows.Forms.CheckBox();
			this.chkRazAPB = new System.Windows.Forms.CheckBox();
			this.chkAlarme = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPremier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numQuantite)).BeginInit();
			this.grpUtilisateur.SuspendLayout();
			this.panelDates.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// numPremier
			// 
			resources.ApplyResources(this.numPremier, "numPremier");
			this.numPremier.Maximum = new decimal(new int[] {
			-1,
			0,
			0,
			0});
			this.numPremier.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numPremier.Name = "numPremier";
			this.numPremier.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// numQuantite
			// 
			resources.ApplyResources(this.numQuantite, "numQuantite");
			this.numQuantite.Maximum = new decimal(new int[] {
			15000,
			0,
			0,
			0});
			this.numQuantite.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numQuantite.Name = "numQuantite";
			this.numQuantite.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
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
			// cboType
			// 
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			resources.ApplyResources(this.cboType, "cboType");
			this.cboType.Name = "cboType";
			// 
			// cboStatut
			// 
			this.cboStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatut.FormattingEnabled = true;
			resources.ApplyResources(this.cboStatut, "cboStatut");
			this.cboStatut.Name = "cboStatut";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// chkCreerUtilisateurs
			// 
			resources.ApplyResources(this.chkCreerUtilisateurs, "chkCreerUtilisateurs");
			this.chkCreerUtilisateurs.Checked = true;
			this.chkCreerUtilisateurs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCreerUtilisateurs.Name = "chkCreerUtilisateurs";
			this.chkCreerUtilisateurs.UseVisualStyleBackColor = true;
			this.chkCreerUtilisateurs.CheckedChanged += new System.EventHandler(this.chkCreerUtilisateurs_CheckedChanged);
			// 
			// grpUtilisateur
			// 
			this.grpUtilisateur.Controls.Add(this.cboStatutUtilisateur);
			this.grpUtilisateur.Controls.Add(this.label9);
			this.grpUtilisateur.Controls.Add(this.cboPlage);
			this.grpUtilisateur.Controls.Add(this.label5);
			this.grpUtilisateur.Controls.Add(this.cboGroupe);
			this.grpUtilisateur.Controls.Add(this.label6);
			this.grpUtilisateur.Controls.Add(this.panelDates);
			this.grpUtilisateur.Controls.Add(this.chkDates);
			this.grpUtilisateur.Controls.Add(this.chkPasse);
			this.grpUtilisateur.Controls.Add(this.chkRazAPB);
			this.grpUtilisateur.Controls.Add(this.chkAlarme);
			resources.ApplyResources(this.grpUtilisateur, "grpUtilisateur");
			this.grpUtilisateur.Name = "grpUtilisateur";
			this.grpUtilisateur.TabStop = false;
			// 
			// cboStatutUtilisateur
			// 
			this.cboStatutUtilisateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatutUtilisateur.FormattingEnabled = true;
			resources.ApplyResources(this.cboStatutUtilisateur, "cboStatutUtilisateur");
			this.cboStatutUtilisateur.Name = "cboStatutUtilisateur";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// cboPlage
			// 
			this.cboPlage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlage.FormattingEnabled = true;
			resources.ApplyResources(this.cboPlage, "cboPlage");
			this.cboPlage.Name = "cboPlage";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cboGroupe
			// 
			this.cboGroupe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroupe.FormattingEnabled = true;
			resources.ApplyResources(this.cboGroupe, "cboGroupe");
			this.cboGroupe.Name = "cboGroupe";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// panelDates
			// 
			this.panelDates.Controls.Add(this.heureFin);
			this.panelDates.Controls.Add(this.heureDebut);
			this.panelDates.Controls.Add(this.dateFin);
			this.panelDates.Controls.Add(this.label8);
			this.panelDates.Controls.Add(this.dateDebut);
			this.panelDates.Controls.Add(this.label7);
			resources.ApplyResources(this.panelDates, "panelDates");
			this.panelDates.Name = "panelDates";
			// 
			// heureFin
			// 
			resources.ApplyResources(this.heureFin, "heureFin");
			this.heureFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.heureFin.Name = "heureFin";
			this.heureFin.ShowUpDown = true;
			this.heureFin.Value = new System.DateTime(2009, 6, 16, 0, 0, 0, 0);
			// 
			// heureDebut
			// 
			resources.ApplyResources(this.heureDebut, "heureDebut");
			this.heureDebut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.heureDebut.Name = "heureDebut";
			this.heureDebut.ShowUpDown = true;
			this.heureDebut.Value = new System.DateTime(2009, 6, 16, 0, 0, 0, 0);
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
			// chkDates
			// 
			resources.ApplyResources(this.chkDates, "chkDates");
			this.chkDates.Name = "chkDates";
			this.chkDates.UseVisualStyleBackColor = true;
			this.chkDates.CheckedChanged += new System.EventHandler(this.chkDates_CheckedChanged);
			// 
			// chkPasse
			// 
			resources.ApplyResources(this.chkPasse, "chkPasse");
			this.chkPasse.Name = "chkPasse";
			this.chkPasse.UseVisualStyleBackColor = true;
			// 
			// chkRazAPB
			// 
			resources.ApplyResources(this.chkRazAPB, "chkRazAPB");
			this.chkRazAPB.Name = "chkRazAPB";
			this.chkRazAPB.UseVisualStyleBackColor = true;
			// 
			// chkAlarme
			// 
			resources.ApplyResources(this.chkAlarme, "chkAlarme");
			this.chkAlarme.Name = "chkAlarme";
			this.chkAlarme.UseVisualStyleBackColor = true;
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
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// FrmCreationIdentifiants
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnnuler;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.grpUtilisateur);
			this.Controls.Add(this.chkCreerUtilisateurs);
			this.Controls.Add(this.cboStatut);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numQuantite);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numPremier);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCreationIdentifiants";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.numPremier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numQuantite)).EndInit();
			this.grpUtilisateur.ResumeLayout(false);
			this.grpUtilisateur.PerformLayout();
			this.panelDates.ResumeLayout(false);
			this.panelDates.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
