/*
 * Shows a list of events and a side panel of shortcuts for the selected row. On Load, a background
 * thread reads events newest first and adds each one through InvokeMethod and AddEvent, stopping
 * at 2000 rows. The same thread then checks the grid selection every 10 ms; when it changes,
 * UpdateRaccourcis sets TypeEvenement, looks up IndexUtilisateur or IndexIdentifiant, and has
 * AfficheRaccourcis fill the panel. The static AjouteEvenement inserts a new event at the top of
 * the last constructed instance. The double-click and button handlers read the type and index
 * fields the polling thread last wrote.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Visor
{
	public partial class FrmEvenements : FormPerso
	{
		delegate void AddEventDelegateHandler(Evenement evenement, int position);
		delegate void UpdateShortcutDelegateHandler();

		/// <summary>
		/// Type codes returned by GetTypeEvenement and stored in TypeEvenement.
		/// </summary>
		private const int TypeAucun = 0;
		private const int TypeUtilisateur = 1;
		private const int TypeIdentifiant = 2;

		AddEventDelegateHandler AddEventDelegate;
		UpdateShortcutDelegateHandler UpdateShortcutDelegate;

		/// <summary>
		/// Last constructed instance, the target of the static AjouteEvenement.
		/// </summary>
		static FrmEvenements pBase;

		private bool RaccourcisVisible = true;
		/// <summary>
		/// Selection index last seen by the polling loop; -1 forces the next pass to refresh the
		/// shortcuts.
		/// </summary>
		private int AncienneSelection = -1;
		private string txtNbElements;
		private int TypeEvenement;
		private int IndexUtilisateur;
		private int IndexIdentifiant;

		public FrmEvenements()
		{
			this.InitializeComponent();

			// Keeps the designer text so each count can be put in front of it.
			txtNbElements = lblNbElements.Text;
			pBase = this;

			AddEventDelegate = new AddEventDelegateHandler(AddEvent);
			UpdateShortcutDelegate = new UpdateShortcutDelegateHandler(AfficheRaccourcis);

			if (Droits.IsReadOnly(this.Name))
			{
				btnRaccourcis.Visible = false;
				RaccourcisVisible = false;
				lstEvenements.Width = (grpUtilisateur.Right - lstEvenements.Left);
			}
			else
			{
				btnModifier.Visible = Droits.IsAutorized("FrmUtilisateurs");
				btnIdentifiant.Visible = Droits.IsAutorized("FrmIdentifiants");
				// This three-character suffix is what btnRaccourcis_Click strips and adds back.
				btnRaccourcis.Text += " >>";
			}
		}

		private void FrmEvenements_Load(object sender, EventArgs e)
		{
			ChargementEvenements();
		}

		private void ChargementEvenements()
		{
			Thread thChargement = new Thread(ThreadChargementEvenements);
			thChargement.Start();
		}

		private void AddEvent(Evenement evenement, int position)
		{
			// -1 appends (used by the loader); AjouteEvenement passes 0 to insert at the top.
			if (position == -1)
				position = lstEvenements.RowCount;

			// Cells 6 and 7 keep the raw int user id and long identifier, which GetIdUtilisateur
			// and GetIdentifiant read back by casting. An identifier of 0 is shown blank.
			lstEvenements.Rows.Insert(position, new Object[] { evenement.Date.ToString("G"),
				TypeEvenements.GetLibelle(evenement.Nature), evenement.LibelleLecteur, evenement.Identifiant == 0 ? "" :
				evenement.Identifiant.ToString(), evenement.Nom, evenement.Prenom, evenement.IdUtilisateur, evenement.Identifiant });

			lstEvenements.SetRowColor(position, TypeEvenements.GetCouleur(evenement.Nature));

			// Keeps at most 2000 rows: a top insert into 2000 rows gives 2001, and the last row is
			// removed.
			if (lstEvenements.RowCount > 2000)
				lstEvenements.RemoveLastRow();

			lblNbElements.Text = lstEvenements.RowCount+" "+txtNbElements;
			lstEvenements.SelectFirstRow();

			// A top insert shifts every row index, so the reset makes the polling loop refresh the
			// shortcuts.
			if (position == 0)
				AncienneSelection = -1;
		}

		private void btnRaccourcis_Click(object sender, EventArgs e)
		{
			if (RaccourcisVisible)
			{
				// For example, "X >>" becomes "<< X" by dropping its last three characters.
				btnRaccourcis.Text = "<< " + btnRaccourcis.Text.Substring(0, btnRaccourcis.Text.Length - 3);
				lstEvenements.Width = (grpUtilisateur.Right - lstEvenements.Left);
				RaccourcisVisible = false;
			}
			else
			{
				btnRaccourcis.Text = btnRaccourcis.Text.Substring(3) + " >>";
				// Leaves a 5-pixel gap before the shortcut groups.
				lstEvenements.Width = (grpUtilisateur.Left - 5 - lstEvenements.Left);
				RaccourcisVisible = true;
			}

			UpdateRaccourcis();
		}

		private string GetNom()
		{
			// Assumes a selected row exists; callers reach this only after GetTypeEvenement has
			// found one.
			return lstEvenements.SelectedRows[0].Cells[4].Value.ToString();
		}

		private string GetPrenom()
		{
			return lstEvenements.SelectedRows[0].Cells[5].Value.ToString();
		}

		private int GetIdUtilisateur()
		{
			return (int)lstEvenements.SelectedRows[0].Cells[6].Value;
		}

		private long GetIdentifiant()
		{
			return (long)lstEvenements.SelectedRows[0].Cells[7].Value;
		}

		private void RechercheUtilisateur()
		{
			mdlDatabase mdlDb = new mdlDatabase();
			// Maps the event's user id to Utilisateurs.IdUtilisateur through IdBase. A value of 0
			// means not found, and editing is then blocked.
			mdlDb.Requete("SELECT IdUtilisateur FROM Utilisateurs WHERE IdBase = " + GetIdUtilisateur());
			if (mdlDb.Read())
				IndexUtilisateur = mdlDb.GetInt("IdUtilisateur");
			else
				IndexUtilisateur = 0;

			mdlDb.Close();
		}

		private void RechercheIdentifiant()
		{
			mdlDatabase mdlDb = new mdlDatabase();
			// Maps the identifier number to its IdIdentifiant; 0 means not found.
			mdlDb.Requete("SELECT IdIdentifiant FROM Identifiants WHERE Numero = " + GetIdentifiant());
			if (mdlDb.Read())
				IndexIdentifiant = mdlDb.GetInt("IdIdentifiant");
			else
				IndexIdentifiant = 0;

			mdlDb.Close();
		}

		private int GetTypeEvenement()
		{
			if (lstEvenements.SelectedRows.Count == 0)
				return TypeAucun;

			// A user id wins, so an event with both a user and an identifier counts as a user
			// event.
			if (GetIdUtilisateur() > 0)
				return TypeUtilisateur;

			if (GetIdentifiant() > 0)
				return TypeIdentifiant;

			return TypeAucun;
		}

		private void AfficheUtilisateur()
		{
			lblNom.Text = GetNom();
			lblPrenom.Text = GetPrenom();

			if (IndexUtilisateur == 0)
			{
				btnModifier.Enabled = false;
				picPhoto.Image = null;
			}
			else
			{
				btnModifier.Enabled = true;

				mdlDatabase mdlDb = new mdlDatabase();
				picPhoto.Image = mdlDb.ChargePhoto(IndexUtilisateur);
				mdlDb.Close();
			}

			grpIdentifiant.Visible = false;
			grpUtilisateur.Visible = true;
		}

		private void AfficheIdentifiant()
		{
			lblIdentifiant.Text = GetIdentifiant().ToString();
			btnIdentifiant.Enabled = (IndexIdentifiant > 0);

			grpUtilisateur.Visible = false;
			grpIdentifiant.Visible = true;
		}

		private void lstEvenements_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (lstEvenements.SelectedRows.Count == 0)
				return;

			// Uses the type from the last UpdateRaccourcis rather than computing it again.
			switch (TypeEvenement)
			{
				case TypeUtilisateur:
					EditionUtilisateur();
					break;

				case TypeIdentifiant:
					EditionIdentifiant();
					break;
			}
		}

		private void btnIdentifiant_Click(object sender, EventArgs e)
		{
			EditionIdentifiant();
		}

		private void EditionIdentifiant()
		{
			if (IndexIdentifiant == 0)
				return;

			new FrmIdentifiant(IndexIdentifiant).ShowDialog();
		}

		private void btnModifier_Click(object sender, EventArgs e)
		{
			EditionUtilisateur();
		}

		private void EditionUtilisateur()
		{
			if (IndexUtilisateur == 0)
				return;

			new FrmUtilisateur(IndexUtilisateur).ShowDialog();
		}
		#region "Fonctions publiques"

		public static void AjouteEvenement(Evenement evenement)
		{
			// Ignored when no instance exists or it is hidden.
			if (pBase != null && pBase.Visible)
				pBase.InvokeMethod(pBase.AddEventDelegate, new Object[] { evenement, 0 });
		}

		#endregion "Fonctions publiques"

		#region "Gestion des raccourcis"

		private void AfficheRaccourcis()
		{
			// Both groups are hidden when the panel is collapsed or the row has no type.
			if (!RaccourcisVisible || TypeEvenement == TypeAucun)
			{
				grpUtilisateur.Visible = false;
				grpIdentifiant.Visible = false;
			}
			else if (TypeEvenement == TypeUtilisateur)
				AfficheUtilisateur();
			else
				AfficheIdentifiant();
		}

		private bool UpdateRaccourcis()
		{
			TypeEvenement = GetTypeEvenement();

			switch (TypeEvenement)
			{
				case TypeUtilisateur:
					RechercheUtilisateur();
					break;

				case TypeIdentifiant:
					RechercheIdentifiant();
					break;
			}

			// The database lookup runs on the calling thread; only the display is passed through
			// InvokeMethod. Its result is returned, and false ends the polling loop.
			return InvokeMethod(UpdateShortcutDelegate, null);
		}
		#endregion "Gestion des raccourcis"

		#region "Thread"

		/// <summary>
		/// Chargement des évènements dans un thread séparé, puis mise à jour automatique en fonction de la sélection.
		/// </summary>
		private void ThreadChargementEvenements()
		{
			mdlDatabase mdlDb = new mdlDatabase();
			mdlDb.Requete("SELECT Evenements.*, Lecteurs.Libelle FROM Evenements LEFT JOIN Lecteurs ON Evenements.IdLecteur = Lecteurs.IdLecteur ORDER BY DateEvenement DESC");

			int position = 0;
			while (mdlDb.Read())
			{
				// Stops loading once the form starts closing.
				if (formClosing)
					break;

				Evenement evenement = new Evenement(mdlDb.GetDate("DateEvenement"), mdlDb.GetInt("IdLecteur"), mdlDb.GetInt("Nature"),
						mdlDb.GetLong("Identifiant"), mdlDb.GetInt("IdCentrale"), mdlDb.GetInt("IdUtilisateur"),
						mdlDb.GetString("Nom"), mdlDb.GetString("Prenom"), mdlDb.GetInt("IdGroupe"));
				evenement.LibelleLecteur = mdlDb.GetString("Libelle");

				position++;
				// Ends after 2000 rows or when the row could not be added through InvokeMethod.
				if (!InvokeMethod(AddEventDelegate, new Object[] { evenement, -1 }) || position == 2000)
					break;
			}
			mdlDb.Close();

			// Polls the selection until the form closes.
			while (!formClosing)
			{
				if (AncienneSelection != lstEvenements.SelectedIndex)
				{
					AncienneSelection = lstEvenements.SelectedIndex;
					try
					{
						if (!UpdateRaccourcis())
							break;
					}
					catch { }
				}

				Thread.Sleep(10);
			}
		}
		#endregion "Thread"
	}
}
