/*
 * Edits one access group in a dialog: it loads the group's name, ban flag, counter limit and
 * reader rights from the database, lets the user move readers between a forbidden list and an
 * authorised list, and chooses how time ranges apply (permanent, one shared range, or one range
 * per reader), then writes it all back on OK. Chargement fills cboPlage and the grid's
 * ColPlageHoraire column with the same ranges in the same order, and every later addition appends
 * to both, so position i means the same range in each. AutoriseLecteur and InterditLecteur keep
 * one grid row per authorised reader. Saving rebuilds the group's GroupeLecteurs rows from that
 * grid and then calls srvCommunication.MajCentrales.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
	public class FrmGroupe : ucForm
	{
		/// <summary>
		/// Group being edited. Index 0 means it has not been saved yet; btnOK_Click assigns a real
		/// index on insert and puts it back to 0 if the insert fails.
		/// </summary>
		public Groupe Groupe;
		private IContainer components;
		private Button btnOK;
		private Button btnAnnuler;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private GroupBox groupBox4;
		private ucTextBox txtLibelle;
		private GroupBox groupBox3;
		private CheckBox chkInterdire;
		private CheckBox chkMaxParGroupe;
		private GroupBox grpMaxParGroupe;
		private Button btnMiseAJour;
		private Label label5;
		private NumericUpDown numValeur;
		private Label label6;
		private NumericUpDown numMaximum;
		private GroupBox groupBox2;
		private Button btnCreerDelai;
		private ComboBox cboDelaiTransit;
		private Label label4;
		private Button btnTousInterdits;
		private Button btnSupprimer;
		private Button btnAjouter;
		private Button btnTousAutorises;
		/// <summary>
		/// Filled only while loading, from GroupeLecteurs (reader id and range index). It picks
		/// each reader's starting list and the starting schedule mode; later moves do not update
		/// it, and saving reads the grid instead.
		/// </summary>
		private LecteursAutorises lecteursAutorises = new LecteursAutorises();
		private TabPage tabPage3;
		private Button btnAjouterPlageLecteur;
		private RadioButton rdHorairesLecteurs;
		private RadioButton rdPlageHoraire;
		private RadioButton rdAccesPermanent;
		private Panel panelPlageHoraire;
		private ComboBox cboPlage;
		private Button btnAjouterPlage;
		private Button btnVoirPlage;
		private Panel panelPlageLecteur;
		private ucDataGridView lstLecteursPlages;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewComboBoxColumn ColPlageHoraire;
		private ListView lstLecteursAutorises;
		private ListView lstLecteursInterdits;
		private ImageList imageList1;
		private Label label2;
		private Label label1;

		/// <summary>
		/// Chargement must run first: it fills txtLibelle, which becomes the title, and cboPlage,
		/// whose count gates the add-range buttons.
		/// </summary>
		public FrmGroupe(int idGroupe)
		{
			InitializeComponent();
			Chargement(idGroupe);
			Text = txtLibelle.Text;

			if (!Droits.IsTotalControl("FrmPlagesHoraires"))
			{
				btnAjouterPlage.Visible = false;
				btnAjouterPlageLecteur.Visible = false;
			}
			else
			{
				// Example: 128 ranges from the database plus the permanent entry give 129 items,
				// 129 - 1 = 128, so both add buttons are disabled; the click handlers repeat this
				// check.
				btnAjouterPlage.Enabled = cboPlage.Items.Count - 1 != 128;
				btnAjouterPlageLecteur.Enabled = cboPlage.Items.Count - 1 != 128;
			}

			// Without total control there is no OK button, so the dialog can only be cancelled and
			// nothing is saved.
			btnOK.Visible = Droits.IsTotalControl("FrmGroupes");
		}

		private void Chargement(int idGroupe)
		{
			mdlDatabase database = new mdlDatabase();

			// The permanent entry, with Index 0, goes first in both lists. GetPlage falls back to
			// it, GetIndexPlage returns 0 for unknown labels, and AutoriseLecteur uses it as the
			// default for new rows.
			PlageHoraire plageAccesPermanent = new PlageHoraire(0, PlageHoraire.strAccesPermanent);
			ColPlageHoraire.Items.Add(plageAccesPermanent.Libelle);
			cboPlage.Items.Add(plageAccesPermanent);

			foreach (PlageHoraire plageHoraire in database.GetPlagesHoraires())
			{
				cboPlage.Items.Add(plageHoraire);
				ColPlageHoraire.Items.Add(plageHoraire.Libelle);
			}

			// Selecting position 0 raises cboPlage_SelectedIndexChanged, which disables
			// btnVoirPlage because the permanent entry has nothing to edit.
			cboPlage.SelectedIndex = 0;
			Groupe = new Groupe(idGroupe);

			// Nouveau groupe
			if (idGroupe == 0)
			{
				// The index counter is only incremented after a successful insert in btnOK_Click,
				// so cancelling does not use up a number.
				txtLibelle.Text = Langues.GetTraduction("strGroupe") + " " + Parametres.GetIndex("Groupes");
			}
				// Groupe existant
			else
			{
				database.Requete("SELECT * FROM Groupes WHERE IdGroupe = " + idGroupe);

				if (database.Read())
				{
					txtLibelle.Text = database.GetString("Libelle");
					chkInterdire.Checked = database.GetBool("Interdit");
					// A stored limit of 65535 means "no limit" and leaves the box unchecked;
					// btnOK_Click writes 65535 back when it is unchecked.
					chkMaxParGroupe.Checked = database.GetInt("CompteurMax") != 65535;

					if (chkMaxParGroupe.Checked)
					{
						// Both spinners accept 0 to 65535; NumericUpDown.Value throws
						// ArgumentOutOfRangeException for a stored value outside that range.
						numMaximum.Value = database.GetInt("CompteurMax");
						numValeur.Value = database.GetInt("ValeurCompteur");
					}
				}

				database.Requete("SELECT IdLecteur,Plage FROM GroupeLecteurs WHERE IdGroupe = " + idGroupe);

				while (database.Read())
					lecteursAutorises.Add(database.GetInt("IdLecteur"), database.GetInt("Plage"));
			}

			// Lecteurs
			foreach (Lecteur lecteur in database.GetLecteurs())
			{
				// GetPlage returns -1 for a reader with no GroupeLecteurs row. Such readers go to
				// the forbidden list with icon 0; the others go to the authorised list with icon 1
				// and get a grid row showing their range label.
				int index = lecteursAutorises.GetPlage(lecteur.Index);

				if (index == -1)
					lstLecteursInterdits.Items.Add(GetItemLecteur(lecteur, 0));
				else
				{
					lstLecteursAutorises.Items.Add(GetItemLecteur(lecteur, 1));
					lstLecteursPlages.Rows.Add(lecteur.Index, lecteur.Libelle, GetPlage(index));
				}
			}

			database.Close();

			// Permanent needs no action because the designer already checks rdAccesPermanent.
			switch (lecteursAutorises.GetTypeHoraire())
			{
				case LecteursAutorises.TYPEHORAIRE.Permanent:
					break;

				case LecteursAutorises.TYPEHORAIRE.AvecPlage:
					rdPlageHoraire.Checked = true;
					// cboPlage is a DropDownList, so setting Text selects the item whose text
					// matches the label.
					cboPlage.Text = GetPlage(lecteursAutorises.GetPlage());
					break;

				case LecteursAutorises.TYPEHORAIRE.ParLecteur:
					rdHorairesLecteurs.Checked = true;
					break;
			}

			UpdateControls();
		}

		private ListViewItem GetItemLecteur(Lecteur lecteur, int imageIndex)
		{
			// The Tag carries the Lecteur so a later move can rebuild or find its grid row.
			return new ListViewItem(lecteur.Libelle, imageIndex) { Tag = lecteur };
		}

		private void chkMaxParGroupe_CheckedChanged(object sender, EventArgs e)
		{
			grpMaxParGroupe.Visible = chkMaxParGroupe.Checked;
		}

		/// <summary>
		/// Linear search by range Index; an unknown index falls back to the text of the first item,
		/// the permanent entry.
		/// </summary>
		private string GetPlage(int indexPlage)
		{
			foreach (PlageHoraire plageHoraire in cboPlage.Items)
			{
				if (plageHoraire.Index == indexPlage)
					return plageHoraire.Libelle;
			}

			return cboPlage.Items[0].ToString();
		}

		/// <summary>
		/// The radio choice wins over the grid: permanent saves 0 for every reader, a shared range
		/// saves the combo's Index for every reader, and only per-reader mode reads the row's third
		/// cell.
		/// </summary>
		private int GetIndexPlage(int rowIndex)
		{
			if (rdAccesPermanent.Checked)
			{
				return 0;
			}

			if (rdPlageHoraire.Checked)
			{
				return ((PlageHoraire) cboPlage.SelectedItem).Index;
			}

			return GetIndexPlage(lstLecteursPlages.Rows[rowIndex].Cells[2].Value.ToString());
		}

		/// <summary>
		/// Matches by label, so when two ranges share a label the first one wins; an unmatched
		/// label gives 0.
		/// </summary>
		private int GetIndexPlage(string libelle)
		{
			foreach (PlageHoraire plageHoraire in cboPlage.Items)
			{
				if (plageHoraire.Libelle == libelle)
					return plageHoraire.Index;
			}

			return 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			mdlDatabase database = new mdlDatabase();

			try
			{
				Groupe.Libelle = txtLibelle.Text;
				Groupe.Interdit = chkInterdire.Checked;
				// Example: box unchecked gives CompteurMax 65535 and ValeurCompteur 0, which
				// Chargement reads back as "no limit".
				Groupe.CompteurMax = chkMaxParGroupe.Checked ? (int) numMaximum.Value : 65535;
				Groupe.ValeurCompteur = chkMaxParGroupe.Checked ? (int) numValeur.Value : 0;
				Groupe.IdDelaiTransit = 0;

				// Doubling single quotes keeps the label inside the SQL string literal.
				string libelleSql = Groupe.Libelle.Replace("'", "''");

				if (Groupe.Index == 0)
				{
					Groupe.Index = database.GetIndexGroupe();

					if (!database.RequeteBase(
						"INSERT INTO Groupes (IdGroupe,Libelle,Interdit,CompteurMax,ValeurCompteur,IdDelaiTransit) VALUES (" + Groupe.Index
						+ ",'" + libelleSql + "'," + (Groupe.Interdit ? 1 : 0) + "," + Groupe.CompteurMax + ","
						+ Groupe.ValeurCompteur + "," + 0 + ")"))
					{
						// Resetting to 0 makes a second OK attempt insert again rather than update
						// a row that does not exist.
						Groupe.Index = 0;
						return;
					}

					Parametres.IncIndex("Groupes");
				}
				else
				{
					if (!database.RequeteBase("UPDATE Groupes SET Libelle = '" + libelleSql + "',Interdit = " + (Groupe.Interdit ? 1 : 0)
						+ ",CompteurMax = " + Groupe.CompteurMax + ",ValeurCompteur = " + Groupe.ValeurCompteur + ",IdDelaiTransit = "
						+ Groupe.IdDelaiTransit + " WHERE IdGroupe = " + Groupe.Index))
						return;

					// Old reader rows are deleted and one row per grid row is reinserted, so
					// readers moved back to the forbidden list lose their rights.
					database.RequeteBase("DELETE FROM GroupeLecteurs WHERE IdGroupe = " + Groupe.Index);
				}

				foreach (DataGridViewRow ligne in lstLecteursPlages.Rows)
				{
					database.RequeteBase("INSERT INTO GroupeLecteurs (IdGroupe,IdLecteur,Plage) VALUES (" + Groupe.Index + "," + ligne.Cells[0].Value
						+ "," + GetIndexPlage(ligne.Index) + ")");
				}
			}
			catch (Exception E)
			{
				// On an exception the error goes to the console and the dialog stays open; finally
				// still closes the connection.
				Console.WriteLine(E.ToString());
				return;
			}
			finally
			{
				database.Close();
			}

			// This runs only when the save completed: the early returns after a failed
			// INSERT/UPDATE and a caught exception both skip it.
			srvCommunication.MajCentrales();
			// Setting DialogResult on a modal form closes it and reports success to the caller.
			DialogResult = DialogResult.OK;
		}

		private void rdHorairesLecteurs_CheckedChanged(object sender, EventArgs e)
		{
			panelPlageLecteur.Visible = rdHorairesLecteurs.Checked;
		}

		private void rdPlageHoraire_CheckedChanged(object sender, EventArgs e)
		{
			panelPlageHoraire.Visible = rdPlageHoraire.Checked;
		}

		private void btnTousAutorises_Click(object sender, EventArgs e)
		{
			// Each call removes item 0, so the loop always takes the new first item until the list
			// is empty.
			while (lstLecteursInterdits.Items.Count > 0)
				AutoriseLecteur(0);

			UpdateControls();
		}

		private void btnTousInterdits_Click(object sender, EventArgs e)
		{
			while (lstLecteursAutorises.Items.Count > 0)
				InterditLecteur(0);

			UpdateControls();
		}

		private void AutoriseLecteur(int rowIndex)
		{
			ListViewItem item = lstLecteursInterdits.Items[rowIndex];

			// Listview
			lstLecteursInterdits.Items.RemoveAt(rowIndex);
			item.ImageIndex = 1;
			lstLecteursAutorises.Items.Add(item);

			// Datagridview
			Lecteur lecteur = (Lecteur) item.Tag;
			// New rows start on the permanent entry's label, position 0 of the column's items.
			lstLecteursPlages.Rows.Add(lecteur.Index, lecteur.Libelle, ColPlageHoraire.Items[0]);
		}

		private void InterditLecteur(int rowIndex)
		{
			ListViewItem item = lstLecteursAutorises.Items[rowIndex];

			// Listview
			lstLecteursAutorises.Items.RemoveAt(rowIndex);
			item.ImageIndex = 0;
			lstLecteursInterdits.Items.Add(item);

			// Datagridview
			Lecteur lecteur = (Lecteur) item.Tag;

			foreach (DataGridViewRow ligne in lstLecteursPlages.Rows)
			{
				// The cell holds a boxed int added by Rows.Add, so Equals compares values; the
				// loop stops at the first match since each reader has one row.
				if (Equals(ligne.Cells[0].Value, lecteur.Index))
				{
					lstLecteursPlages.Rows.Remove(ligne);
					break;
				}
			}
		}

		private void UpdateControls()
		{
			btnAjouter.Enabled = lstLecteursInterdits.SelectedItems.Count > 0;
			btnTousAutorises.Enabled = lstLecteursInterdits.Items.Count > 0;
			btnSupprimer.Enabled = lstLecteursAutorises.SelectedItems.Count > 0;
			btnTousInterdits.Enabled = lstLecteursAutorises.Items.Count > 0;
		}

		private void btnAjouter_Click(object sender, EventArgs e)
		{
			AutoriseLecteur(lstLecteursInterdits.SelectedItems[0].Index);
			UpdateControls();
		}

		private void btnSupprimer_Click(object sender, EventArgs e)
		{
			InterditLecteur(lstLecteursAutorises.SelectedItems[0].Index);
			UpdateControls();
		}

		private void cboPlage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Position 0 is the permanent entry, which has no editor to open.
			btnVoirPlage.Enabled = cboPlage.SelectedIndex > 0;
		}

		private void btnVoirPlage_Click(object sender, EventArgs e)
		{
			FrmPlage frmPlage = new FrmPlage(((PlageHoraire) cboPlage.SelectedItem).Index);

			if (frmPlage.ShowDialog() == DialogResult.OK)
			{
				string ancienLibelle = ((PlageHoraire) cboPlage.SelectedItem).Libelle;
				// The same position is replaced in both lists, and grid cells showing the old
				// label are relabelled, so per-reader rows keep pointing at the edited range.
				cboPlage.Items[cboPlage.SelectedIndex] = frmPlage.PlageHoraire;
				ColPlageHoraire.Items[cboPlage.SelectedIndex] = frmPlage.PlageHoraire.Libelle;

				foreach (DataGridViewRow ligne in lstLecteursPlages.Rows)
				{
					if (Equals(ligne.Cells[2].Value, ancienLibelle))
						ligne.Cells[2].Value = frmPlage.PlageHoraire.Libelle;
				}
			}
		}

		private void btnAjouterPlage_Click(object sender, EventArgs e)
		{
			if (cboPlage.Items.Count - 1 == 128)
				return;

			FrmPlage frmPlage = new FrmPlage(0);

			if (frmPlage.ShowDialog() == DialogResult.OK)
			{
				// Items.Add returns the new position, which is selected right away; the per-reader
				// button below only appends.
				cboPlage.SelectedIndex = cboPlage.Items.Add(frmPlage.PlageHoraire);
				ColPlageHoraire.Items.Add(frmPlage.PlageHoraire.Libelle);
			}
		}

		private void btnAjouterPlageLecteur_Click(object sender, EventArgs e)
		{
			if (cboPlage.Items.Count - 1 == 128)
				return;

			FrmPlage frmPlage = new FrmPlage(0);

			if (frmPlage.ShowDialog() == DialogResult.OK)
			{
				cboPlage.Items.Add(frmPlage.PlageHoraire);
				ColPlageHoraire.Items.Add(frmPlage.PlageHoraire.Libelle);
			}
		}

		private void lstLecteurs_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void lstLecteursInterdits_DoubleClick(object sender, EventArgs e)
		{
			// Ajouter
			if (lstLecteursInterdits.SelectedItems.Count > 0)
				AutoriseLecteur(lstLecteursInterdits.SelectedItems[0].Index);
		}

		private void lstLecteursAutorises_DoubleClick(object sender, EventArgs e)
		{
			if (lstLecteursAutorises.SelectedItems.Count > 0)
				InterditLecteur(lstLecteursAutorises.SelectedItems[0].Index);
		}

		private void lstLecteurs_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = GetDragDropEffects((ListView) sender, e);
		}

		private DragDropEffects GetDragDropEffects(ListView sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
				return DragDropEffects.Move;

			return DragDropEffects.None;
		}

		private void lstLecteurs_ItemDrag(object sender, ItemDragEventArgs e)
		{
			ListView lb = (ListView) sender;
			// MultiSelect is off on both lists, so the first selected item is the one being
			// dragged.
			lb.DoDragDrop(lb.SelectedItems[0], DragDropEffects.Move);
		}

		private void lstLecteursInterdits_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				ListViewItem selectedItem = (ListViewItem) e.Data.GetData(typeof(ListViewItem));

				// Only an item dragged from the other list is moved; dropping onto its own list
				// does nothing.
				if (Equals(selectedItem.ListView, lstLecteursAutorises))
					InterditLecteur(lstLecteursAutorises.SelectedItems[0].Index);
			}
		}

		private void lstLecteursAutorises_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				ListViewItem selectedItem = (ListViewItem) e.Data.GetData(typeof(ListViewItem));

				if (Equals(selectedItem.ListView, lstLecteursInterdits))
					AutoriseLecteur(lstLecteursInterdits.SelectedItems[0].Index);
			}
		}

		/// <summary>
		/// components owns imageList1, the icon list both ListViews use.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Both ListViews sort ascending, so an item's position changes after moves; the handlers
		/// read the position from SelectedItems each time rather than storing it.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGroupe));
			btnOK = new Button();
			btnAnnuler = new Button();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			groupBox4 = new GroupBox();
			txtLibelle = new ucTextBox();
			groupBox3 = new GroupBox();
			chkInterdire = new CheckBox();
			chkMaxParGroupe = new CheckBox();
			grpMaxParGroupe = new GroupBox();
			btnMiseAJour = new Button();
			label5 = new Label();
			numValeur = new NumericUpDown();
			label6 = new Label();
			numMaximum = new NumericUpDown();
			groupBox2 = new GroupBox();
			btnCreerDelai = new Button();
			cboDelaiTransit = new ComboBox();
			label4 = new Label();
			tabPage2 = new TabPage();
			lstLecteursAutorises = new ListView();
			imageList1 = new ImageList(components);
			lstLecteursInterdits = new ListView();
			label2 = new Label();
			label1 = new Label();
			btnTousInterdits = new Button();
			btnSupprimer = new Button();
			btnAjouter = new Button();
			btnTousAutorises = new Button();
			tabPage3 = new TabPage();
			panelPlageHoraire = new Panel();
			cboPlage = new ComboBox();
			btnAjouterPlage = new Button();
			btnVoirPlage = new Button();
			panelPlageLecteur = new Panel();
			lstLecteursPlages = new ucDataGridView();
			dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			ColPlageHoraire = new DataGridViewComboBoxColumn();
			btnAjouterPlageLecteur = new Button();
			rdHorairesLecteurs = new RadioButton();
			rdPlageHoraire = new RadioButton();
			rdAccesPermanent = new RadioButton();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox3.SuspendLayout();
			grpMaxParGroupe.SuspendLayout();
			((ISupportInitialize) numValeur).BeginInit();
			((ISupportInitialize) numMaximum).BeginInit();
			groupBox2.SuspendLayout();
			tabPage2.SuspendLayout();
			tabPage3.SuspendLayout();
			panelPlageHoraire.SuspendLayout();
			panelPlageLecteur.SuspendLayout();
			((ISupportInitialize) lstLecteursPlages).BeginInit();
			SuspendLayout();
			// btnOK
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			// btnAnnuler
			resources.ApplyResources(btnAnnuler, "btnAnnuler");
			btnAnnuler.DialogResult = DialogResult.Cancel;
			btnAnnuler.Name = "btnAnnuler";
			btnAnnuler.UseVisualStyleBackColor = true;
			// tabControl1
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Controls.Add(tabPage3);
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			// tabPage1
			tabPage1.Controls.Add(groupBox4);
			tabPage1.Controls.Add(groupBox3);
			tabPage1.Controls.Add(chkMaxParGroupe);
			tabPage1.Controls.Add(grpMaxParGroupe);
			tabPage1.Controls.Add(groupBox2);
			resources.ApplyResources(tabPage1, "tabPage1");
			tabPage1.Name = "tabPage1";
			tabPage1.UseVisualStyleBackColor = true;
			// groupBox4
			groupBox4.Controls.Add(txtLibelle);
			resources.ApplyResources(groupBox4, "groupBox4");
			groupBox4.Name = "groupBox4";
			groupBox4.TabStop = false;
			// txtLibelle
			resources.ApplyResources(txtLibelle, "txtLibelle");
			txtLibelle.Name = "txtLibelle";
			// groupBox3
			groupBox3.Controls.Add(chkInterdire);
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			// chkInterdire
			resources.ApplyResources(chkInterdire, "chkInterdire");
			chkInterdire.Name = "chkInterdire";
			chkInterdire.UseVisualStyleBackColor = true;
			// chkMaxParGroupe
			resources.ApplyResources(chkMaxParGroupe, "chkMaxParGroupe");
			chkMaxParGroupe.Name = "chkMaxParGroupe";
			chkMaxParGroupe.UseVisualStyleBackColor = true;
			chkMaxParGroupe.CheckedChanged += chkMaxParGroupe_CheckedChanged;
			// grpMaxParGroupe
			grpMaxParGroupe.Controls.Add(btnMiseAJour);
			grpMaxParGroupe.Controls.Add(label5);
			grpMaxParGroupe.Controls.Add(numValeur);
			grpMaxParGroupe.Controls.Add(label6);
			grpMaxParGroupe.Controls.Add(numMaximum);
			resources.ApplyResources(grpMaxParGroupe, "grpMaxParGroupe");
			grpMaxParGroupe.Name = "grpMaxParGroupe";
			grpMaxParGroupe.TabStop = false;
			// btnMiseAJour
			resources.ApplyResources(btnMiseAJour, "btnMiseAJour");
			btnMiseAJour.Name = "btnMiseAJour";
			btnMiseAJour.UseVisualStyleBackColor = true;
			// label5
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			// numValeur
			resources.ApplyResources(numValeur, "numValeur");
			numValeur.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			numValeur.Name = "numValeur";
			// label6
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			// numMaximum
			resources.ApplyResources(numMaximum, "numMaximum");
			numMaximum.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			numMaximum.Name = "numMaximum";
			// groupBox2
			groupBox2.Controls.Add(btnCreerDelai);
			groupBox2.Controls.Add(cboDelaiTransit);
			groupBox2.Controls.Add(label4);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			// btnCreerDelai
			resources.ApplyResources(btnCreerDelai, "btnCreerDelai");
			btnCreerDelai.Name = "btnCreerDelai";
			btnCreerDelai.UseVisualStyleBackColor = true;
			// cboDelaiTransit
			cboDelaiTransit.DropDownStyle = ComboBoxStyle.DropDownList;
			cboDelaiTransit.FormattingEnabled = true;
			cboDelaiTransit.Items.AddRange(new object[] { resources.GetString("cboDelaiTransit.Items") });
			resources.ApplyResources(cboDelaiTransit, "cboDelaiTransit");
			cboDelaiTransit.Name = "cboDelaiTransit";
			// label4
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// tabPage2
			tabPage2.Controls.Add(lstLecteursAutorises);
			tabPage2.Controls.Add(lstLecteursInterdits);
			tabPage2.Controls.Add(label2);
			tabPage2.Controls.Add(label1);
			tabPage2.Controls.Add(btnTousInterdits);
			tabPage2.Controls.Add(btnSupprimer);
			tabPage2.Controls.Add(btnAjouter);
			tabPage2.Controls.Add(btnTousAutorises);
			resources.ApplyResources(tabPage2, "tabPage2");
			tabPage2.Name = "tabPage2";
			tabPage2.UseVisualStyleBackColor = true;
			// lstLecteursAutorises
			lstLecteursAutorises.AllowDrop = true;
			lstLecteursAutorises.HideSelection = false;
			lstLecteursAutorises.LargeImageList = imageList1;
			resources.ApplyResources(lstLecteursAutorises, "lstLecteursAutorises");
			lstLecteursAutorises.MultiSelect = false;
			lstLecteursAutorises.Name = "lstLecteursAutorises";
			lstLecteursAutorises.Sorting = SortOrder.Ascending;
			lstLecteursAutorises.UseCompatibleStateImageBehavior = false;
			lstLecteursAutorises.SelectedIndexChanged += lstLecteurs_SelectedIndexChanged;
			lstLecteursAutorises.DoubleClick += lstLecteursAutorises_DoubleClick;
			lstLecteursAutorises.DragDrop += lstLecteursAutorises_DragDrop;
			lstLecteursAutorises.ItemDrag += lstLecteurs_ItemDrag;
			lstLecteursAutorises.DragOver += lstLecteurs_DragOver;
			// imageList1
			imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = Color.Transparent;
			imageList1.Images.SetKeyName(0, "Lecteur-badge.png");
			imageList1.Images.SetKeyName(1, "Lecteur-badge 48x48 On.png");
			// lstLecteursInterdits
			lstLecteursInterdits.AllowDrop = true;
			lstLecteursInterdits.HideSelection = false;
			lstLecteursInterdits.LargeImageList = imageList1;
			resources.ApplyResources(lstLecteursInterdits, "lstLecteursInterdits");
			lstLecteursInterdits.MultiSelect = false;
			lstLecteursInterdits.Name = "lstLecteursInterdits";
			lstLecteursInterdits.Sorting = SortOrder.Ascending;
			lstLecteursInterdits.UseCompatibleStateImageBehavior = false;
			lstLecteursInterdits.SelectedIndexChanged += lstLecteurs_SelectedIndexChanged;
			lstLecteursInterdits.DoubleClick += lstLecteursInterdits_DoubleClick;
			lstLecteursInterdits.DragDrop += lstLecteursInterdits_DragDrop;
			lstLecteursInterdits.ItemDrag += lstLecteurs_ItemDrag;
			lstLecteursInterdits.DragOver += lstLecteurs_DragOver;
			// label2
			label2.ForeColor = Color.Green;
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// label1
			label1.ForeColor = Color.Red;
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// btnTousInterdits
			resources.ApplyResources(btnTousInterdits, "btnTousInterdits");
			btnTousInterdits.Name = "btnTousInterdits";
			btnTousInterdits.UseVisualStyleBackColor = true;
			btnTousInterdits.Click += btnTousInterdits_Click;
			// btnSupprimer
			resources.ApplyResources(btnSupprimer, "btnSupprimer");
			btnSupprimer.Name = "btnSupprimer";
			btnSupprimer.UseVisualStyleBackColor = true;
			btnSupprimer.Click += btnSupprimer_Click;
			// btnAjouter
			resources.ApplyResources(btnAjouter, "btnAjouter");
			btnAjouter.Name = "btnAjouter";
			btnAjouter.UseVisualStyleBackColor = true;
			btnAjouter.Click += btnAjouter_Click;
			// btnTousAutorises
			resources.ApplyResources(btnTousAutorises, "btnTousAutorises");
			btnTousAutorises.Name = "btnTousAutorises";
			btnTousAutorises.UseVisualStyleBackColor = true;
			btnTousAutorises.Click += btnTousAutorises_Click;
			// tabPage3
			tabPage3.Controls.Add(panelPlageHoraire);
			tabPage3.Controls.Add(panelPlageLecteur);
			tabPage3.Controls.Add(rdHorairesLecteurs);
			tabPage3.Controls.Add(rdPlageHoraire);
			tabPage3.Controls.Add(rdAccesPermanent);
			resources.ApplyResources(tabPage3, "tabPage3");
			tabPage3.Name = "tabPage3";
			tabPage3.UseVisualStyleBackColor = true;
			// panelPlageHoraire
			panelPlageHoraire.Controls.Add(cboPlage);
			panelPlageHoraire.Controls.Add(btnAjouterPlage);
			panelPlageHoraire.Controls.Add(btnVoirPlage);
			resources.ApplyResources(panelPlageHoraire, "panelPlageHoraire");
			panelPlageHoraire.Name = "panelPlageHoraire";
			// cboPlage
			cboPlage.DropDownStyle = ComboBoxStyle.DropDownList;
			cboPlage.FormattingEnabled = true;
			resources.ApplyResources(cboPlage, "cboPlage");
			cboPlage.Name = "cboPlage";
			cboPlage.SelectedIndexChanged += cboPlage_SelectedIndexChanged;
			// btnAjouterPlage
			resources.ApplyResources(btnAjouterPlage, "btnAjouterPlage");
			btnAjouterPlage.Name = "btnAjouterPlage";
			btnAjouterPlage.UseVisualStyleBackColor = true;
			btnAjouterPlage.Click += btnAjouterPlage_Click;
			// btnVoirPlage
			resources.ApplyResources(btnVoirPlage, "btnVoirPlage");
			btnVoirPlage.Name = "btnVoirPlage";
			btnVoirPlage.UseVisualStyleBackColor = true;
			btnVoirPlage.Click += btnVoirPlage_Click;
			// panelPlageLecteur
			panelPlageLecteur.Controls.Add(lstLecteursPlages);
			panelPlageLecteur.Controls.Add(btnAjouterPlageLecteur);
			resources.ApplyResources(panelPlageLecteur, "panelPlageLecteur");
			panelPlageLecteur.Name = "panelPlageLecteur";
			// lstLecteursPlages
			lstLecteursPlages.AllowUserToAddRows = false;
			lstLecteursPlages.AllowUserToDeleteRows = false;
			lstLecteursPlages.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			lstLecteursPlages.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, ColPlageHoraire });
			resources.ApplyResources(lstLecteursPlages, "lstLecteursPlages");
			lstLecteursPlages.Name = "lstLecteursPlages";
			lstLecteursPlages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// dataGridViewTextBoxColumn3
			resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// dataGridViewTextBoxColumn4
			resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.ReadOnly = true;
			// ColPlageHoraire
			resources.ApplyResources(ColPlageHoraire, "ColPlageHoraire");
			ColPlageHoraire.Name = "ColPlageHoraire";
			ColPlageHoraire.Resizable = DataGridViewTriState.True;
			ColPlageHoraire.SortMode = DataGridViewColumnSortMode.Automatic;
			// btnAjouterPlageLecteur
			resources.ApplyResources(btnAjouterPlageLecteur, "btnAjouterPlageLecteur");
			btnAjouterPlageLecteur.Name = "btnAjouterPlageLecteur";
			btnAjouterPlageLecteur.UseVisualStyleBackColor = true;
			btnAjouterPlageLecteur.Click += btnAjouterPlageLecteur_Click;
			// rdHorairesLecteurs
			resources.ApplyResources(rdHorairesLecteurs, "rdHorairesLecteurs");
			rdHorairesLecteurs.ForeColor = Color.Black;
			rdHorairesLecteurs.Name = "rdHorairesLecteurs";
			rdHorairesLecteurs.UseVisualStyleBackColor = true;
			rdHorairesLecteurs.CheckedChanged += rdHorairesLecteurs_CheckedChanged;
			// rdPlageHoraire
			resources.ApplyResources(rdPlageHoraire, "rdPlageHoraire");
			rdPlageHoraire.ForeColor = Color.Black;
			rdPlageHoraire.Name = "rdPlageHoraire";
			rdPlageHoraire.UseVisualStyleBackColor = true;
			rdPlageHoraire.CheckedChanged += rdPlageHoraire_CheckedChanged;
			// rdAccesPermanent
			resources.ApplyResources(rdAccesPermanent, "rdAccesPermanent");
			rdAccesPermanent.Checked = true;
			rdAccesPermanent.ForeColor = Color.Black;
			rdAccesPermanent.Name = "rdAccesPermanent";
			rdAccesPermanent.TabStop = true;
			rdAccesPermanent.UseVisualStyleBackColor = true;
			// FrmGroupe
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tabControl1);
			Controls.Add(btnOK);
			Controls.Add(btnAnnuler);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmGroupe";
			ShowInTaskbar = false;
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			grpMaxParGroupe.ResumeLayout(false);
			grpMaxParGroupe.PerformLayout();
			((ISupportInitialize) numValeur).EndInit();
			((ISupportInitialize) numMaximum).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			tabPage2.ResumeLayout(false);
			tabPage3.ResumeLayout(false);
			tabPage3.PerformLayout();
			panelPlageHoraire.ResumeLayout(false);
			panelPlageLecteur.ResumeLayout(false);
			((ISupportInitialize) lstLecteursPlages).EndInit();
			ResumeLayout(false);
		}
	}
}
