using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;

namespace Visor
{
    class ImagesPlans
    {
        public static List<ImagePlan> Liste = new List<ImagePlan>();

        /// <summary>
        /// chargement des images depuis la base
        /// </summary>
        public static void Chargement()
        {
            // The cache loads once per process; later calls return at once, even if the table has
            // changed since.
            if (Liste.Count > 0) return;
            mdlDatabase dataBase = new mdlDatabase();
            dataBase.Requete("SELECT * FROM ImagesPlans");
            while (dataBase.Read())
            {
                Visor.ImagePlan imagePlan = new Visor.ImagePlan(dataBase.GetInt("IdImage"), dataBase.GetImage("ImagePlan"), dataBase.GetString("Libelle"));
                Liste.Add(imagePlan);
            }
            // si la liste est vide, on prepare les iamges par defaut
            if (Liste.Count == 0) 
            {
                try
                {
                    string[] fichiers = Directory.GetFiles(Parametres.CurrentDirectory + @"\Icons\", "*png");
                    foreach (string fichier in fichiers)
                    {
                        ImagePlan image = GetImage(fichier);
                        if (image != null)
                        {
                            // Single quotes in the file name are doubled so the label stays a
                            // valid SQL literal; the image goes in through the parameter.
                            if (dataBase.AjouteImage("INSERT INTO ImagesPlans (Libelle,ImagePlan) VALUES ('" + image.Libelle.Replace("'", "''") + "',?)", image.Image)) // on insere une image .png
                            {
                                // An image joins the cache only after its insert succeeds, so the
                                // cache and the table hold the same rows.
                                image.Index = dataBase.GetIndex("ImagesPlans", "IdImage");
                                Liste.Add(image);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            dataBase.Close();
        }


        /// <summary>
        /// Lit une image depuis un fichier
        /// </summary>
        /// <param name="filename">the filename path where the image is saved, including the .png file name</param>
        /// <returns>the image</returns>
        public static ImagePlan GetImage(string filename) 
        {
            try
            {
                // The label is the file name with ".png" removed, and the index is 0 until the
                // database assigns one. GDI+ under Mono does not take backslash separators.
                return new ImagePlan(0, Image.FromFile(filename.Replace('\\', Path.DirectorySeparatorChar)), Path.GetFileName(filename).Replace(".png", ""));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ajoute une image à la liste des images
        /// </summary>
        public static void Add(Visor.ImagePlan image)
        {
            Liste.Add(image);
        }

        /// <summary>
        /// supprime une image de la liste
        /// </summary>
        public static void RemoveAt(Visor.ImagePlan image)
        {
            Liste.Remove(image);
        }

        /// <summary>
        /// Accède à une image par son index
        /// </summary>
        /// <param name="index">index de l'image</param>
        /// <returns>l'image sinon une image vide si pas trouvée</returns>
        public static Visor.ImagePlan Get(int index)
        {
            // Indices of 0 or less never match, so an unsaved image is never returned by index.
            if (index > 0)
            {
                foreach (Visor.ImagePlan image in Liste)            
                    if (image.Index == index) 
                        return image;
            }
            // A miss returns a new empty ImagePlan with a null Image and the translated "none"
            // label, never null.
            return new ImagePlan();
        }

        /// <summary>
        /// Accède à une image par son libelle
        /// </summary>
        public static Visor.ImagePlan Get(string libelle)
        {
            // When labels repeat, the first one in the list wins.
            foreach (Visor.ImagePlan image in Liste)            
                if (image.Libelle == libelle)
                    return image;
            return new ImagePlan();
        }

    }

    public class ImagePlan
    {
        public int Index = 0;
        public Image Image;
        public string Libelle;

        /// <summary>
        /// Initialise une imagePlan nulle
        /// </summary>
        public ImagePlan()
        {
            Libelle = Langues.GetTraduction("strAucune");
        }

        /// <summary>
        /// Créé un nouvel ImagePlan
        /// </summary>
        public ImagePlan(int index, Image image, string libelle)
        {
            Index = index;
            Image = image;
            Libelle = libelle;
        }

        /// <summary>
        /// Retourne le libellé du plan
        /// </summary>
        public override string ToString()
        {
            return Libelle;
        }
    }
}
