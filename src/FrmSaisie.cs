/*
 * Modal input dialog that reads one value from a text box and, when OK is clicked, validates and
 * converts it according to the input type passed to the constructor. The result is left in a
 * public field for the caller to read after the dialog closes: AdresseIP for addresses, Valeur for
 * counters, and Texte for numbers, number lists, passwords and text. OK closes the dialog only
 * when validation succeeds, while Cancel closes it through the designer's CancelButton.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace Visor
{
	public partial class FrmSaisie : ucForm
	{
		public String Texte = "";
		public IPAddress AdresseIP;
		public int Valeur;
		private TypesSaisie TypeSaisie;
		private bool NullInterdit;

		public FrmSaisie(TypesSaisie typeSaisie, String libelle, String defaut, bool nullInterdit)
		{
			TypeSaisie = typeSaisie;
			NullInterdit = nullInterdit;
			
			InitializeComponent();

			txtSaisie.Text = defaut;
			lblSaisie.Text = libelle;
			// A password entry masks the characters and shows picMdp in place of picSaisie.
			txtSaisie.UseSystemPasswordChar = (TypeSaisie == TypesSaisie.MotDePasse);
			picSaisie.Visible = (TypeSaisie != TypesSaisie.MotDePasse);
			picMdp.Visible = (TypeSaisie == TypesSaisie.MotDePasse);

			// Selecting the default text lets the user replace it just by typing.
			txtSaisie.SelectAll();
			txtSaisie.Focus();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// On failure DialogResult is left unchanged, so the dialog stays open for correction.
			if (VerifieSaisie())
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private bool VerifieSaisie()
		{
			switch (TypeSaisie)
			{
				case TypesSaisie.AdresseIP:
					if (IPAddress.TryParse(txtSaisie.Text, out AdresseIP))
					{
						return true;
					}
					return false;
				case TypesSaisie.Compteur:
					// int.TryParse already rejects text beyond the int range, for example
					// "99999999999", before the range check runs.
					if (!int.TryParse(txtSaisie.Text, out Valeur))
					{
						return false;
					}
					// The counter must lie between 0 and 65535.
					if (Valeur < 0 || Valeur > 65535)
					{
						return false;
					}
					return true;
				case TypesSaisie.Nombre:
					long valeur;
					if (!long.TryParse(txtSaisie.Text, out valeur))
					{
						return false;
					}
					// Writing the value back normalizes the text, so " +007" becomes "7".
					Texte = valeur.ToString();
					return true;
				case TypesSaisie.Valeur:
					// Liste de nombres séparés par des virgules, normalisée, ex. " 12, 34" devient "12,34".
					string[] valeurs = txtSaisie.Text.Split(',');
					for (int i = 0; i < valeurs.Length; i++)
					{
						// A single item that does not parse rejects the whole list, and so does an
						// empty item from "12,,34" or from a trailing comma.
						if (!long.TryParse(valeurs[i], out valeur))
						{
							return false;
						}
						valeurs[i] = valeur.ToString();
					}
					Texte = string.Join(",", valeurs);
					return true;
				case TypesSaisie.MotDePasse:
				case TypesSaisie.Texte:
					Texte = txtSaisie.Text;
					// Texte is assigned before this check, and the flag rejects only the empty
					// string.
					if (NullInterdit)
					{
						return (txtSaisie.Text != "");
					}
					return true;
				// Any other input type never validates, so OK cannot close the dialog.
				default:
					return false;
			}
		}

	}
}
