/*
 * Holds the installation and manager currently in use as static state that the whole program reads
 * through pass-through properties. Installation and Gestionnaire must be assigned before any
 * property is read, or the getters throw NullReferenceException.
 */
using System;

// Description résumée de CurrentInstallation.
namespace Visor
{
	internal class CurrentInstallation
	{
		#region Variables
		public static Installation Installation;
		public static Gestionnaire Gestionnaire;
		public static int MaxLecteurs = 2;
		#endregion Variables
		
		//
		// Propriétés
		//
		
		public static int IndexUtilisateur
		{
			get
			{
				return Gestionnaire.Index;
			}
		}
		
		public static int IndexProfil
		{
			get
			{
				return Gestionnaire.IndexProfil;
			}
		}
		
		public static string CheminBase
		{
			get
			{
				return Installation.CheminBase;
			}
		}
		
		public static string CheminImages
		{
			get
			{
				return Installation.CheminImages;
			}
		}
		
		public static string Libelle
		{
			get
			{
				return Installation.Libelle;
			}
		}
		
		/// <summary>
		/// The SqlServer flag alone decides the type: true gives SQLServer and false gives Access.
		/// </summary>
		public static DataBaseTypes DataBaseType
		{
			get
			{
				if (Installation.SqlServer)
					return DataBaseTypes.SQLServer;
				else
					return DataBaseTypes.Access;
			}
		}

		public static string Login
		{
			get
			{
				return Installation.Login;
			}
		}
		
		/// <summary>
		/// Reads Installation.Password rather than MotDePasse, so an installation whose SqlServer
		/// flag is false yields that getter's fixed value instead of its stored password.
		/// </summary>
		public static string Password
		{
			get
			{
				return Installation.Password;
			}
		}

		public static int Authentification
		{
			get
			{
				return Installation.Authentification;
			}
		}

		public static bool IsDistante
		{
			get
			{
				return Installation.Distante;
			}
		}

		#region Dongle
		
		public static int IndexCentraleDongle = 0;
		public static bool ErreurDongle = false;
		public static int NiveauSecurite = 0;
		#endregion
	}
}
