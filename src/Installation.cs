/*
 * Describes one installation entry and writes it to the database found at
 * Parametres.CheminBaseInstallations. Save inserts a row and reads its identifier back into Index.
 * Update rewrites the row matching Index, so Save must have succeeded first. Both print failures
 * to the console instead of throwing, and both always close the connection.
 */
using System;
using System.Drawing;

namespace Visor
{
	public class Installation
	{
		public int Index;
		public string Libelle;
		public bool Distante;
		public bool SqlServer;
		public string CheminInstallation;
		public string CheminBase;
		public string CheminImages;
		public Image ImageInstallation;
		public int Authentification;
		public string Login;
		public string MotDePasse = "";
		
		/// <summary>
		/// Builds an entry with no database path and Index 0, and derives the image folder from the
		/// install path: C:\Visor gives C:\Visor\Img.
		/// </summary>
		public Installation(string libelle, string cheminInstallation, Image image)
		{
			Index = 0;
			Libelle = libelle;
			Distante = false;
			SqlServer = false;
			CheminInstallation = cheminInstallation;
			CheminBase = "";
			CheminImages = cheminInstallation + "\\Img";
			ImageInstallation = image;
			Authentification = 0;
			Login = "";
			MotDePasse = "";
		}
		
		public Installation(int index, string libelle, bool distante, bool sqlServer, string cheminInstallation, string cheminBase, string cheminImages, Image image, int authentification, string login, string motDePasse)
		{
			Index = index;
			Libelle = libelle;
			Distante = distante;
			SqlServer = sqlServer;
			CheminInstallation = cheminInstallation;
			CheminBase = cheminBase;
			CheminImages = cheminImages;
			ImageInstallation = image;
			Authentification = authentification;
			Login = login;
			MotDePasse = motDePasse;
		}
		
		/// <summary>
		/// Only SqlServer installations expose the stored MotDePasse; otherwise a fixed string is
		/// returned, and that string is what Save and Update write.
		/// </summary>
		public string Password
		{
			get
			{
				if (SqlServer)
					return MotDePasse;
				else
					return "ACCESS_DATABASE_PASSWORD";
			}
			set
			{
				MotDePasse = value;
			}
		}
		
		/// <summary>
		/// Doubles each single quote so a value stays inside its quoted SQL literal: l'entrée
		/// becomes l''entrée. Null stays null, and concatenation then writes an empty literal.
		/// </summary>
		private static string Echappe(string valeur)
		{
			return (valeur == null) ? null : valeur.Replace("'", "''");
		}
		
		public void Save()
		{
			mdlDatabase bd = new mdlDatabase(Parametres.CheminBaseInstallations);
			try
			{
				if(bd.AjouteImage("INSERT INTO Installations (Libelle,CheminBase,CheminImages,CheminInstallation,Distante,SqlServer,ImageInstallation,Authentification,Login,MotDePasse) VALUES ('"+ Echappe(Libelle) + "','" + Echappe(CheminBase) + "','" + Echappe(CheminImages) + "','" + Echappe(CheminInstallation) + "'," + ((Distante)?1:0) + "," + ((SqlServer)?1:0) + ",?," + Authentification + ",'" + Echappe(Login) + "','" + Echappe(Password) + "')", ImageInstallation))
				{
					// Index and the counter in Parametres change only when AjouteImage reports
					// success.
					Index = bd.GetIndex("Installations", "IdInstallation");
					Parametres.IncIndexInstallation();
				}		
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				bd.Close();
			}
		}
		
		public void Update()
		{
			mdlDatabase bd = new mdlDatabase(Parametres.CheminBaseInstallations);
			try
			{
				// Paths, SqlServer and the image are not rewritten and keep their saved values.
				bd.RequeteBase("UPDATE Installations SET Libelle = '" + Echappe(Libelle) + "',Distante = " + ((Distante)?1:0) + ",Authentification = " + Authentification + ",Login = '" + Echappe(Login) + "',MotDePasse = '" + Echappe(Password) + "' WHERE IdInstallation = " + Index);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				bd.Close();
			}
		}
	}
}
