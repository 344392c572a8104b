/*
 * Extends DataGridView with row selection and colouring helpers, automatic opening of combo-box
 * cells, a focus bounce after mouse release, export of the visible columns (text, CSV, Excel, XML
 * or Access, optionally zipped and mailed) and paged landscape printing through a preview dialog.
 * Exportation and ExportationMail store their settings in fields that ThreadExportation reads,
 * since it may run on a worker thread while a progress dialog sized to RowCount is shown. Each
 * column's Tag is shared state: text export stores the column width there and printing stores its
 * x position, and GetTexte and GetX read these back.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Net.Mail;
using Microsoft.Win32;
using System.Diagnostics;

namespace Visor
{
  /// <summary>
  /// Composant Tabulaire Gestion
  /// </summary>
  public class ucDataGridView : DataGridView
  {
    // Constantes publiques
    public const int MaxEvenementsParPage = 48;
    /// <summary>
    /// Field width CentreTexte uses to right-align the page title.
    /// </summary>
    public const int MaxCaracteresParLigne = 125;
    /// <summary>
    /// Index de la ligne sélectionnée
    /// </summary>
    public int SelectedIndex = -1;
    // Variables privées (I/O)
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Created in InitializeComponent, which also attaches its PrintPage and BeginPrint handlers.
    /// </summary>
    private PrintDocument printDocument1;
    private FrmPrintPreview printPreviewDialog1 = new FrmPrintPreview();
    /// <summary>
    /// Created by SetFocus as the target that focus bounces through.
    /// </summary>
    private Button btnFocus;
    // Variables privées
    private bool Deroulee = false;
    /// <summary>
    /// The export settings are fields because ThreadExportation is started as a thread with no
    /// arguments and reads them. In the mail path this value is replaced by the zip path after
    /// compression.
    /// </summary>
    private string FichierExportation = "";
    private int FormatExportation;
    private bool EnvoiEmail = false;
    private bool Compresser;
    private string Contact = "";
    private bool Supprimer;
    // Variables d'impression
    private int PrintIndex;
    private int PrintIndexMax;
    private int NbPages;
    /// <summary>
    /// One-based number of the page being drawn, shown in the title.
    /// </summary>
    private int IndexPage = 1;

    /// <summary>
    /// Constructeur du composant
    /// </summary>
    public ucDataGridView() : base()
    {
      DoubleBuffered = true;
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Méthodes diverses en mode Edition
    /// <summary>
    /// Se positionne sur la dernière ligne de table (1 ère colonnne)
    /// </summary>
    public void SelectLastRow()
    {
      // Column 1 is the default, in line with SelectRow falling back to column 1 when column 0 is
      // hidden.
      SelectLastRow(1);
    }
    /// <summary>
    /// Se positionne sur la dernière ligne de table avec l'index de cellule spécifié
    /// </summary>
    /// <param name="cellIndex"></param>
    public void SelectLastRow(int cellIndex)
    {
      // An out-of-range cellIndex or a hidden cell throws when set as CurrentCell, and the empty
      // catch ignores it.
      if (RowCount > 0)
      {
        try
        {
          CurrentCell = this.Rows[RowCount - 1].Cells[cellIndex];
          FirstDisplayedCell = CurrentCell;
        }
        catch 
        {
        }
      }
    }

    /// <summary>
    /// Se positionne sur la ligne spécifiée (première colonne visible)
    /// </summary>
    /// <param name="index"></param>
    public void SelectRow(int index)
    {
      try
      {
        // Column 0 is used if visible, otherwise column 1. If neither is visible, nothing is
        // selected, and a bad index is swallowed by the catch.
        if (Columns[0].Visible)
        {
          CurrentCell = Rows[index].Cells[0];
          FirstDisplayedCell = CurrentCell;
        }
        else if (Columns[1].Visible)
        {
          CurrentCell = Rows[index].Cells[1];
          FirstDisplayedCell = CurrentCell;
        }
      }
      catch 
      {
      }
    }

    /// <summary>
    /// Retourne la valeur entière de la cellule spécifiée
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    public int GetInt(int row, int column)
    {
      // The unboxing cast throws if Value is null or not a boxed int.
      return (int)Rows[row].Cells[column].Value;
    }

    /// <summary>
    /// Retourne la valeur en texte de la cellule spécifiée
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    public string GetString(int row, int column)
    {
      // Throws NullReferenceException if the cell's Value is null.
      return Rows[row].Cells[column].Value.ToString();
    }

    public void SelectFirstRow()
    {
      if (RowCount > 0)
      {
        SelectRow(0);
      }
    }

    public void SetRowColor(int rowIndex, Color color)
    {
      foreach (DataGridViewCell cell in Rows[rowIndex].Cells)
      {
        cell.Style.ForeColor = color;
      }
    }

    public Color GetRowColor()
    {
      if (SelectedRows.Count == 0)
      {
        return Color.Black;
      }
      // Reads column 1 of the first selected row. Black is returned when nothing is selected.
      return SelectedRows[0].Cells[1].Style.ForeColor;
    }

    public void SetBackColor(int rowIndex, Color color)
    {
      foreach (DataGridViewCell cell in Rows[rowIndex].Cells)
      {
        cell.Style.BackColor = color;
        // The text is forced to white on every cell, whatever background is given.
        cell.Style.ForeColor = Color.White;
      }
    }

    public void SetSelectionBackColor(int rowIndex, Color color)
    {
      foreach (DataGridViewCell cell in Rows[rowIndex].Cells)
      {
        cell.Style.BackColor = color;
        // Setting SelectionBackColor too keeps the row the same colour when it is selected.
        cell.Style.SelectionBackColor = color;
      }
    }
    #endregion

    public void RemoveLastRow()
    {
      // Throws if the grid has no rows.
      Rows.RemoveAt(RowCount - 1);
    }

    #region Gestion des comboBox
    /// <summary>
    /// Assure le déclenchement du changement de cellule même si l'utilisateur clique sur le même ep après l'avoir parcourue
    /// </summary>
    /// <param name="e"></param>
    protected override void OnCurrentCellChanged(EventArgs e)
    {
      // -1 means no row is selected. Clearing Deroulee lets the next click on a combo cell open
      // its list again.
      SelectedIndex = SelectedRows.Count == 0 ? -1 : SelectedRows[0].Index;
      Deroulee = false;
      base.OnCurrentCellChanged(e);
    }

    protected override void OnCellClick(DataGridViewCellEventArgs e)
    {
      // F4 opens the list of a combo-box cell, so a single click drops it down. The Deroulee check
      // stops a second F4 from closing it on a later click in the same cell.
      if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewComboBoxCell) && !Deroulee)
      {
        SendKeys.Send("{F4}");
        Deroulee = true;
      }
      base.OnCellClick(e);
    }
    #endregion

    #region Gestion du lâché des focus
    public void SetFocus(Form form)
    {
      // The button is placed at the grid's location in the given container. After each mouse
      // release, focus moves to it and its GotFocus handler hands focus straight back, so the grid
      // loses and regains focus. The other two overloads do the same for a GroupBox and a TabPage.
      btnFocus = new Button();
      btnFocus.Location = Location;
      form.Controls.Add(btnFocus);
      btnFocus.GotFocus += new EventHandler(btnFocus_GotFocus);
      MouseUp += new MouseEventHandler(ucDataGridView_MouseUp);
    }

    public void SetFocus(GroupBox grp)
    {
      btnFocus = new Button();
      btnFocus.Location = Location;
      grp.Controls.Add(btnFocus);
      btnFocus.GotFocus += new EventHandler(btnFocus_GotFocus);
      MouseUp += new MouseEventHandler(ucDataGridView_MouseUp);
    }

    public void SetFocus(TabPage tab)
    {
      btnFocus = new Button();
      btnFocus.Location = Location;
      tab.Controls.Add(btnFocus);
      btnFocus.GotFocus += new EventHandler(btnFocus_GotFocus);
      MouseUp += new MouseEventHandler(ucDataGridView_MouseUp);
    }

    void ucDataGridView_MouseUp(object sender, MouseEventArgs e)
    {
      btnFocus.Focus();
    }

    void btnFocus_GotFocus(object sender, EventArgs e)
    {
      Focus();
    }
    #endregion

    #region Méthodes d'exportation
    /// <summary>
    /// Exporte la vue dans le fichier et le format spécifiés
    /// </summary>
    /// <param name="idFormat"></param>
    public void Exportation(int idFormat, string fileName, string libelle, bool thread)
    {
      // With thread true, the export runs on a worker thread while ShowDialog blocks the calling
      // thread on the progress dialog. Otherwise it runs inline with no dialog.
      FichierExportation = fileName;
      FormatExportation = idFormat;
      EnvoiEmail = false;
      if (thread)
      {
        Thread thdExportation = new Thread(ThreadExportation);
        thdExportation.Start();
        FrmProgression progression = new FrmProgression(RowCount, libelle);
        progression.ShowDialog();
      }
      else
      {
        ThreadExportation();
      }
    }

    public void ExportationMail(int idFormat, string libelle, string contact, bool compresser, bool supprimer, bool thread)
    {
      FormatExportation = idFormat;
      EnvoiEmail = true;
      Contact = contact;
      Compresser = compresser;
      Supprimer = supprimer;
      if (thread)
      {
        // With a thread, the file goes to the exports folder, named from libelle, the current time
        // and the format's extension (see GetNomFichier).
        FichierExportation = Parametres.RepExportations + "\\" + GetNomFichier(libelle, idFormat);
        Thread thdExportation = new Thread(ThreadExportation);
        thdExportation.Start();
        FrmProgression progression = new FrmProgression(RowCount, libelle);
        progression.ShowDialog();
      }
      else
      {
        FichierExportation = libelle; // S'il y a pas le thread le nom de fichier est spécifié avant
        ThreadExportation();
      }
    }

    private void ThreadExportation()
    {
      bool ok = false;
      // Format codes: 1 CSV, 2 Access, 3 Excel, 4 XML, and any other value plain text.
      // GetExtension uses the same mapping.
      switch (FormatExportation)
      {
        case 1:
          ok = ExportationCSV(FichierExportation);
          break;
        case 3:
          ok = ExportationExcel(FichierExportation);
          break;
        case 4:
          ok = ExportationXML(FichierExportation);
          break;
        case 2:
          ok = ExportationAccess(FichierExportation);
          break;
        default :
          ok = ExportationTexte(FichierExportation);
          break;
      }
      // The file is mailed only if the export succeeded, and the mail result becomes the overall
      // result.
      if (ok && EnvoiEmail)
      {
        ok = EnvoyerFichier();
      }
      // Runs on whichever thread did the export, so in threaded mode the result message is shown
      // from the worker thread.
      FrmProgression.InvokeFinOperation();
      MessageBox.Show(Langues.GetTraduction(ok ? "strSuccesExportation" : "strEchecExportation"), "", MessageBoxButtons.OK, 
        ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
    }

    private bool EnvoyerFichier()
    {
      // After compression FichierExportation points to the zip, so the attachment and any deletion
      // act on the zip and not on the original file.
      if (Compresser)
      {
        if (!CompresserFichier())
        {
          return false;
        }
      }
      try
      {
        Attachment fichier = new Attachment(FichierExportation);
        try
        {
          // The subject is the file name and the body is empty.
          MailMessage mail = new MailMessage(Preferences.Mails.Expediteur, Contact, Path.GetFileName(FichierExportation), "");
          mail.Attachments.Add(fichier);
          SmtpClient client = new SmtpClient(Preferences.Mails.Smtp);
          client.Port = Preferences.Mails.PortSmtp;
          // Without this flag, the client keeps its default credential settings.
          if (Preferences.Mails.Authentification)
          {
            client.UseDefaultCredentials = false;
            client.Credentials = new NetworkCredential(Preferences.Mails.Login, Preferences.Mails.MotDePasse);
          }
          client.Send(mail);
          fichier.Dispose();
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
        finally
        {
          fichier.Dispose();
        }
      }
      catch (Exception ex)// le fichier est introuvable
      {
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      // The file is deleted only after a successful send, and a failed delete makes the whole
      // operation report failure.
      if (Supprimer)
      {
        return SupprimerFichier();
      }
      return true;
    }

    private bool CompresserFichier()
    {
      try
      {
        // Le fichier de sortie aura l'extension "zip"
        string exploitable = FichierExportation.Replace(GetExtension(FormatExportation), ".zip");
        // The zip path replaces the format's extension with ".zip" wherever it appears in the
        // path, e.g. "Rapport.csv" becomes "Rapport.zip".
        Process cmdZip = new Process();
        cmdZip.StartInfo.FileName = Parametres.CurrentDirectory + "\\7z.exe";
        // Calls 7z's "a" (add to archive) command with both paths quoted, so paths with spaces
        // still work.
        cmdZip.StartInfo.Arguments = "a \"" + exploitable + "\" \"" + FichierExportation + "\"";
        cmdZip.StartInfo.CreateNoWindow = true;
        cmdZip.StartInfo.UseShellExecute = false;
        cmdZip.Start();
        // Waits at most 10 seconds, then deletes the original. Success is judged only by whether
        // the zip now exists.
        cmdZip.WaitForExit(10000);
        File.Delete(FichierExportation);
        FichierExportation = exploitable;
        return File.Exists(FichierExportation);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
    }

    private bool SupprimerFichier()
    {
      try
      {
        File.Delete(FichierExportation);
        return true;
      }
      catch
      {
        return false;
      }
    }

    private string GetFormat(int idFormat, string txtFormat)
    {
      switch (idFormat)
      {
        case 1:
          // Each result is "label|*.ext", the filter form used by file dialogs.
          return txtFormat + "|*.csv";
        case 3:
          return txtFormat + "|*.xls";
        case 4:
          return txtFormat + "|*.xml";
        case 2:
          return txtFormat + "|*.accdb";
        default:
          return txtFormat + "|*.txt";
      }
    }

    private string GetNomFichier(string libelle, int format)
    {
      // Name pattern is libelle, a space, the time as dd_MM_yyyy HH_mm, then the extension.
      return libelle + " " + DateTime.Now.ToString("dd_MM_yyyy HH_mm") + GetExtension(format);
    }

    private string GetExtension(int idFormat)
    {
      switch (idFormat)
      {
        case 1:
          return ".csv";
        case 3:
          return ".xls";
        case 4:
          return ".xml";
        case 2:
          return ".accdb";
        default:
          return ".txt";
      }
    }
    /// <summary>
    /// Génère une base Access dans le fichier spécifié
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private bool ExportationAccess(string fileName)
    {
      try
      {
        // The template database is copied only when the target does not exist. An existing file is
        // reused, and its table is dropped and rebuilt below.
        if (!File.Exists(fileName))
        {
          File.Copy(Parametres.CurrentDirectory + "\\Template.accdb", fileName);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        return false;
      }
      mdlDatabase db = new mdlDatabase(fileName);
      // A database that fails to open ends the export with false, with no message here.
      if (!db.Open)
      {
        return false;
      }
      try
      {
        string cols = "";
        string names = "";
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.Visible)
          {
            if (cols != "")
            {
              cols += ",";
              names += ",";
            }
            // Each visible column becomes a TEXT(255) NOT NULL field. Every "Date" inside a header
            // is replaced, e.g. "Date" becomes "DateEvent" and "DateFin" becomes "DateEventFin".
            cols += " " + column.HeaderText.Replace("Date", "DateEvent") + " TEXT(255) NOT NULL";
            names += column.HeaderText.Replace("Date", "DateEvent");
          }
        }
        // The table name is the file name without ".accdb", spaces as underscores, e.g.
        // "Export 1.accdb" gives table "Export_1".
        string table = Path.GetFileName(fileName).Replace(".accdb", "").Replace(" ", "_");
        // Uses the no-message query so a missing table on first export does not stop the run. Its
        // result is ignored.
        db.RequeteBaseSansMessage("DROP Table " + table);
        if (db.RequeteBase("CREATE TABLE " + table + "(" + cols + ")"))
        {
          // cols is reused as the shared INSERT prefix. names is rebuilt for each row as the
          // values list.
          cols = "INSERT INTO " + table + " (" + names + ") VALUES (";
          foreach (DataGridViewRow row in Rows)
          {
            names = "";
            foreach (DataGridViewCell cell in row.Cells)
            {
              if (cell.Visible)
              {
                if (names != "")
                {
                  names += ",";
                }
                // Every value is quoted as text, with apostrophes doubled. A null value becomes an
                // empty string through Convert.ToString.
                names += "'" + Convert.ToString(cell.Value).Replace("'", "''") + "'";
              }
            }
            names += ")";
            // The first failed insert ends the export with false, and rows already inserted stay
            // in the table.
            if (!db.RequeteBaseSansMessage(cols + names))
            {
              return false;
            }
            FrmProgression.InvokeIncProgression();
          }
          return true;
        }
        return false;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
      finally
      {
        // Runs on every path after a successful open, including the early return false.
        db.Close();
      }
    }

    private bool ExportationXML(string fileName)
    {
      // Ouverture du fichier
      try
      {
        XmlWriter xmlWriter = XmlWriter.Create(fileName);
        // The root element is named after the file name with spaces turned into underscores,
        // keeping the extension, e.g. "Export 1.xml" gives "Export_1.xml".
        xmlWriter.WriteStartElement(Path.GetFileName(fileName).Replace(" ", "_"));
        foreach (DataGridViewRow row in Rows)
        {
          // The row element name is "Ligne" plus its one-based index (an XML name cannot start with a digit).
          xmlWriter.WriteStartElement("Ligne" + (row.Index + 1));
          foreach (DataGridViewCell cell in row.Cells)
          {
            if (cell.Visible)
            {
              // Each value becomes an element named by its column header text.
              xmlWriter.WriteElementString(Columns[cell.ColumnIndex].HeaderText, Convert.ToString(cell.Value));
            }
          }
          xmlWriter.WriteEndElement();
          FrmProgression.InvokeIncProgression();
        }
        xmlWriter.WriteEndElement();
        xmlWriter.Flush();
        xmlWriter.Close();
        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
    }

    private bool ExportationExcel(string fileName)
    {
      Microsoft.Office.Interop.Excel.Application excel 
        = new Microsoft.Office.Interop.Excel.Application();
      object missValue = System.Reflection.Missing.Value;

      // gestion Exception si pas Excel
      if (excel == null)
      {
        MessageBox.Show(Langues.GetTraduction("strErreurExcel"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      try
      {
        excel.Workbooks.Add(missValue);
        Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
        // Excel cells are one-based. Headers fill row 1 and data starts on row 2, with only
        // visible columns counted so there are no gaps.
        int i = 1;
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.Visible)
          {
            worksheet.Cells[1, i] = column.HeaderText;
            i++;
          }
        }
        int j = 2;
        foreach (DataGridViewRow row in Rows)
        {
          i = 1;
          foreach (DataGridViewCell cell in row.Cells)
          {
            if (cell.Visible)
            {
              worksheet.Cells[j, i] = Convert.ToString(cell.Value);
              i++;
            }
          }
          FrmProgression.InvokeIncProgression();
          j++;
        }
        excel.Columns.AutoFit();
        // xlExcel8 is the legacy binary workbook format, which matches the ".xls" extension chosen
        // for format 3.
        worksheet.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8,
          missValue, missValue, missValue, missValue, missValue, missValue, missValue, missValue);
        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
      finally
      {
        // Quits Excel whether saving succeeded or not.
        excel.Quit();
      }
    }

    /// <summary>
    /// Must run before any GetRow call, because it stores each visible column's width in Tag and
    /// GetTexte reads it back.
    /// </summary>
    private string GetHeaders()
    {
      string txt = "";
      foreach (DataGridViewColumn column in Columns)
      {
        if (column.Visible)
        {
          column.Tag = GetTailleColonne(column.Index);
          // Headers are padded, not separated, so each column starts at a fixed position.
          txt += GetTexte(column.HeaderText, column.Index);
        }
      }
      return txt;
    }

    private string GetRow(int rowIndex)
    {
      string txt = "";
      foreach (DataGridViewCell cell in Rows[rowIndex].Cells)
      {
        if (cell.Visible)
        {
          txt += GetTexte(Convert.ToString(cell.Value), cell.ColumnIndex);
        }
      }
      return txt;
    }

    private bool ExportationTexte(string fileName)
    {
      try
      {
        // Headers are written first, which also sets the widths that GetRow needs.
        StreamWriter sw = new StreamWriter(fileName);
        sw.WriteLine(GetHeaders());
        foreach (DataGridViewRow row in Rows)
        {
          sw.WriteLine(GetRow(row.Index));
          FrmProgression.InvokeIncProgression();
        }
        sw.Close();
        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
    }

    private string GetTexte(string texte, int columnIndex)
    {
      // The cast needs an int in Tag, put there by GetHeaders or by printing (an x position). A
      // Tag that was never set makes the cast throw.
      int taille = (int)Columns[columnIndex].Tag;
      // Pads with spaces up to the width and never cuts longer text, e.g. width 6 turns "abc" into
      // "abc   ".
      while (texte.Length < taille)
      {
        texte += " ";
      }
      return texte;
    }

    private int GetTailleColonne(int colonneIndex)
    {
      // The width is the longest of the header and every value, plus one space for separation. For
      // example, header "Nom" (3) with a longest value of 5 gives 6.
      int res = Columns[colonneIndex].HeaderText.Length;
      foreach (DataGridViewRow row in Rows)
      {
        if (Convert.ToString(row.Cells[colonneIndex].Value).Length > res)
        {
          res = Convert.ToString(row.Cells[colonneIndex].Value).Length;
        }
      }
      return res + 1;
    }

    /// <summary>
    /// Separates fields with semicolons and writes values as they are, with no quoting or escaping.
    /// </summary>
    private bool ExportationCSV(string fileName)
    {
      try
      {
        StreamWriter sw = new StreamWriter(fileName);
        string txt = "";
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.Visible)
          {
            if (txt != "")
            {
              // The separator goes only between fields, so a line has no leading or trailing
              // semicolon.
              txt += ";";
            }
            txt += column.HeaderText;
          }
        }
        sw.WriteLine(txt);
        foreach (DataGridViewRow row in Rows)
        {
          txt = "";
          foreach (DataGridViewCell cell in row.Cells)
          {
            if (cell.Visible)
            {
              if (txt != "")
              {
                txt += ";";
              }
              txt += Convert.ToString(cell.Value);
            }
          }
          sw.WriteLine(txt);
          FrmProgression.InvokeIncProgression();
        }
        sw.Close();
        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }
    }
    #endregion

    #region Method d'impression
    /// <summary>
    /// Ouvre une boîte de dialogue pour lancer l'impression
    /// </summary>
    public void Impression(string libelle)
    {
      PrintIndex = 0;
      IndexPage = 1;
      // One page per 48 rows, plus one, e.g. 100 rows gives 100 / 48 = 2, plus 1, which is 3
      // pages.
      NbPages = RowCount / MaxEvenementsParPage + 1;
      printDocument1.DocumentName = libelle;
      this.printPreviewDialog1.Document = this.printDocument1;
      this.printPreviewDialog1.Document.PrinterSettings.MinimumPage = 1;
      this.printPreviewDialog1.Document.PrinterSettings.MaximumPage = NbPages;
      this.printPreviewDialog1.Document.PrinterSettings.FromPage = 1;
      this.printPreviewDialog1.Document.PrinterSettings.ToPage = NbPages;
      this.printPreviewDialog1.Document.DefaultPageSettings.Landscape = true;
      // The preview renders through printDocument1, so BeginPrint runs first and then PrintPage
      // once per page.
      this.printPreviewDialog1.ShowDialog();
    }

    private string CentreTexte(string str)
    {
      // "{0,125}" right-aligns the title in a 125-character field by padding it on the left.
      return string.Format("{0," + MaxCaracteresParLigne + "}", str);
    }

    private int GetX(int columnIndex)
    {
      // Returns the x position stored in Tag when page 1 was drawn.
      return (int)Columns[columnIndex].Tag;
    }

    private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
    {
      e.Graphics.DrawString(CentreTexte(printDocument1.DocumentName + 
        " - Page " + IndexPage + " / " + NbPages), 
        new Font("Arial", 11, FontStyle.Bold), System.Drawing.Brushes.Black, 0, 20);
      // Only page 1 draws headers and sets each column's x position in Tag. Later pages reuse
      // those positions and start their rows at 40 instead of 55.
      if (IndexPage == 1)
      {
        int x = 0;
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.Visible)
          {
            column.Tag = x;
            e.Graphics.DrawString(column.HeaderText, new Font("Arial", 10, FontStyle.Regular), 
              System.Drawing.Brushes.Black, x, 40);
            // The next column starts 7 units further on for each character of the previous
            // column's width from GetTailleColonne.
            x += GetTailleColonne(column.Index) * 7;
          }
        }
      }
      // At most 48 rows per page, 15 units apart. The loop stops early at PrintIndexMax.
      for (int y = 0; y < MaxEvenementsParPage; y++)
      {
        if (PrintIndex == PrintIndexMax)
        {
          break;
        }
        foreach (DataGridViewCell cell in Rows[PrintIndex].Cells)
        {
          if (cell.Visible)
          {
            e.Graphics.DrawString(Convert.ToString(cell.Value), new Font("Arial", 10, FontStyle.Regular),
              System.Drawing.Brushes.Black, GetX(cell.ColumnIndex), (IndexPage == 1 ? 55 : 40) + y * 15);
          }
        }
        PrintIndex++;
      }
      // Another page is requested only while rows remain before PrintIndexMax.
      if (PrintIndex != PrintIndexMax)
      {
        e.HasMorePages = true;
        IndexPage++;
      }
      else
      {
        e.HasMorePages = false;
      }
    }

    private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
    {
      // The preview has already run through the pages, so printing from it starts again at the
      // first page.
      this.IndexPage = 1;
      // Converts the page range into a row range. For example, FromPage 2 and ToPage 3 give rows
      // 48 up to 144, and with 100 rows the end is capped to 100.
      this.PrintIndex = MaxEvenementsParPage * (this.printPreviewDialog1.Document.PrinterSettings.FromPage - 1);
      this.PrintIndexMax = MaxEvenementsParPage * this.printPreviewDialog1.Document.PrinterSettings.ToPage;
      if (this.PrintIndexMax > RowCount)
      {
        this.PrintIndexMax = RowCount;
      }
      // NbPages now counts only the pages in the chosen range, for the "Page x / y" title.
      this.NbPages = this.printPreviewDialog1.Document.PrinterSettings.ToPage -
        this.printPreviewDialog1.Document.PrinterSettings.FromPage + 1;
    }
    #endregion

    /// <summary>
    /// Creates printDocument1 and attaches its handlers, so it has to run in the constructor before
    /// Impression is used.
    /// </summary>
    private void InitializeComponent()
    {
      this.printDocument1 = new System.Drawing.Printing.PrintDocument();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // printDocument1
      // 
      this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
      this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }    
  }
}
