/*
 * Edits one query criterion: the constructor fills the combos, then ChargementCritere picks a
 * loader from Critere.TypeCritere that reads the saved Critere.Filtre string into one panel and
 * makes it visible. When OK is clicked, GetCritere calls the matching Get method, which turns that
 * panel's state back into a new Filtre string. Each loader and its Get method must therefore agree
 * on the string format. Groupe, Nature, Centrale, Lecteur, Plage and Presence share the
 * CheckedListBox panel and its comma-separated index format. Date, identifier and text criteria
 * also write Critere.Complement or Critere.ASaisir next to Filtre.
 */
namespace Visor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	public class FrmCriteresRequete : ucForm
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Criterion being edited; after OK, Filtre holds the new value, and GetCritere may also
		/// have changed Complement or ASaisir.
		/// </summary>
		public Critere Critere;

		private Panel panelDates;
		private DateTimePicker DateFin;
		private Label labelDate;
		private DateTimePicker DateDebut;
		private ComboBox cboTypeDates;
		private Button btnOK;
		private Button btnAnnuler;
		private Panel panelHeures;
		private Label label2;
		private Label label1;
		private DateTimePicker HeureDebut;
		private DateTimePicker HeureFin;
		private Panel panelListe;
		/// <summary>
		/// Checklist shared by six criterion types; every item is a ListBoxItem whose Index is what
		/// GetListe saves.
		/// </summary>
		private CheckedListBox Liste;
		private Label LibelleListe;
		private Panel panelIdentifiant;
		private Label lblIdentifiant;
		private Button btnSupprimerIdentifiant;
		private Button btnAjouterIdentifiant;
		/// <summary>
		/// The designer sets both Minimum and the starting Value to 1, so badge numbers below 1
		/// cannot be entered.
		/// </summary>
		private NumericUpDown Identifiant;
		private ListBox lstIdentifiants;
		private Panel panelTexte;
		private ucTextBox txtTexte;
		private ComboBox cboTypeTexte;
		private Button btnSupprimerTexte;
		private Button btnAjouterTexte;
		private ListBox lstTextes;
		private Label LibelleTexte;
		private LinkLabel lnkDeselectionnerTout;
		private LinkLabel lnkSelectionnerTout;
		private CheckBox chkDemanderIdentifiant;
		private Panel panelBoolean;
		private RadioButton rdNon;
		private RadioButton rdOui;
		private Label LibelleBoolean;
		private CheckBox chkDemanderTexte;
		private Panel panelStatut;
		private Label label3;
		private ComboBox cboStatut;


		/// <summary>
		/// The combo boxes are filled before ChargementCritere so that the saved filter can select
		/// an entry in them.
		/// </summary>
		public FrmCriteresRequete(Critere critere)
		{
			// Must run first: it creates every control and loads cboTypeDates' three entries from
			// resources, which the SelectedIndex assignment below needs.
			InitializeComponent();

			Critere = critere;

			// Entry order fixes the type number that GetCritereTexte passes to CritereTexte and
			// that GetTextes saves as the part before ';' (0, 1 or 2 for these three entries).
			cboTypeTexte.Items.Add(Langues.GetTraduction("strTexteCommencantPar"));
			cboTypeTexte.Items.Add(Langues.GetTraduction("strTexteFinissantPar"));
			cboTypeTexte.Items.Add(Langues.GetTraduction("strTexteContenant"));
			cboTypeTexte.SelectedIndex = 0;

			// The handler is already attached, so this fires cboTypeDates_SelectedIndexChanged and
			// hides DateFin and its label until index 2 is chosen.
			cboTypeDates.SelectedIndex = 0;

			cboStatut.Items.Add(Utilisateur.strAutorise);
			cboStatut.Items.Add(Utilisateur.strInterdit);
			cboStatut.SelectedIndex = 0;


			// Runs last so that the saved criterion overrides the defaults chosen above.
			ChargementCritere();
		}


		private void ChargementCritere()
		{
			// A type with no case here loads nothing, and GetCritere's default then saves an empty
			// string on OK.
			switch (Critere.TypeCritere)
			{
				case TypesCritere.Date:
					ChargementDates();
					break;

				case TypesCritere.Heure:
					ChargementHeures();
					break;

				case TypesCritere.Nature:
					ChargementNatures();
					break;

				case TypesCritere.Centrale:
					ChargementCentrales();
					break;

				case TypesCritere.Lecteur:
					ChargementLecteurs();
					break;

				case TypesCritere.Identifiant:
					ChargementIdentifiants();
					break;
				case TypesCritere.Texte:
			
					// Texte is the only loader given the label as a parameter; it receives the
					// same Critere.Libelle.
					ChargementTextes(Critere.Libelle);
					break;

				case TypesCritere.Groupe:
					ChargementGroupes();
					break;

				case TypesCritere.Plage:
					ChargementPlages();
					break;

				case TypesCritere.Presence:
					ChargementPresences();
					break;

				case TypesCritere.Bool:
					ChargementBoolean();
					break;

				case TypesCritere.Statut:
					ChargementStatut();
					break;
			}
		}


		private void ChargementBoolean()
		{
			LibelleBoolean.Text = Critere.Libelle;
			// Only the exact text "1" means yes; anything else, empty included, shows no.
			rdOui.Checked = (Critere.Filtre == "1");
			rdNon.Checked = !rdOui.Checked;
			panelBoolean.Visible = true;
		}

		private void ChargementStatut()
		{
			// Filtre "1" selects the second entry; any other value, empty included, selects the
			// first. GetStatut writes the index back, so entry order must match
			// Utilisateur.strAutorise then strInterdit.
			cboStatut.SelectedIndex = Critere.Filtre == "1" ? 1 : 0;
			panelStatut.Visible = true;
		}

		private void ChargementPresences()
		{
			// Outils.IndexOf's result is passed as the item's initial check state, so the entries
			// whose numbers it finds in the saved Filtre start checked; the same call is used by
			// every checklist loader.
			Liste.Items.Add(new ListBoxItem(0, Utilisateur.strIndeterminee), Outils.IndexOf(Critere.Filtre, 0));
			Liste.Items.Add(new ListBoxItem(1, Utilisateur.strEntre), Outils.IndexOf(Critere.Filtre, 1));
			Liste.Items.Add(new ListBoxItem(2, Utilisateur.strSorti), Outils.IndexOf(Critere.Filtre, 2));

			LibelleListe.Text = Critere.Libelle;
			panelListe.Visible = true;
		}

		private void ChargementGroupes()
		{
			mdlDatabase bdd = new mdlDatabase();

			foreach (Groupe groupe in bdd.GetGroupes())
				Liste.Items.Add(new ListBoxItem(groupe.Index, groupe.Libelle), Outils.IndexOf(Critere.Filtre, groupe.Index));

			LibelleListe.Text = Critere.Libelle;
			panelListe.Visible = true;
		}

		private void ChargementPlages()
		{
			// 255 and 0 are fixed entries placed before the time ranges read from the database;
			// their numbers share the same filter as the database indexes.
			Liste.Items.Add(new ListBoxItem(255, PlageHoraire.strPlageDuGroupe), Outils.IndexOf(Critere.Filtre, 255));
			Liste.Items.Add(new ListBoxItem(0, PlageHoraire.strAccesPermanent), Outils.IndexOf(Critere.Filtre, 0));

			mdlDatabase bdd = new mdlDatabase();

			foreach (PlageHoraire plage in bdd.GetPlagesHoraires())
				Liste.Items.Add(new ListBoxItem(plage.Index, plage.Libelle), Outils.IndexOf(Critere.Filtre, plage.Index));

			bdd.Close();

			LibelleListe.Text = Critere.Libelle;
			panelListe.Visible = true;
		}

		private void ChargementTextes(string libelle)
		{
			// In the asked-at-run-time case Filtre holds the fixed "3" rather than patterns, so it
			// is not split into the list.
			if (Critere.ASaisir)
				chkDemanderTexte.Checked = true;

			else
			{
				if (Critere.Filtre != "")
				{
					// Each part is "type;text" as written by GetTextes, and the CritereTexte
					// constructor parses that part back.
					string[] lst = Critere.Filtre.Split(',');
					foreach (string txt in lst)
					{
						CritereTexte critere = new CritereTexte(txt);
						lstTextes.Items.Add(critere);
					}
				}

				txtTexte.Focus();
			}

			LibelleTexte.Text = libelle;
			panelTexte.Visible = true;
		}

		private void ChargementIdentifiants()
		{
			// ASaisir is read only when Filtre is not empty; the asked-at-run-time case always
			// saves "0", so it passes this test.
			if (Critere.Filtre != "")
			{
				if (Critere.ASaisir)
					chkDemanderIdentifiant.Checked = true;

				else
					lstIdentifiants.Items.AddRange(Critere.Filtre.Split(','));
			}

			// No item is selected right after loading, so the delete button starts disabled.
			btnSupprimerIdentifiant.Enabled = (lstIdentifiants.SelectedIndex != -1);
			Identifiant.Focus();

			panelIdentifiant.Visible = true;
		}

		private void ChargementLecteurs()
		{
			mdlDatabase bdd = new mdlDatabase();

			foreach (Lecteur lecteur in bdd.GetLecteurs())
				Liste.Items.Add(new ListBoxItem(lecteur.Index, lecteur.Libelle), Outils.IndexOf(Critere.Filtre, lecteur.Index));

			bdd.Close();

			// Unlike the group, range and presence lists, readers, centrales and event types get a
			// fixed translated heading instead of Critere.Libelle.
			LibelleListe.Text = Langues.GetTraduction("strLecteurs");
			panelListe.Visible = true;
		}

		private void ChargementCentrales()
		{
			mdlDatabase bdd = new mdlDatabase();

			// Every centrale row is listed; IdCentrale becomes the item Index that GetListe writes
			// back.
			bdd.Requete("SELECT IdCentrale, Libelle FROM Centrales");
			while (bdd.Read())
			{
				int index = bdd.GetInt("IdCentrale");

				Liste.Items.Add(new ListBoxItem(index, bdd.GetString("Libelle")), Outils.IndexOf(Critere.Filtre, index));
			}

			bdd.Close();

			LibelleListe.Text = Langues.GetTraduction("strCentrales");
			panelListe.Visible = true;
		}

		private void ChargementDates()
		{
			if (Critere.Filtre != "")
			{
				try
				{
					// The first date of Filtre is parsed whatever Complement is, but the second
					// date is restored only when Complement is 2; the combo takes the saved mode
					// either way.
					if (Critere.Complement == 2)
					{
						string[] dates = Critere.Filtre.Split(',');
						// Parse failures are swallowed by the empty catch below, and any value set
						// before the failing line stays. Example: a Filtre with no comma sets
						// DateDebut, then dates[1] throws, leaving DateFin unchanged and
						// cboTypeDates at 0 because it is set last.
						DateDebut.Value = DateTime.Parse(dates[0]);
						DateFin.Value = DateTime.Parse(dates[1]);
						cboTypeDates.SelectedIndex = Critere.Complement;
					}

					else
					{
						// In modes 0 and 1, Filtre holds a single "yyyy/MM/dd 00:00" value, so the
						// whole string is parsed as one date.
						DateDebut.Value = DateTime.Parse(Critere.Filtre);
						cboTypeDates.SelectedIndex = Critere.Complement;
					}
				}
				catch {}
			}
	
			panelDates.Visible = true;
		}

		private void ChargementHeures()
		{
			if (Critere.Filtre != "")
			{
				try
				{
					string[] dates = Critere.Filtre.Split(',');
					// The start is set before the end, so a Filtre without a comma sets HeureDebut
					// and then throws on dates[1], leaving HeureFin at its designer value.
					HeureDebut.Value = DateTime.Parse(dates[0]);
					HeureFin.Value = DateTime.Parse(dates[1]);

				}
				catch {}
			}
			else
			{
				// With no saved range both pickers start at midnight, so OK with no change saves
				// "2000/01/01 00:00,2000/01/01 00:00".
				HeureDebut.Value = new DateTime(2000, 1, 1, 0, 0, 0);
				HeureFin.Value = HeureDebut.Value;
			}
	
			panelHeures.Visible = true;
		}

		private void ChargementNatures()
		{
			// Only event types with an entry in TypeEvenements.Liste below 79 are offered; a gap
			// leaves that index out of the checklist.
			for (int i = 0; i < 79; i++)
			{
				if (TypeEvenements.Liste[i] != null)
					Liste.Items.Add(new ListBoxItem(i, TypeEvenements.GetLibelle(i)), Outils.IndexOf(Critere.Filtre, i));
			}

			LibelleListe.Text = Langues.GetTraduction("strTypesEvenements");
			panelListe.Visible = true;
		}


		private void cboTypeDates_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 2 is the two-date mode; it is the same test GetDates uses to decide whether to
			// append DateFin.
			labelDate.Visible = (cboTypeDates.SelectedIndex == 2);
			DateFin.Visible = (cboTypeDates.SelectedIndex == 2);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Filtre is replaced only on OK; Cancel closes through the button's DialogResult and
			// leaves Critere unchanged.
			Critere.Filtre = GetCritere();
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}


		private string GetCritere()
		{
			// Must mirror ChargementCritere: a type given a loader there but no case here saves an
			// empty Filtre.
			switch (Critere.TypeCritere)
			{
				case TypesCritere.Date:
					return GetDates();

				case TypesCritere.Heure:
					return GetHeures();

				case TypesCritere.Identifiant:
					return GetIdentifiants();
				case TypesCritere.Texte:
					return GetTextes();

				case TypesCritere.Groupe:
				case TypesCritere.Nature:
				case TypesCritere.Centrale:
				case TypesCritere.Lecteur:
				case TypesCritere.Plage:
				case TypesCritere.Presence:
					return GetListe();

				case TypesCritere.Bool:
					return GetBoolean();

				case TypesCritere.Statut:
					return GetStatut();

				default:
					return "";
			}
		}


		private string GetBoolean()
		{
			// The inverse of ChargementBoolean, which treats only "1" as yes.
			return (rdOui.Checked ? "1" : "0");
		}

		private string GetStatut()
		{
			// Writes "0" or "1" from the two entries added in the constructor, and
			// ChargementStatut reads it back.
			return cboStatut.SelectedIndex.ToString();
		}


		private string GetDates()
		{
			// Complement records the date mode before Filtre is written; only index 2 shows
			// DateFin and adds a second date, and the time part is always written as 00:00 so only
			// the day counts.
			Critere.Complement = cboTypeDates.SelectedIndex;
			if (cboTypeDates.SelectedIndex == 2)
				return DateDebut.Value.ToString("yyyy/MM/dd 00:00") + "," + DateFin.Value.ToString("yyyy/MM/dd 00:00");

			else
				return DateDebut.Value.ToString("yyyy/MM/dd 00:00");
		}

		private string GetHeures()
		{
			// Both bounds keep their full date even though the pickers are set up as spin
			// controls; on reload the same "yyyy/MM/dd HH:mm" text is parsed back by
			// DateTime.Parse.
			return HeureDebut.Value.ToString("yyyy/MM/dd HH:mm") + "," + HeureFin.Value.ToString("yyyy/MM/dd HH:mm");
		}

		private string GetListe()
		{
			// Builds a comma-separated list of the Index of each checked item, in list order, e.g.
			// "0,2"; an empty string when nothing is checked.
			string identifiants = "";

			for (int i = 0; i < Liste.Items.Count; i++)
			{
				if (Liste.GetItemChecked(i))
				{
					if (identifiants != "")
						identifiants += ",";

					// Appends the int Index, not the displayed label. Example: items 0 and 2
					// checked in the presence list give "0,2".
					identifiants += GetItem(i).Index;
				}
			}

			return identifiants;
		}

		private ListBoxItem GetItem(int index)
		{
			// Every loader adds ListBoxItem objects, which is what lets this cast succeed; any
			// other item type would throw here.
			return ((ListBoxItem)(Liste.Items[index]));
		}

		private string GetIdentifiants()
		{
			if (chkDemanderIdentifiant.Checked)
			{
				Critere.ASaisir = true;
				// When the badge is asked at run time the saved value is the fixed text "0" and
				// ASaisir is set, so the badge list is ignored.
				return "0";
			}
	
			Critere.ASaisir = false;
			string identifiants = "";

			// The items are always strings, whether they come from Split in ChargementIdentifiants
			// or from Value.ToString() when added, so the string loop variable holds.
			foreach(string identifiant in lstIdentifiants.Items)
			{
				if (identifiants != "")
					identifiants += ",";

				// Example: items "12" and "345" give "12,345"; an empty list gives "".
				identifiants += identifiant;
			}

			return identifiants;
		}

		private string GetTextes()
		{
			if (chkDemanderTexte.Checked)
			{
				Critere.ASaisir = true;
				// When the text is asked at run time the saved value is the fixed text "3", and
				// the pattern list is ignored.
				return "3";
			}
	
			Critere.ASaisir = false;
			string filtre = "";

			// Every item is a CritereTexte, from ChargementTextes or btnAjouterTexte_Click, so the
			// loop cast holds.
			foreach (CritereTexte ct in lstTextes.Items)
			{
				if (filtre != "")
					filtre += ",";

				// Each entry is saved as "type;text", e.g. "0;ABC,2;XY"; a comma inside a text is
				// saved as CritereTexte.Virgule, since Filtre is split on ',' before each part
				// reaches CritereTexte.
				filtre += ct.Type.ToString() + ";" + ct.Texte.Replace(",", CritereTexte.Virgule);
			}

			return filtre;
		}



		private void lnkSelectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Checking is done one item at a time by index; the unchecking link mirrors this with
			// false.
			for (int i = 0; i < Liste.Items.Count; i++)
				Liste.SetItemChecked(i, true);
		}

		private void lnkDeselectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			for (int i = 0; i < Liste.Items.Count; i++)
				Liste.SetItemChecked(i, false);
		}

		private void btnAjouterTexte_Click(object sender, EventArgs e)
		{
			CritereTexte critere = GetCritereTexte();
			if (critere != null)
			{
				// Items.Add returns the new item's index, so selecting it highlights the entry
				// just added.
				lstTextes.SelectedIndex = lstTextes.Items.Add(critere);
				btnSupprimerTexte.Enabled = (lstTextes.SelectedIndex != -1);
			}
		}

		private CritereTexte GetCritereTexte()
		{
			if (txtTexte.Text == "")
				return null;

			// The combo index becomes the pattern type (0, 1 or 2, in the order the constructor
			// added the entries).
			CritereTexte critere = new CritereTexte(cboTypeTexte.SelectedIndex, txtTexte.Text);

			foreach (CritereTexte crit in lstTextes.Items)
			{
				// Entries are compared by their displayed text, so the same pattern with the same
				// type is added once only; an empty text is never added.
				if (crit.ToString() == critere.ToString())
					return null;
			}

			return critere;
		}

		private void btnSupprimerTexte_Click(object sender, EventArgs e)
		{
			// The delete button is only enabled while an item is selected, which keeps RemoveAt
			// from receiving -1.
			lstTextes.Items.RemoveAt(lstTextes.SelectedIndex);

			// Recomputed from whatever selection the ListBox keeps after the removal.
			btnSupprimerTexte.Enabled = (lstTextes.SelectedIndex != -1);
		}

		private void lstTextes_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnSupprimerTexte.Enabled = (lstTextes.SelectedIndex != -1);
		}


		private void btnAjouterIdentifiant_Click(object sender, EventArgs e)
		{
			// A number already in the list is ignored without any message.
			if (IdentifiantDejaPresent())
				return;

			// The NumericUpDown value is kept as text, so duplicates are found by comparing
			// strings in IdentifiantDejaPresent.
			lstIdentifiants.SelectedIndex = lstIdentifiants.Items.Add(Identifiant.Value.ToString());
			btnSupprimerIdentifiant.Enabled = (lstIdentifiants.SelectedIndex != -1);
		}


		private bool IdentifiantDejaPresent()
		{
			// Both sides are the text form of the NumericUpDown value, so 12 matches an entry
			// "12".
			foreach(string identifiant in lstIdentifiants.Items)
			{
				if (Identifiant.Value.ToString() == identifiant)
					return true;
			}

			return false;
		}

		private void btnSupprimerIdentifiant_Click(object sender, EventArgs e)
		{
			// Like the text delete button, this one starts disabled and is only enabled while an
			// item is selected.
			lstIdentifiants.Items.RemoveAt(lstIdentifiants.SelectedIndex);

			btnSupprimerIdentifiant.Enabled = (lstIdentifiants.SelectedIndex != -1);
		}

		private void lstIdentifiants_SelectedValueChanged(object sender, EventArgs e)
		{
			btnSupprimerIdentifiant.Enabled = (lstIdentifiants.SelectedIndex != -1);
		}

		private void chkDemanderIdentifiant_CheckedChanged(object sender, EventArgs e)
		{
			// Only hides the inputs; the list keeps its items, so unchecking shows them again.
			// GetIdentifiants ignores them while the box is checked.
			Identifiant.Visible = !chkDemanderIdentifiant.Checked;
			btnAjouterIdentifiant.Visible = !chkDemanderIdentifiant.Checked;
			btnSupprimerIdentifiant.Visible = !chkDemanderIdentifiant.Checked;
			lstIdentifiants.Visible = !chkDemanderIdentifiant.Checked;
		}

		private void chkDemanderTexte_CheckedChanged(object sender, EventArgs e)
		{
			// cboTypeTexte and the heading stay visible; the pattern list keeps its items but
			// GetTextes ignores them while checked.
			btnAjouterTexte.Visible = !chkDemanderTexte.Checked;
			btnSupprimerTexte.Visible = !chkDemanderTexte.Checked;
			txtTexte.Visible = !chkDemanderTexte.Checked;
			lstTextes.Visible = !chkDemanderTexte.Checked;
		}


		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed on an explicit Dispose and only if the designer created
			// it; the base class then releases the form's own controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Requis pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCriteresRequete));
			this.panelDates = new System.Windows.Forms.Panel();
			this.DateFin = new System.Windows.Forms.DateTimePicker();
			this.labelDate = new System.Windows.Forms.Label();
			this.DateDebut = new System.Windows.Forms.DateTimePicker();
			this.cboTypeDates = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.panelHeures = new System.Windows.Forms.Panel();
			this.HeureFin = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.HeureDebut = new System.Windows.Forms.DateTimePicker();
			this.panelListe = new System.Windows.Forms.Panel();
			this.lnkDeselectionnerTout = new System.Windows.Forms.LinkLabel();
			this.lnkSelectionnerTout = new System.Windows.Forms.LinkLabel();
			this.Liste = new System.Windows.Forms.CheckedListBox();
			this.LibelleListe = new System.Windows.Forms.Label();
			this.panelIdentifiant = new System.Windows.Forms.Panel();
			this.chkDemanderIdentifiant = new System.Windows.Forms.CheckBox();
			this.btnSupprimerIdentifiant = new System.Windows.Forms.Button();
			this.btnAjouterIdentifiant = new System.Windows.Forms.Button();
			this.Identifiant = new System.Windows.Forms.NumericUpDown();
			this.lstIdentifiants = new System.Windows.Forms.ListBox();
			this.lblIdentifiant = new System.Windows.Forms.Label();
			this.panelTexte = new System.Windows.Forms.Panel();
			this.chkDemanderTexte = new System.Windows.Forms.CheckBox();
			this.LibelleTexte = new System.Windows.Forms.Label();
			this.txtTexte = new Visor.ucTextBox();
			this.cboTypeTexte = new System.Windows.Forms.ComboBox();
			this.btnSupprimerTexte = new System.Windows.Forms.Button();
			this.btnAjouterTexte = new System.Windows.Forms.Button();
			this.lstTextes = new System.Windows.Forms.ListBox();
			this.panelBoolean = new System.Windows.Forms.Panel();
			this.rdNon = new System.Windows.Forms.RadioButton();
			this.rdOui = new System.Windows.Forms.RadioButton();
			this.LibelleBoolean = new System.Windows.Forms.Label();
			this.panelStatut = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.cboStatut = new System.Windows.Forms.ComboBox();
			this.panelDates.SuspendLayout();
			this.panelHeures.SuspendLayout();
			this.panelListe.SuspendLayout();
			this.panelIdentifiant.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Identifiant)).BeginInit();
			this.panelTexte.SuspendLayout();
			this.panelBoolean.SuspendLayout();
			this.panelStatut.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDates
			// 
			this.panelDates.Controls.Add(this.DateFin);
			this.panelDates.Controls.Add(this.labelDate);
			this.panelDates.Controls.Add(this.DateDebut);
			this.panelDates.Controls.Add(this.cboTypeDates);
			resources.ApplyResources(this.panelDates, "panelDates");
			this.panelDates.Name = "panelDates";
			// 
			// DateFin
			// 
			resources.ApplyResources(this.DateFin, "DateFin");
			this.DateFin.Name = "DateFin";
			// 
			// labelDate
			// 
			resources.ApplyResources(this.labelDate, "labelDate");
			this.labelDate.Name = "labelDate";
			// 
			// DateDebut
			// 
			resources.ApplyResources(this.DateDebut, "DateDebut");
			this.DateDebut.Name = "DateDebut";
			// 
			// cboTypeDates
			// 
			this.cboTypeDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTypeDates.FormattingEnabled = true;
			this.cboTypeDates.Items.AddRange(new object[] {
			resources.GetString("cboTypeDates.Items"),
			resources.GetString("cboTypeDates.Items1"),
			resources.GetString("cboTypeDates.Items2")});
			resources.ApplyResources(this.cboTypeDates, "cboTypeDates");
			this.cboTypeDates.Name = "cboTypeDates";
			this.cboTypeDates.SelectedIndexChanged += new System.EventHandler(this.cboTypeDates_SelectedIndexChanged);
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
			// panelHeures
			// 
			this.panelHeures.Controls.Add(this.HeureFin);
			this.panelHeures.Controls.Add(this.label2);
			this.panelHeures.Controls.Add(this.label1);
			this.panelHeures.Controls.Add(this.HeureDebut);
			resources.ApplyResources(this.panelHeures, "panelHeures");
			this.panelHeures.Name = "panelHeures";
			// 
			// HeureFin
			// 
			resources.ApplyResources(this.HeureFin, "HeureFin");
			this.HeureFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.HeureFin.Name = "HeureFin";
			this.HeureFin.ShowUpDown = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// HeureDebut
			// 
			resources.ApplyResources(this.HeureDebut, "HeureDebut");
			this.HeureDebut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.HeureDebut.Name = "HeureDebut";
			this.HeureDebut.ShowUpDown = true;
			// 
			// panelListe
			// 
			this.panelListe.Controls.Add(this.lnkDeselectionnerTout);
			this.panelListe.Controls.Add(this.lnkSelectionnerTout);
			this.panelListe.Controls.Add(this.Liste);
			this.panelListe.Controls.Add(this.LibelleListe);
			resources.ApplyResources(this.panelListe, "panelListe");
			this.panelListe.Name = "panelListe";
			// 
			// lnkDeselectionnerTout
			// 
			resources.ApplyResources(this.lnkDeselectionnerTout, "lnkDeselectionnerTout");
			this.lnkDeselectionnerTout.Name = "lnkDeselectionnerTout";
			this.lnkDeselectionnerTout.TabStop = true;
			this.lnkDeselectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeselectionnerTout_LinkClicked);
			// 
			// lnkSelectionnerTout
			// 
			resources.ApplyResources(this.lnkSelectionnerTout, "lnkSelectionnerTout");
			this.lnkSelectionnerTout.Name = "lnkSelectionnerTout";
			this.lnkSelectionnerTout.TabStop = true;
			this.lnkSelectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectionnerTout_LinkClicked);
			// 
			// Liste
			// 
			this.Liste.CheckOnClick = true;
			resources.ApplyResources(this.Liste, "Liste");
			this.Liste.FormattingEnabled = true;
			this.Liste.Name = "Liste";
			// 
			// LibelleListe
			// 
			resources.ApplyResources(this.LibelleListe, "LibelleListe");
			this.LibelleListe.Name = "LibelleListe";
			// 
			// panelIdentifiant
			// 
			this.panelIdentifiant.Controls.Add(this.chkDemanderIdentifiant);
			this.panelIdentifiant.Controls.Add(this.btnSupprimerIdentifiant);
			this.panelIdentifiant.Controls.Add(this.btnAjouterIdentifiant);
			this.panelIdentifiant.Controls.Add(this.Identifiant);
			this.panelIdentifiant.Controls.Add(this.lstIdentifiants);
			this.panelIdentifiant.Controls.Add(this.lblIdentifiant);
			resources.ApplyResources(this.panelIdentifiant, "panelIdentifiant");
			this.panelIdentifiant.Name = "panelIdentifiant";
			// 
			// chkDemanderIdentifiant
			// 
			resources.ApplyResources(this.chkDemanderIdentifiant, "chkDemanderIdentifiant");
			this.chkDemanderIdentifiant.Name = "chkDemanderIdentifiant";
			this.chkDemanderIdentifiant.UseVisualStyleBackColor = true;
			this.chkDemanderIdentifiant.CheckedChanged += new System.EventHandler(this.chkDemanderIdentifiant_CheckedChanged);
			// 
			// btnSupprimerIdentifiant
			// 
			resources.ApplyResources(this.btnSupprimerIdentifiant, "btnSupprimerIdentifiant");
			this.btnSupprimerIdentifiant.Name = "btnSupprimerIdentifiant";
			this.btnSupprimerIdentifiant.UseVisualStyleBackColor = true;
			this.btnSupprimerIdentifiant.Click += new System.EventHandler(this.btnSupprimerIdentifiant_Click);
			// 
			// btnAjouterIdentifiant
			// 
			resources.ApplyResources(this.btnAjouterIdentifiant, "btnAjouterIdentifiant");
			this.btnAjouterIdentifiant.Name = "btnAjouterIdentifiant";
			this.btnAjouterIdentifiant.UseVisualStyleBackColor = true;
			this.btnAjouterIdentifiant.Click += new System.EventHandler(this.btnAjouterIdentifiant_Click);
			// 
			// Identifiant
			// 
			resources.ApplyResources(this.Identifiant, "Identifiant");
			this.Identifiant.Maximum = new decimal(new int[] {
			-1,
			0,
			0,
			0});
			this.Identifiant.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.Identifiant.Name = "Identifiant";
			this.Identifiant.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// lstIdentifiants
			// 
			resources.ApplyResources(this.lstIdentifiants, "lstIdentifiants");
			this.lstIdentifiants.FormattingEnabled = true;
			this.lstIdentifiants.Name = "lstIdentifiants";
			this.lstIdentifiants.SelectedValueChanged += new System.EventHandler(this.lstIdentifiants_SelectedValueChanged);
			// 
			// lblIdentifiant
			// 
			resources.ApplyResources(this.lblIdentifiant, "lblIdentifiant");
			this.lblIdentifiant.Name = "lblIdentifiant";
			// 
			// panelTexte
			// 
			this.panelTexte.Controls.Add(this.chkDemanderTexte);
			this.panelTexte.Controls.Add(this.LibelleTexte);
			this.panelTexte.Controls.Add(this.txtTexte);
			this.panelTexte.Controls.Add(this.cboTypeTexte);
			this.panelTexte.Controls.Add(this.btnSupprimerTexte);
			this.panelTexte.Controls.Add(this.btnAjouterTexte);
			this.panelTexte.Controls.Add(this.lstTextes);
			resources.ApplyResources(this.panelTexte, "panelTexte");
			this.panelTexte.Name = "panelTexte";
			// 
			// chkDemanderTexte
			// 
			resources.ApplyResources(this.chkDemanderTexte, "chkDemanderTexte");
			this.chkDemanderTexte.Name = "chkDemanderTexte";
			this.chkDemanderTexte.UseVisualStyleBackColor = true;
			this.chkDemanderTexte.CheckedChanged += new System.EventHandler(this.chkDemanderTexte_CheckedChanged);
			// 
			// LibelleTexte
			// 
			resources.ApplyResources(this.LibelleTexte, "LibelleTexte");
			this.LibelleTexte.Name = "LibelleTexte";
			// 
			// txtTexte
			// 
			resources.ApplyResources(this.txtTexte, "txtTexte");
			this.txtTexte.Name = "txtTexte";
			// 
			// cboTypeTexte
			// 
			this.cboTypeTexte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTypeTexte.FormattingEnabled = true;
			resources.ApplyResources(this.cboTypeTexte, "cboTypeTexte");
			this.cboTypeTexte.Name = "cboTypeTexte";
			// 
			// btnSupprimerTexte
			// 
			resources.ApplyResources(this.btnSupprimerTexte, "btnSupprimerTexte");
			this.btnSupprimerTexte.Name = "btnSupprimerTexte";
			this.btnSupprimerTexte.UseVisualStyleBackColor = true;
			this.btnSupprimerTexte.Click += new System.EventHandler(this.btnSupprimerTexte_Click);
			// 
			// btnAjouterTexte
			// 
			resources.ApplyResources(this.btnAjouterTexte, "btnAjouterTexte");
			this.btnAjouterTexte.Name = "btnAjouterTexte";
			this.btnAjouterTexte.UseVisualStyleBackColor = true;
			this.btnAjouterTexte.Click += new System.EventHandler(this.btnAjouterTexte_Click);
			// 
			// lstTextes
			// 
			resources.ApplyResources(this.lstTextes, "lstTextes");
			this.lstTextes.FormattingEnabled = true;
			this.lstTextes.Name = "lstTextes";
			this.lstTextes.SelectedIndexChanged += new System.EventHandler(this.lstTextes_SelectedIndexChanged);
			// 
			// panelBoolean
			// 
			this.panelBoolean.Controls.Add(this.rdNon);
			this.panelBoolean.Controls.Add(this.rdOui);
			this.panelBoolean.Controls.Add(this.LibelleBoolean);
			resources.ApplyResources(this.panelBoolean, "panelBoolean");
			this.panelBoolean.Name = "panelBoolean";
			// 
			// rdNon
			// 
			resources.ApplyResources(this.rdNon, "rdNon");
			this.rdNon.Name = "rdNon";
			this.rdNon.TabStop = true;
			this.rdNon.UseVisualStyleBackColor = true;
			// 
			// rdOui
			// 
			resources.ApplyResources(this.rdOui, "rdOui");
			this.rdOui.Name = "rdOui";
			this.rdOui.TabStop = true;
			this.rdOui.UseVisualStyleBackColor = true;
			// 
			// LibelleBoolean
			// 
			resources.ApplyResources(this.LibelleBoolean, "LibelleBoolean");
			this.LibelleBoolean.Name = "LibelleBoolean";
			// 
			// panelStatut
			// 
			this.panelStatut.Controls.Add(this.cboStatut);
			this.panelStatut.Controls.Add(this.label3);
			resources.ApplyResources(this.panelStatut, "panelStatut");
			this.panelStatut.Name = "panelStatut";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cboStatut
			// 
			this.cboStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatut.FormattingEnabled = true;
			resources.ApplyResources(this.cboStatut, "cboStatut");
			this.cboStatut.Name = "cboStatut";
			// 
			// FrmCriteresRequete
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelStatut);
			this.Controls.Add(this.panelHeures);
			this.Controls.Add(this.panelIdentifiant);
			this.Controls.Add(this.panelTexte);
			this.Controls.Add(this.panelBoolean);
			this.Controls.Add(this.panelListe);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.panelDates);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCriteresRequete";
			this.ShowInTaskbar = false;
			this.panelDates.ResumeLayout(false);
			this.panelDates.PerformLayout();
			this.panelHeures.ResumeLayout(false);
			this.panelHeures.PerformLayout();
			this.panelListe.ResumeLayout(false);
			this.panelListe.PerformLayout();
			this.panelIdentifiant.ResumeLayout(false);
			this.panelIdentifiant.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Identifiant)).EndInit();
			this.panelTexte.ResumeLayout(false);
			this.panelTexte.PerformLayout();
			this.panelBoolean.ResumeLayout(false);
			this.panelBoolean.PerformLayout();
			this.panelStatut.ResumeLayout(false);
			this.panelStatut.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
