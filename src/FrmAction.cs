/*
 * A dialog that edits one ucAction in place. The constructor fills the output, reader, counter and
 * group lists from translations, the central's readers and the database. It then builds the type
 * list, selects the first entry of every combo, and finally applies the action's stored values.
 * Picking a type shows only that type's panel. OK writes the selections back into Type,
 * IndexRessource and Tempo. Delete only raises DemandeSuppression. Both buttons close with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Visor
{
	public class FrmAction
		: ucForm
	{
		/// <summary>
		/// The edited object itself; btnOK_Click overwrites its fields directly, so a cancel leaves
		/// it as it was.
		/// </summary>
		private ucAction Action;
		/// <summary>
		/// Lets the caller tell a delete from a normal OK, since both return DialogResult.OK.
		/// </summary>
		public bool DemandeSuppression;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ComboBox cboType;
		private System.Windows.Forms.Panel panelLecteur;
		private ComboBox cboParamLecteur;
		private ComboBox cboLecteur;
		private Label label2;
		private Panel panelSortie;
		private ComboBox cboParamSortie;
		private ComboBox cboSortie;
		private Panel panelGroupes;
		private ComboBox cboParamGroupe;
		private ComboBox cboGroupe;
		private Label label4;
		private Panel panelCompteur;
		private ComboBox cboParamCompteur;
		private ComboBox cboCompteur;
		private Label label7;
		private Panel panelNiveauSecurite;
		private NumericUpDown numNiveauSecu;
		private ComboBox cboParamNiveauSecu;
		private Panel panelRazAPB;
		private ComboBox cboRazAPB;
		private Label label9;
		private Button btnSupprimer;
		private ComboBox cboGroupeRaz;
		private Label label3;
		private NumericUpDown numTempoSortie;

		public FrmAction(ucAction action, bool suppression)
		{
			Action = action;
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			btnSupprimer.Visible = suppression;
			ChargementActions();
		}

		/// <summary>
		/// Chargement des différentes actions
		/// </summary>
		private void ChargementActions()
		{
			// Any exception is only printed, so a failure part-way leaves later lists empty but
			// the dialog still opens.
			try
			{
				ChargementLecteurs();
				// Must run before Chargements so the six fixed entries come first in cboSortie,
				// ahead of the database outputs.
				ChargementSorties();
				Chargements();
				// Runs after the lists are filled because it checks their counts. Defaults are set
				// next, so the stored values in ChargementAction override them.
				ChargementTypes();
				SelectionParDefaut(Controls);
				ChargementAction();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		private void ChargementAction()
		{
			// If the stored type is not offered, the default chosen by SelectionParDefaut stays
			// selected.
			SetIndexCombo(cboType, (int)Action.Type);
			// pas de type -> pas de sélection
			if (cboType.SelectedIndex == -1)
				return;

			switch(Action.Type)
			{
				case TypesAction.Sortie:
					// For outputs, IndexRessource is the 1-based position in cboSortie, not the id
					// held in the ListBoxItem. For example, the second fixed entry gives 2.
					cboSortie.SelectedIndex = Action.IndexRessource - 1;
					// Tempo 0 or 1 selects the first or second parameter; above 1 means the third,
					// with a count of Tempo-1. For example, Tempo 5 selects index 2 with value 4,
					// and btnOK_Click gives back 4+1=5.
					if (Action.Tempo > 1)
					{
						cboParamSortie.SelectedIndex = 2;
						numTempoSortie.Value = Action.Tempo - 1;
					}
					else
						cboParamSortie.SelectedIndex = Action.Tempo;
					break;
				case TypesAction.Groupe:
					// Groups and counters are matched by their stored Index, not by position.
					SetIndexCombo(cboGroupe, Action.IndexRessource);
					cboParamGroupe.SelectedIndex = Action.Tempo;
					break;
				case TypesAction.Lecteur:
					cboLecteur.SelectedIndex = Action.IndexRessource - 1;
					cboParamLecteur.SelectedIndex = Action.Tempo;
					break;
				case TypesAction.Compteur:
					SetIndexCombo(cboCompteur, Action.IndexRessource);
					cboParamCompteur.SelectedIndex = Action.Tempo;
					break;
				case TypesAction.RazAPB:
					// Tempo 0 keeps the first choice; a positive Tempo is the group index to
					// reset.
					if (Action.Tempo > 0)
					{
						// Only one choice is left when Chargements removed the group option
						// because no groups exist.
						if (cboRazAPB.Items.Count == 1)
							return; 
						cboRazAPB.SelectedIndex = 1;
						SetIndexCombo(cboGroupeRaz, Action.Tempo);
					}
					break; 
				case TypesAction.NiveauSecurite:
					if (Action.Tempo > 1)
					{
						cboParamNiveauSecu.SelectedIndex = 2;
						// numNiveauSecu accepts 1 to 3, so only Tempo 2 to 4 fits here.
						numNiveauSecu.Value = Action.Tempo - 1;
					}
					else
						cboParamNiveauSecu.SelectedIndex = Action.Tempo;
					break;
			}
		}

		// charge les lecteurs de la centrale
		private void ChargementLecteurs()
		{
			// Readers are added as plain strings, so they are identified by position, as with
			// cboSortie.
			foreach (Lecteur lect in Lecteurs.GetLecteursCentrale(Action.IndexCentrale))
				cboLecteur.Items.Add(lect.Libelle);
		}

		// sélectionne la valeur par défaut pour tous les combos (les premiers)
		private void SelectionParDefaut(Control.ControlCollection controls)
		{
			foreach (Control ctrl in controls)
			{
				// The exact-type checks skip NumericUpDown and subclasses; nested controls are
				// reached only through Panel.
				if (ctrl.GetType() == typeof(ComboBox))
				{
					var cbo = (ComboBox)ctrl;
					if (cbo.Items.Count > 0)
						cbo.SelectedIndex = 0;
				}
				if (ctrl.GetType() == typeof(Panel))
				{
					var pnl = (Panel) ctrl;
					SelectionParDefaut(pnl.Controls);
				}
			}
		}

		private void ChargementTypes()
		{
			// Sortie, RazAPB and NiveauSecurite are always offered; the other types only when
			// their list has entries. Each item's Index holds the enum value read back by
			// GetTypeAction.
			cboType.Items.Add(new ListBoxItem((int)TypesAction.Sortie, Langues.GetTraduction("strSortie")));
			if (cboGroupe.Items.Count>0)
				cboType.Items.Add(new ListBoxItem((int)TypesAction.Groupe, Langues.GetTraduction("strGroupe")));
			if (cboLecteur.Items.Count > 0)
				cboType.Items.Add(new ListBoxItem((int)TypesAction.Lecteur, Langues.GetTraduction("strLecteur")));
			if (cboCompteur.Items.Count > 0)
				cboType.Items.Add(new ListBoxItem((int)TypesAction.Compteur, Langues.GetTraduction("strCompteur")));
			cboType.Items.Add(new ListBoxItem((int)TypesAction.RazAPB, Langues.GetTraduction("strRazAPB")));
			cboType.Items.Add(new ListBoxItem((int)TypesAction.NiveauSecurite, Langues.GetTraduction("strNiveauSecurite")));
		}

		// sortie, groupe, compteur
		private void Chargements()
		{
			var bd = new mdlDatabase();
			bd.Requete("SELECT IdIOCentrale,Libelle FROM IOExternes WHERE Type = 1 AND IdCentrale = "
				+ Action.IndexCentrale + " ORDER BY IdIO, IdIOCentrale");
			while (bd.Read())
				cboSortie.Items.Add(new ListBoxItem(bd.GetInt("IdIOCentrale"), bd.GetString("Libelle")));
			bd.Requete("SELECT IdCompteurCentrale,Libelle FROM Compteurs WHERE IdCentrale = "
				+ Action.IndexCentrale + " ORDER BY IdCompteurCentrale");
			while (bd.Read())
				cboCompteur.Items.Add(new ListBoxItem(bd.GetInt("IdCompteurCentrale"), bd.GetString("Libelle")));
			// The same ListBoxItem instance is shared by both group combos.
			ListBoxItem itmGroupe;
			foreach (Groupe gp in bd.GetGroupes())
			{
				itmGroupe = new ListBoxItem(gp.Index, gp.Libelle);
				cboGroupeRaz.Items.Add(itmGroupe);
				cboGroupe.Items.Add(itmGroupe);
			}
			// With no groups, the second RazAPB choice is removed and the group list hidden.
			if (cboGroupeRaz.Items.Count == 0)
			{
				cboRazAPB.Items.RemoveAt(1);
				cboGroupeRaz.Visible = false;
			}
			bd.Close();
		}

		private void ChargementSorties()
		{
			cboSortie.Items.Add(Langues.GetTraduction("strRelais") + " "
				+ Langues.GetTraduction("strLecteur") + " 1");
			cboSortie.Items.Add(Langues.GetTraduction("strRelais") + " "
				+ Langues.GetTraduction("strLecteur") + " 2");
			cboSortie.Items.Add(Langues.GetTraduction("strCollecteurOuvert") + " "
				+ Langues.GetTraduction("strLecteur") + " 1");
			cboSortie.Items.Add(Langues.GetTraduction("strCollecteurOuvert") + " "
				+ Langues.GetTraduction("strLecteur") + " 2");
			cboSortie.Items.Add(Langues.GetTraduction("strRelais") + " "
				+ Langues.GetTraduction("strAutomatisme"));
			cboSortie.Items.Add(Langues.GetTraduction("strCollecteurOuvert") + " "
				+ Langues.GetTraduction("strAutomatisme"));
		}

		/// <summary>
		/// Also fires when the defaults or stored values set cboType during loading.
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			TypesAction mode = GetTypeAction();
			panelSortie.Visible = (mode == TypesAction.Sortie);
			panelGroupes.Visible = (mode == TypesAction.Groupe);
			panelLecteur.Visible = (mode == TypesAction.Lecteur);
			panelCompteur.Visible = (mode == TypesAction.Compteur);
			panelRazAPB.Visible = (mode == TypesAction.RazAPB);
			panelNiveauSecurite.Visible = (mode == TypesAction.NiveauSecurite);
		}

		private TypesAction GetTypeAction()
		{
			return (TypesAction)GetIndexCombo(cboType);
		}

		/// <summary>
		/// Returns 0 when nothing is selected. The selected item must be a ListBoxItem, so this is
		/// not used on cboSortie or cboLecteur, which may hold strings.
		/// </summary>
		private int GetIndexCombo(ComboBox combo)
		{
			if (combo.SelectedIndex == -1)
				return 0;
			else
				return ((ListBoxItem)combo.SelectedItem).Index;
		}

		/// <summary>
		/// With no matching Index, the current selection is left unchanged.
		/// </summary>
		private void SetIndexCombo(ComboBox combo, int index)
		{
			foreach (ListBoxItem item in combo.Items)
			{
				if (item.Index == index)
				{
					combo.SelectedItem = item;
					break;
				}
			}
		}

		private void btnSupprimer_Click(object sender, EventArgs e)
		{
			DemandeSuppression = true;
			// The action's fields are not modified on delete.
			DialogResult = DialogResult.OK;
		}

		private void cboParamSortie_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the third parameter choice (index 2) needs the numeric delay.
			numTempoSortie.Visible = (cboParamSortie.SelectedIndex == 2);
		}

		private void cboParamNiveauSecu_SelectedIndexChanged(object sender, EventArgs e)
		{
			numNiveauSecu.Visible = (cboParamNiveauSecu.SelectedIndex == 2);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Action.Type = GetTypeAction();
			switch (Action.Type)
			{
				case TypesAction.Sortie:
					// Reverses the positional encoding from ChargementAction; no selection gives
					// 0.
					Action.IndexRessource = cboSortie.SelectedIndex+1;
					Action.Tempo = (cboParamSortie.SelectedIndex == 2 
						? (int)numTempoSortie.Value + 1 
						: cboParamSortie.SelectedIndex);
					break;
				case TypesAction.Groupe:
					Action.IndexRessource = GetIndexCombo(cboGroupe);
					Action.Tempo = cboParamGroupe.SelectedIndex;
					break;
				case TypesAction.Lecteur:
					Action.IndexRessource = cboLecteur.SelectedIndex+1;
					Action.Tempo = cboParamLecteur.SelectedIndex;
					break;
				case TypesAction.Compteur:
					Action.IndexRessource = GetIndexCombo(cboCompteur);
					Action.Tempo = cboParamCompteur.SelectedIndex;
					break;
				case TypesAction.RazAPB:
					// Reset actions carry their group in Tempo, so the resource index is cleared.
					Action.IndexRessource = 0;
					Action.Tempo = cboRazAPB.SelectedIndex == 0 ? 0 : GetIndexCombo(cboGroupeRaz);
					break;
				case TypesAction.NiveauSecurite:
					Action.IndexRessource = 0;
					Action.Tempo = (cboParamNiveauSecu.SelectedIndex == 2
							? (int)numNiveauSecu.Value + 1
							: cboParamNiveauSecu.SelectedIndex);
					break;
			}
			DialogResult = DialogResult.OK;
		}

		private void cboRazAPB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The group list is shown only for the second reset choice.
			cboGroupeRaz.Visible = cboRazAPB.SelectedIndex == 1;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// The parameter lists come from resources in a fixed order; their positions are the Tempo
		/// values stored and read above.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAction));
			btnOK = new System.Windows.Forms.Button();
			btnAnnuler = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			cboType = new System.Windows.Forms.ComboBox();
			panelLecteur = new System.Windows.Forms.Panel();
			cboParamLecteur = new System.Windows.Forms.ComboBox();
			cboLecteur = new System.Windows.Forms.ComboBox();
			label2 = new System.Windows.Forms.Label();
			panelSortie = new System.Windows.Forms.Panel();
			numTempoSortie = new System.Windows.Forms.NumericUpDown();
			cboParamSortie = new System.Windows.Forms.ComboBox();
			cboSortie = new System.Windows.Forms.ComboBox();
			label3 = new System.Windows.Forms.Label();
			panelGroupes = new System.Windows.Forms.Panel();
			cboParamGroupe = new System.Windows.Forms.ComboBox();
			cboGroupe = new System.Windows.Forms.ComboBox();
			label4 = new System.Windows.Forms.Label();
			panelCompteur = new System.Windows.Forms.Panel();
			cboParamCompteur = new System.Windows.Forms.ComboBox();
			cboCompteur = new System.Windows.Forms.ComboBox();
			label7 = new System.Windows.Forms.Label();
			panelNiveauSecurite = new System.Windows.Forms.Panel();
			numNiveauSecu = new System.Windows.Forms.NumericUpDown();
			cboParamNiveauSecu = new System.Windows.Forms.ComboBox();
			panelRazAPB = new System.Windows.Forms.Panel();
			cboGroupeRaz = new System.Windows.Forms.ComboBox();
			cboRazAPB = new System.Windows.Forms.ComboBox();
			label9 = new System.Windows.Forms.Label();
			btnSupprimer = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			panelLecteur.SuspendLayout();
			panelSortie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numTempoSortie)).BeginInit();
			panelGroupes.SuspendLayout();
			panelCompteur.SuspendLayout();
			panelNiveauSecurite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numNiveauSecu)).BeginInit();
			panelRazAPB.SuspendLayout();
			SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// btnAnnuler
			// 
			resources.ApplyResources(btnAnnuler, "btnAnnuler");
			btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnAnnuler.Name = "btnAnnuler";
			btnAnnuler.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Image = global::Visor.Properties.Resources.Raccourci;
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			// 
			// cboType
			// 
			cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboType.FormattingEnabled = true;
			resources.ApplyResources(cboType, "cboType");
			cboType.Name = "cboType";
			cboType.SelectedIndexChanged += new System.EventHandler(cboType_SelectedIndexChanged);
			// 
			// panelLecteur
			// 
			panelLecteur.Controls.Add(cboParamLecteur);
			panelLecteur.Controls.Add(cboLecteur);
			panelLecteur.Controls.Add(label2);
			resources.ApplyResources(panelLecteur, "panelLecteur");
			panelLecteur.Name = "panelLecteur";
			// 
			// cboParamLecteur
			// 
			cboParamLecteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboParamLecteur.FormattingEnabled = true;
			cboParamLecteur.Items.AddRange(new object[] {
				resources.GetString("cboParamLecteur.Items"),
				resources.GetString("cboParamLecteur.Items1"),
				resources.GetString("cboParamLecteur.Items2"),
				resources.GetString("cboParamLecteur.Items3")});
			resources.ApplyResources(cboParamLecteur, "cboParamLecteur");
			cboParamLecteur.Name = "cboParamLecteur";
			// 
			// cboLecteur
			// 
			cboLecteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboLecteur.FormattingEnabled = true;
			resources.ApplyResources(cboLecteur, "cboLecteur");
			cboLecteur.Name = "cboLecteur";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// panelSortie
			// 
			panelSortie.Controls.Add(numTempoSortie);
			panelSortie.Controls.Add(cboParamSortie);
			panelSortie.Controls.Add(cboSortie);
			panelSortie.Controls.Add(label3);
			resources.ApplyResources(panelSortie, "panelSortie");
			panelSortie.Name = "panelSortie";
			// 
			// numTempoSortie
			// 
			resources.ApplyResources(numTempoSortie, "numTempoSortie");
			numTempoSortie.Maximum = new decimal(new int[] {
				65535,
				0,
				0,
				0});
			numTempoSortie.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			numTempoSortie.Name = "numTempoSortie";
			numTempoSortie.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			// 
			// cboParamSortie
			// 
			cboParamSortie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboParamSortie.FormattingEnabled = true;
			cboParamSortie.Items.AddRange(new object[] {
				resources.GetString("cboParamSortie.Items"),
				resources.GetString("cboParamSortie.Items1"),
				resources.GetString("cboParamSortie.Items2")});
			resources.ApplyResources(cboParamSortie, "cboParamSortie");
			cboParamSortie.Name = "cboParamSortie";
			cboParamSortie.SelectedIndexChanged += new System.EventHandler(cboParamSortie_SelectedIndexChanged);
			// 
			// cboSortie
			// 
			cboSortie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboSortie.FormattingEnabled = true;
			resources.ApplyResources(cboSortie, "cboSortie");
			cboSortie.Name = "cboSortie";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// panelGroupes
			// 
			panelGroupes.Controls.Add(cboParamGroupe);
			panelGroupes.Controls.Add(cboGroupe);
			panelGroupes.Controls.Add(label4);
			resources.ApplyResources(panelGroupes, "panelGroupes");
			panelGroupes.Name = "panelGroupes";
			// 
			// cboParamGroupe
			// 
			cboParamGroupe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboParamGroupe.FormattingEnabled = true;
			cboParamGroupe.Items.AddRange(new object[] {
				resources.GetString("cboParamGroupe.Items"),
				resources.GetString("cboParamGroupe.Items1")});
			resources.ApplyResources(cboParamGroupe, "cboParamGroupe");
			cboParamGroupe.Name = "cboParamGroupe";
			// 
			// cboGroupe
			// 
			cboGroupe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboGroupe.FormattingEnabled = true;
			resources.ApplyResources(cboGroupe, "cboGroupe");
			cboGroupe.Name = "cboGroupe";
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// panelCompteur
			// 
			panelCompteur.Controls.Add(cboParamCompteur);
			panelCompteur.Controls.Add(cboCompteur);
			panelCompteur.Controls.Add(label7);
			resources.ApplyResources(panelCompteur, "panelCompteur");
			panelCompteur.Name = "panelCompteur";
			// 
			// cboParamCompteur
			// 
			cboParamCompteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboParamCompteur.FormattingEnabled = true;
			cboParamCompteur.Items.AddRange(new object[] {
				resources.GetString("cboParamCompteur.Items"),
				resources.GetString("cboParamCompteur.Items1"),
				resources.GetString("cboParamCompteur.Items2")});
			resources.ApplyResources(cboParamCompteur, "cboParamCompteur");
			cboParamCompteur.Name = "cboParamCompteur";
			// 
			// cboCompteur
			// 
			cboCompteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboCompteur.FormattingEnabled = true;
			resources.ApplyResources(cboCompteur, "cboCompteur");
			cboCompteur.Name = "cboCompteur";
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			// 
			// panelNiveauSecurite
			// 
			panelNiveauSecurite.Controls.Add(numNiveauSecu);
			panelNiveauSecurite.Controls.Add(cboParamNiveauSecu);
			resources.ApplyResources(panelNiveauSecurite, "panelNiveauSecurite");
			panelNiveauSecurite.Name = "panelNiveauSecurite";
			// 
			// numNiveauSecu
			// 
			resources.ApplyResources(numNiveauSecu, "numNiveauSecu");
			numNiveauSecu.Maximum = new decimal(new int[] {
				3,
				0,
				0,
				0});
			numNiveauSecu.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			numNiveauSecu.Name = "numNiveauSecu";
			numNiveauSecu.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			// 
			// cboParamNiveauSecu
			// 
			cboParamNiveauSecu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboParamNiveauSecu.FormattingEnabled = true;
			cboParamNiveauSecu.Items.AddRange(new object[] {
				resources.GetString("cboParamNiveauSecu.Items"),
				resources.GetString("cboParamNiveauSecu.Items1"),
				resources.GetString("cboParamNiveauSecu.Items2")});
			resources.ApplyResources(cboParamNiveauSecu, "cboParamNiveauSecu");
			cboParamNiveauSecu.Name = "cboParamNiveauSecu";
			cboParamNiveauSecu.SelectedIndexChanged += new System.EventHandler(cboParamNiveauSecu_SelectedIndexChanged);
			// 
			// panelRazAPB
			// 
			panelRazAPB.Controls.Add(cboGroupeRaz);
			panelRazAPB.Controls.Add(cboRazAPB);
			panelRazAPB.Controls.Add(label9);
			resources.ApplyResources(panelRazAPB, "panelRazAPB");
			panelRazAPB.Name = "panelRazAPB";
			// 
			// cboGroupeRaz
			// 
			cboGroupeRaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboGroupeRaz.FormattingEnabled = true;
			resources.ApplyResources(cboGroupeRaz, "cboGroupeRaz");
			cboGroupeRaz.Name = "cboGroupeRaz";
			// 
			// cboRazAPB
			// 
			cboRazAPB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboRazAPB.FormattingEnabled = true;
			cboRazAPB.Items.AddRange(new object[] {
				resources.GetString("cboRazAPB.Items"),
				resources.GetString("cboRazAPB.Items1")});
			resources.ApplyResources(cboRazAPB, "cboRazAPB");
			cboRazAPB.Name = "cboRazAPB";
			cboRazAPB.SelectedIndexChanged += new System.EventHandler(cboRazAPB_SelectedIndexChanged);
			// 
			// label9
			// 
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			// 
			// btnSupprimer
			// 
			resources.ApplyResources(btnSupprimer, "btnSupprimer");
			btnSupprimer.Name = "btnSupprimer";
			btnSupprimer.UseVisualStyleBackColor = true;
			btnSupprimer.Click += new System.EventHandler(btnSupprimer_Click);
			// 
			// FrmAction
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(panelLecteur);
			Controls.Add(panelNiveauSecurite);
			Controls.Add(panelSortie);
			Controls.Add(panelGroupes);
			Controls.Add(panelCompteur);
			Controls.Add(btnSupprimer);
			Controls.Add(panelRazAPB);
			Controls.Add(cboType);
			Controls.Add(pictureBox1);
			Controls.Add(label1);
			Controls.Add(btnOK);
			Controls.Add(btnAnnuler);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmAction";
			ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			panelLecteur.ResumeLayout(false);
			panelLecteur.PerformLayout();
			panelSortie.ResumeLayout(false);
			panelSortie.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numTempoSortie)).EndInit();
			panelGroupes.ResumeLayout(false);
			panelGroupes.PerformLayout();
			panelCompteur.ResumeLayout(false);
			panelCompteur.PerformLayout();
			panelNiveauSecurite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(numNiveauSecu)).EndInit();
			panelRazAPB.ResumeLayout(false);
			panelRazAPB.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
