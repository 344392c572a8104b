/*
 * Holds the identifier, identifier-type and event data types, plus the static routing and
 * configuration of events. Identifiant carries an identifier's number, owner and status and turns
 * the status and owner into display text. Evenements.Add sends one incoming event to the synoptic,
 * the event list, the main window, the remote-control form and the user-creation wizard, based on
 * its nature and on per-nature flags kept in TypeEvenements. TypeEvenements.Chargement seeds the
 * TypeEvenements table when it is empty and then fills a static array indexed by nature number.
 * Lookups fall back to defaults for natures missing from that array, and PurgeEvenements deletes
 * old events using each type's DelaiPurge in days.
 */
using System.Windows.Forms;
using System;
using System.Data;
using System.Drawing;

namespace Visor {

	/// <summary>
	/// An access identifier whose populated fields depend on the constructor used; fields not
	/// passed keep their defaults of 0 or null.
	/// </summary>
	public class Identifiant
	{
		/// <summary>
		/// Statuts d'un identifiant (valeur de la colonne Statut)
		/// </summary>
		public enum Statuts
		{
			EnService = 0,
			Suspendu = 1,
			Vol = 2
		}

		/// <summary>
		/// These labels are translated once, when the class's static fields are initialized, and
		/// keep the text of the language active at that moment.
		/// </summary>
		public static string strSuspendu = Langues.GetTraduction("strSuspendu");
		public static string strVolé = Langues.GetTraduction("strVolé");
		public static string strEnService = Langues.GetTraduction("strEnService");
		public static string strNonAttribué = Langues.GetTraduction("strNonAttribué");
		public const int MAX_IDENTIFIANTS = 15000;
		public int Index;
		public long Numero;
		public int Type;
		public int IdUtilisateur;
		public int Statut;
		public string LibelleType;
		public string LibelleStatut;
		public string NomPorteur;
		public string PrenomPorteur;

		public Identifiant(int index)
		{
			Index = index;
		}

		public Identifiant(int index, long numero, int idUtilisateur)
		{
			Index = index;
			Numero = numero;
			IdUtilisateur = idUtilisateur;
		}

		public Identifiant(int index, long numero, int type, string libelleType, int idUtilisateur, int statut)
		{
			Index = index;
			Numero = numero;
			Type = type;
			IdUtilisateur = idUtilisateur;
			Statut = statut;
			LibelleType = libelleType;
		}

		public Identifiant(int index, long numero, int type, string libelleType, int idUtilisateur, int statut, string nomPorteur, string prenomPorteur)
		{
			Index = index;
			Numero = numero;
			Type = type;
			IdUtilisateur = idUtilisateur;
			Statut = statut;
			LibelleType = libelleType;
			NomPorteur = nomPorteur;
			PrenomPorteur = prenomPorteur;
		}

		public Identifiant(int index, long numero, string libelleType, string libelleStatut)
		{
			Index = index;
			Numero = numero;
			LibelleType = libelleType;
			LibelleStatut = libelleStatut;
		}

		/// <summary>
		/// Only the five core fields are copied, so the labels and holder names are null in the
		/// copy.
		/// </summary>
		public Identifiant(Identifiant identifiant)
		{
			Index = identifiant.Index;
			Numero = identifiant.Numero;
			Type = identifiant.Type;
			IdUtilisateur = identifiant.IdUtilisateur;
			Statut = identifiant.Statut;
		}

		/// <summary>
		/// Any status other than 1 or 2, including unknown values, is shown as in service.
		/// </summary>
		public string GetStatut()
		{
			switch (Statut)
			{
				case (int)Statuts.Suspendu:
					return strSuspendu;
				case (int)Statuts.Vol:
					return strVolé;
				default:
					return strEnService;
			}
		}

		/// <summary>
		/// An owner id of 0 means no user is attached; otherwise the identity comes from the id and
		/// the holder names, which are null unless the eight-argument constructor was used.
		/// </summary>
		public string GetUtilisateur()
		{
			if (IdUtilisateur == 0)
			{
				return strNonAttribué;
			}
			return Utilisateur.GetIdentite(IdUtilisateur, NomPorteur, PrenomPorteur);
		}

	}
	
