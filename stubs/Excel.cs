// Stand-in for Excel's interop library (Microsoft.Office.Interop.Excel), which drives the Excel
// program and can't be had here. It declares only the members ucDataGridView.ExportationExcel
// calls: the cells are kept in memory and SaveAs writes them to the file as tab-separated text,
// one line per row, which Excel opens as a sheet.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Formats d'enregistrement
    /// </summary>
    public enum XlFileFormat
    {
        xlExcel8 = 56
    }

    /// <summary>
    /// Application : un classeur d'une feuille
    /// </summary>
    public class Application
    {
        public Workbooks Workbooks;
        public object ActiveSheet;
        public Range Columns = new Range();

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private Application Excel;

        internal Workbooks(Application excel)
        {
            Excel = excel;
        }

        /// <summary>
        /// Nouveau classeur : sa feuille vide devient la feuille active
        /// </summary>
        public void Add(object modele)
        {
            Excel.ActiveSheet = new Worksheet();
        }
    }

    /// <summary>
    /// Cellules, numérotées à partir de 1
    /// </summary>
    public class Range
    {
        internal List<List<string>> Lignes = new List<List<string>>();

        public object this[int ligne, int colonne]
        {
            set
            {
                while (Lignes.Count < ligne) Lignes.Add(new List<string>());
                List<string> cellules = Lignes[ligne - 1];
                while (cellules.Count < colonne) cellules.Add("");
                cellules[colonne - 1] = value == null ? "" : value.ToString();
            }
        }

        /// <summary>
        /// Sans effet : le texte n'a pas de largeur de colonne
        /// </summary>
        public void AutoFit()
        {
        }
    }

    public class Worksheet
    {
        public Range Cells = new Range();

        /// <summary>
        /// Écrit les cellules en texte séparé par des tabulations ; les tabulations et retours à
        /// la ligne dans une cellule deviennent des espaces
        /// </summary>
        public void SaveAs(string fileName, XlFileFormat format, object a1, object a2, object a3, object a4, object a5, object a6, object a7, object a8)
        {
            List<string> lignes = new List<string>();
            foreach (List<string> cellules in Cells.Lignes)
            {
                List<string> textes = new List<string>();
                foreach (string cellule in cellules)
                    textes.Add(cellule.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
                lignes.Add(string.Join("\t", textes));
            }
            File.WriteAllLines(fileName, lignes, Encoding.UTF8);
        }
    }
}
