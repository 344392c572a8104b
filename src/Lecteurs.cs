/*
 * Static in-memory cache of readers held in Liste. Chargement appends every row of the Lecteurs
 * table, ordered by IdLecteur, without clearing the list first. Lookups and removals work only on
 * this cached list, while GetLibelleLecteur queries the database on each call. Ouverture sends a
 * server command for a remote installation and otherwise uses each cached reader's central unit
 * and position.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Visor
{
	internal class Lecteurs
	{
		public Lecteurs()
		{
		}
		
		/// <summary>
		/// Shared by all callers for the life of the process; Add, Remove and RemoveModule change
		/// it in place.
		/// </summary>
		public static List<Lecteur> Liste = new List<Lecteur>();
		
		public static void Chargement()
		{
			mdlDatabase db = new mdlDatabase();
			
			db.Requete("SELECT IdLecteur, IdCentrale, IdModule, Libelle, Actif, PositionCentrale, Etat, APB FROM Lecteurs ORDER BY IdLecteur");
			while(db.Read())
			{
				// The Etat and APB columns are stored as integers and cast straight to their
				// enums.
				Lecteur lecteur = new Lecteur(db.GetInt("IdLecteur"), db.GetInt("IdCentrale"), db.GetString("Libelle"), db.GetInt("PositionCentrale"), db.GetInt("IdModule"), db.GetBool("Actif"), (Lecteur.Etat)db.GetInt("Etat"), (APB)db.GetInt("APB"));
				Liste.Add(lecteur);
			}
			
			db.Close();
		}
		
		public static void Add(Lecteur lecteur)
		{
			Liste.Add(lecteur);
		}
		
		/// <summary>
		/// The index moves forward only when nothing is removed, because RemoveAt shifts the next
		/// reader into slot i. For example, with readers on units [1,1,2] and idCentrale 1, both
		/// unit-1 readers are removed and only the unit-2 reader remains.
		/// </summary>
		public static void Remove(int idCentrale)
		{
			int i = 0;
			while (i < Liste.Count)
			{
				if (Liste[i].IdCentrale == idCentrale)
					Liste.RemoveAt(i);
				else
					i++;
			}
		}
		
		/// <summary>
		/// Same shifting-index pattern as Remove, but it filters on IdModule.
		/// </summary>
		public static void RemoveModule(int idModule)
		{
			int i = 0;
			while (i < Liste.Count)
			{
				if (Liste[i].IdModule == idModule)
					Liste.RemoveAt(i);
				else
					i++;
			}
		}
		
		/// <summary>
		/// Any exception gives an empty label; db is still closed in finally after either return.
		/// </summary>
		public static string GetLibelleLecteur(int idCentrale, int position)
		{
			mdlDatabase db = new mdlDatabase();
			try
			{
				return db.GetLibelleLecteur(idCentrale, position);
			}
			catch(Exception)
			{
				return "";	
			}
			finally
			{
				db.Close();
			}
		}		
		
		public static string GetLibelleLecteur(int index)
		{
			mdlDatabase db = new mdlDatabase();
			try
			{
				return db.GetLibelleLecteur(index);
			}
			catch(Exception)
			{
				return "";	
			}
			finally
			{
				db.Close();
			}
		}	
		
		public static Lecteur Get(int index)
		{
			for (int i=0; i<Liste.Count; i++)
				if (Liste[i].Index == index)
					return Liste[i];
			
			return null;
		}
		
		public static List<Lecteur> GetLecteursCentrale(int indexCentrale)
		{
			List<Lecteur> list = new List<Lecteur>();
			
			foreach(Lecteur lecteur in Liste)
				if (lecteur.IdCentrale == indexCentrale)
					list.Add(lecteur);
			
			return list;
		}
		
		/// <summary>
		/// Position 0 never matches a reader and returns null at once; otherwise the first reader
		/// with that unit and position is returned.
		/// </summary>
		public static Lecteur Get(int idCentrale, int position)
		{
			if (position == 0) return null;
			
			for (int i=0; i<Liste.Count; i++)
				if (Liste[i].IdCentrale == idCentrale && Liste[i].Position == position)
					return Liste[i];
				
			return null;
		}
		
		/// <summary>
		/// Returns 0 when no cached reader matches, including when position is 0.
		/// </summary>
		public static int GetIndexLecteur(int idCentrale, int position)
		{
			Lecteur lecteur = Lecteurs.Get(idCentrale, position);
			
			if (lecteur != null)
				return lecteur.Index;
				
			return 0;
		}
		
		/// <summary>
		/// For a remote installation, one server command with code 0 and the reader index is sent
		/// and the local cache is not used. Otherwise, every cached reader with this index gets a
		/// CommandeLecteur call with its central unit and position.
		/// </summary>
		public static void Ouverture(int index)
		{
			
			if (CurrentInstallation.IsDistante)
			{
				mdlDatabase db = new mdlDatabase();
				db.CommandeServeur(0, index);
				db.Close();
				return;
				
			}
			
			foreach(Lecteur lecteur in Liste)
				if (lecteur.Index == index)
					srvCommunication.CommandeLecteur(lecteur.IdCentrale, lecteur.Position);
		}
	}
}