	class TypeIdentifiant
	{
		public int Index;
		public string Libelle;

		public TypeIdentifiant(int index, string libelle)
		{
			Index = index;
			Libelle = libelle;
		}

		/// <summary>
		/// Returning the label makes the object display its name when it is placed in a list
		/// control.
		/// </summary>
		public override string ToString()
		{
			return Libelle;
		}

		/// <summary>
		/// Four default types with translated labels are inserted only when TypesIdentifiant has no
		/// rows at all; apostrophes are doubled so that a label containing one stays a valid SQL
		/// literal.
		/// </summary>
		public static void ChargementTypesParDefaut()
		{
			mdlDatabase poBdd = new mdlDatabase();
			poBdd.Requete("SELECT * FROM TypesIdentifiant");

			if (!poBdd.Read())
			{
				poBdd.RequeteBase("INSERT INTO TypesIdentifiant (Libelle) VALUES ('"+Langues.GetTraduction("strBadgeProx").Replace("'", "''")+"')");
				poBdd.RequeteBase("INSERT INTO TypesIdentifiant (Libelle) VALUES ('"+Langues.GetTraduction("strBadgeApplication").Replace("'", "''")+"')");
				poBdd.RequeteBase("INSERT INTO TypesIdentifiant (Libelle) VALUES ('"+Langues.GetTraduction("strEmetteur").Replace("'", "''")+"')");
				poBdd.RequeteBase("INSERT INTO TypesIdentifiant (Libelle) VALUES ('"+Langues.GetTraduction("strCode").Replace("'", "''")+"')");
			}
			poBdd.Close();
		}

	}

	class Evenements
	{
		public const int MAX_EVENEMENTS = 15000;
		public const int MAX_EVENEMENTS_AFFICHABLE = 2000;

		public static void Add(Evenement evenement)
		{
			// Natures 40 to 48 with a non-zero reader update that reader's element on the synoptic
			// instead of being added to it as an event; the checks that follow run independently,
			// so such an event can still reach the lists.
			if (evenement.Nature >= 40 & evenement.Nature <= 48 & evenement.IdLecteur != 0)
			{
				FrmSynoptique.MajElement(evenement.IdLecteur, "Lecteur", (int)evenement.EtatLecteur);
			}
			else if (TypeEvenements.AfficherSynoptique(evenement.Nature))
			{
				FrmSynoptique.AjoutEvenement(evenement );
            }
            if (TypeEvenements.AfficherListe(evenement.Nature))
            {
                FrmEvenements.AjouteEvenement(evenement);
            }
            if (TypeEvenements.AfficherListeAdd(evenement.Nature))
			{
				MDIMain.AjouteEvenement(evenement);
			}
			if (TypeEvenements.AfficherTelecommande(evenement.Nature))
			{
				FrmTelecommande.AjoutEvenement(evenement);
			}
			// Natures below 70 that carry a positive identifier number are also passed to the
			// user-creation wizard.
			if (evenement.Nature < 70 & evenement.Identifiant > 0)
			{
				FrmAssistantCreationUtilisateurs.AjouteIdentifiant(evenement.Identifiant);
			}
		}

		/// <summary>
		/// For each loaded type with a non-zero delay, events of that nature older than now minus
		/// DelaiPurge days are deleted; for example, 365 removes everything dated more than a year
		/// back. An exception ends the remaining deletions, and the finally block closes the
		/// connection in either case.
		/// </summary>
		public static void PurgeEvenements()
		{
			mdlDatabase poBdd = new mdlDatabase();
			try
			{
				foreach (TypeEvenement pTypeEvenement in TypeEvenements.Liste)
				{
					if (pTypeEvenement != null)
					{
						if (pTypeEvenement.DelaiPurge != 0)
						{
							DateTime date = DateTime.Now - new TimeSpan(pTypeEvenement.DelaiPurge, 0, 0, 0, 0);
							poBdd.RequeteBase("DELETE FROM Evenements WHERE DateEvenement < " + Outils.GetDateTime(date) + " AND Nature = " + pTypeEvenement.Nature);
						}
					}
				}
			}
			catch{}
			finally
			{
				poBdd.Close();
			}
		}

	}

	/// <summary>
	/// An event received from a controller: the first constructor carries raw ids, while the second
	/// carries labels that are already resolved and leaves IdCentrale and IdGroupe at 0.
	/// </summary>
	public class Evenement
	{
		/// <summary>
		/// Natures d'évènements utilisées par le traitement des évènements reçus des centrales
		/// </summary>
		public enum Natures
		{
			/// <summary>
			/// Passage accepté : mouvement et présence du porteur
			/// </summary>
			PresentationATS = 10,
			/// <summary>
			/// Début de la plage des évènements d'état des lecteurs (40 à 48)
			/// </summary>
			FinRegleTempoPassage1 = 40,
			FinParcours3 = 48,
			/// <summary>
			/// Début des évènements système ; 70 et 71 sont les changements d'état des automatismes
			/// (70 = actif)
			/// </summary>
			enteteACK = 70,
			entete = 71
		}

		public DateTime Date;
		public int IdLecteur;
		public int Nature;
		public long Identifiant;
		public int IdUtilisateur;
		public int IdCentrale;
		public string Nom;
		public string Prenom;
		public int IdGroupe;
		public string LibelleCentrale;
		/// <summary>
		/// Neither constructor sets this field, yet Evenements.Add reads it for natures 40 to 48.
		/// </summary>
		public Lecteur.Etat EtatLecteur;
		public string LibelleGroupe;
		public string LibelleLecteur = "";

		public Evenement(DateTime date, int idLecteur, int nature, long identifiant, int idCentrale, int idUtilisateur, string nom, string prenom, int idGroupe)
		{
			Date = date;
			IdLecteur = idLecteur;
			Nature = nature;
			Identifiant = identifiant;
			IdCentrale = idCentrale;
			IdUtilisateur = idUtilisateur;
			Nom = nom;
			Prenom = prenom;
			IdGroupe = idGroupe;
		}

		public Evenement(DateTime date, int nature, int idLecteur, long identifiant, string nom, string prenom, string libelleGroupe, string libelleCentrale, string libelleLecteur, int idUtilisateur)
		{
			Date = date;
			Nature = nature;
			IdLecteur = idLecteur;
			Identifiant = identifiant;
			Nom = nom;
			Prenom = prenom;
			LibelleCentrale = libelleCentrale;
			LibelleLecteur = libelleLecteur;
			LibelleGroupe = libelleGroupe;
			IdUtilisateur = idUtilisateur;
		}

	}

	public class TypeEvenements
	{
		/// <summary>
		/// The array is indexed directly by nature number, so it covers natures 0 to 78, matching
		/// MAX_TYPES_EVTS.
		/// </summary>
		public static TypeEvenement[] Liste = new TypeEvenement[79];
		public const int MAX_TYPES_EVTS = 79;

		public static void Chargement()
		{
			mdlDatabase poBdd = new mdlDatabase();
			int nb = 0;
			poBdd.Requete("SELECT COUNT(Numero) AS NbTypes FROM TypeEvenements");
			if (poBdd.Read())
			{
				nb = poBdd.GetInt("NbTypes");
			}
			// Seeding happens only when the table is empty: each nature from 0 to 78 that has a
			// translated label is inserted in black, shown everywhere and purged after 365 days.
			if (nb == 0)
			{
				for (int i = 0; i < MAX_TYPES_EVTS; i++)
				{
					string texte = Langues.GetEvenement(i);
					if (texte != null)
					{
						poBdd.RequeteBase(
							"INSERT INTO TypeEvenements (Numero,Libelle,Couleur,AfficherListe,AfficherListeAdd," +
							"AfficherTelecommande,AfficherSynoptique,DelaiPurge) VALUES (" + i + ",'" + texte.Replace("'", "''") +
							"'," + System.Drawing.Color.Black.ToArgb() + ",1,1,1,1,365)");
					}
				}
			}
			// The rows are then loaded whether or not they were just seeded.
			poBdd.Requete("SELECT * FROM TypeEvenements ORDER BY Numero");
			while (poBdd.Read())
			{
				Set(poBdd.GetInt("Numero"), poBdd.GetString("Libelle"), poBdd.GetInt("Couleur"), poBdd.GetBool("AfficherListe"), poBdd.GetBool("AfficherListeAdd"), poBdd.GetBool("AfficherTelecommande"), poBdd.GetBool("AfficherSynoptique"), poBdd.GetInt("DelaiPurge"));
			}
			poBdd.Close();
		}

		/// <summary>
		/// An existing entry is updated in place, so references held elsewhere see the new values;
		/// a nature outside 0 to 78 throws, and the exception is only written to the console.
		/// </summary>
		public static void Set(int numero, string libelle, int couleur, bool afficherListe, bool afficherListeAdd, bool afficherTelecommande, bool afficherSynoptique, int delaiPurge)
		{
			try
			{
				if (Liste[numero] == null)
				{
					TypeEvenement typeEvenement = new TypeEvenement();

					typeEvenement.Nature = numero;
					typeEvenement.Libelle = libelle;
					// The colour is stored as a 32-bit ARGB integer, the same form that
					// Color.ToArgb produced during seeding.
					typeEvenement.Couleur = Color.FromArgb(couleur);
					typeEvenement.AfficherListe = afficherListe;
					typeEvenement.AfficherListeAdd = afficherListeAdd;
					typeEvenement.AfficherTelecommande = afficherTelecommande;
					typeEvenement.AfficherSynoptique = afficherSynoptique;
					typeEvenement.DelaiPurge = delaiPurge;
					Liste[numero] = typeEvenement;
				}
				else
				{
					Liste[numero].Nature = numero;
					Liste[numero].Libelle = libelle;
					Liste[numero].Couleur = Color.FromArgb(couleur);
					Liste[numero].AfficherListe = afficherListe;
					Liste[numero].AfficherListeAdd = afficherListeAdd;
					Liste[numero].AfficherTelecommande = afficherTelecommande;
					Liste[numero].AfficherSynoptique = afficherSynoptique;
					Liste[numero].DelaiPurge = delaiPurge;
				}
			}
			catch (Exception err)
			{
				Console.WriteLine(err.Message);
			}
		}

		/// <summary>
		/// Each lookup catches both a missing entry and an out-of-range number: the label falls
		/// back to an empty string and the colour to black.
		/// </summary>
		public static string GetLibelle(int numero)
		{
			try
			{
				return Liste[numero].Libelle;
			}
			catch
			{
				return "";
			}
		}

		public static Color GetCouleur(int numero)
		{
			try
			{
				return Liste[numero].Couleur;
			}
			catch
			{
				return Color.Black;
			}
		}

		/// <summary>
		/// The display flags fall back to true for an unknown nature, so events of that nature are
		/// shown rather than hidden.
		/// </summary>
		public static bool AfficherListe(int numero)
		{
			try
			{
				return Liste[numero].AfficherListe;
			}
			catch
			{
				return true;
			}
		}

		public static bool AfficherListeAdd(int numero)
		{
			try
			{
				return Liste[numero].AfficherListeAdd;
			}
			catch
			{
				return true;
			}
		}

		public static bool AfficherTelecommande(int numero)
		{
			try
			{
				return Liste[numero].AfficherTelecommande;
			}
			catch
			{
				return true;
			}
		}

		public static bool AfficherSynoptique(int numero)
		{
			try
			{
				return Liste[numero].AfficherSynoptique;
			}
			catch
			{
				return true;
			}
		}

	}

	/// <summary>
	/// Settings for one event nature; DelaiPurge is in days, and 0 disables purging for that
	/// nature.
	/// </summary>
	public class TypeEvenement
	{
		public int Nature;
		public string Libelle = "";
		public Color Couleur = Color.Black;
		public bool AfficherListe;
		public bool AfficherListeAdd;
		public bool AfficherTelecommande;
		public bool AfficherSynoptique;
		public int DelaiPurge;
	}
}
