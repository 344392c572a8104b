/*
 * Edits one time range of up to ten time slots per grid row, covering seven weekdays, a holiday
 * row and an optional second special-day list, and stores it as one row of the Plages table. Slots
 * are edited either through ucPlages1 on the first tab or through the lstCreneaux grid on the
 * second. Switching tabs converts the previous editor's nine slot strings into the other editor.
 * Each grid cell shows text in columns 0–9, with an eight-character "mmHHmmHH" code in the
 * matching column 10–19; every read, check and save uses the code column. OK saves whichever tab
 * is active, then calls srvCommunication.MajCentrales.
 */
namespace Visor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Visor.UserControls;

    public partial class FrmPlage : ucForm
    {
        private Button btnOK;
        private Button btnAnnuler;
        private IContainer components;
        private ComboBox cboAffichage;
        /// <summary>
        /// Number of slot columns per row, and also the offset from a display column to its hidden
        /// code column, so cell (r, 3) has its code in cell (r, 13).
        /// </summary>
        private const int MAX_CRENEAUX = 10;
        /// <summary>
        /// Index 0 means the range is not yet in the database, and btnOK_Click then inserts instead
        /// of updating; Libelle mirrors txtLibelle after a load or save.
        /// </summary>
        public PlageHoraire PlageHoraire;
        private GroupBox groupBox2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ucPlages ucPlages1;
        private GroupBox groupBox1;
        private Button btnEffacer;
        private Button btnAppliquer;
        private DateTimePicker heureFin;
        private Label label2;
        private DateTimePicker heureDebut;
        private Label label1;
        /// <summary>
        /// Nine rows: 0–6 Monday to Sunday, 7 holidays, 8 the second special-day list; MultiSelect
        /// is off, so SelectedCells[0] is the single current cell.
        /// </summary>
        private DataGridView lstCreneaux;
        private DataGridViewTextBoxColumn txtCreneau1, txtCreneau2, txtCreneau3, txtCreneau4, txtCreneau5, txtCreneau6, txtCreneau7, txtCreneau8, txtCreneau9, txtCreneau10;
        private DataGridViewTextBoxColumn Creneau1, Creneau2, Creneau3, Creneau4, Creneau5, Creneau6, Creneau7, Creneau8, Creneau9, Creneau10;
        private GroupBox groupBox4;
        private ucTextBox txtLibelle;

        public FrmPlage(int idPlage)
        {
            // CreationTableau must run before ChargementPlage, because loading sets
            // cboAffichage.SelectedIndex, whose handler indexes rows 0–7, and Restaure writes into
            // all nine rows.
            this.InitializeComponent();
            this.CreationTableau();
            this.ChargementPlage(idPlage);
            this.Text = this.txtLibelle.Text;
            // Without full control on the range screen the form can still be opened and edited,
            // but it cannot be saved.
            this.btnOK.Visible = Droits.IsTotalControl("FrmPlagesHoraires");
        }

        private void ChargementPlage(int idPlage)
        {
            mdlDatabase database = new mdlDatabase();

            // The special-day lists are shared through a static field, and they are filled before
            // ucPlages1.InitJoursSpeciaux reads them.
            ListesJoursSpeciaux.Liste = database.GetListesJoursSpeciaux();

            this.ucPlages1.InitJoursSpeciaux();

            this.PlageHoraire = new PlageHoraire(idPlage);

            if (idPlage == 0)
            {
                // A new range gets a default label built from the translated word and the next
                // "Plages" index, which btnOK_Click increments only after a successful insert.
                this.PlageHoraire.Libelle = Langues.GetTraduction("strPlage") + " " + Parametres.GetIndex("Plages");
                // Changing the index from its initial -1 raises SelectedIndexChanged, which runs
                // MiseAJourTableau.
                this.cboAffichage.SelectedIndex = (int)FrmPlage.TypePlage.Détaillée;
            }
            else
            {
                database.Requete("SELECT * FROM Plages WHERE IdPlage = " + idPlage);

                if (database.Read())
                {
                    this.PlageHoraire.Libelle = database.GetString("Libelle");
                    // The nine strings follow the grid's row order, so array position i is grid
                    // row i.
                    this.ChargementCreneaux(new string[]
                    {
                        database.GetString("Lundi"),
                        database.GetString("Mardi"),
                        database.GetString("Mercredi"),
                        database.GetString("Jeudi"),
                        database.GetString("Vendredi"),
                        database.GetString("Samedi"),
                        database.GetString("Dimanche"),
                        database.GetString("ListeJours1"),
                        database.GetString("ListeJours2")
                    });
                    // Both editors are already filled at this point, so setting the type next
                    // relabels the grid rows over loaded data.
                    this.ucPlages1.SetIndexListeJour(database.GetInt("IdListeJours2"));
                    this.cboAffichage.SelectedIndex = database.GetInt("Type");
                }
            }

            database.Close();

            this.txtLibelle.Text = this.PlageHoraire.Libelle;
        }

        private void CreationTableau()
        {
            // Adds exactly nine rows, since AllowUserToAddRows is false and no blank row is
            // appended.
            this.lstCreneaux.Rows.Add(9);
        }

        public void MiseAJourTableau()
        {
            // Rows 0–6 always hold data; the type only decides which rows are shown and how they
            // are labelled. Hidden rows keep their cells, but the save reads only row 0 (or rows 0
            // and 5) for the grouped types.
            switch ((FrmPlage.TypePlage)this.cboAffichage.SelectedIndex)
            {
                case FrmPlage.TypePlage.Détaillée:
                    this.lstCreneaux.Rows[0].HeaderCell.Value = Langues.GetTraduction("strLundi");
                    this.lstCreneaux.Rows[1].HeaderCell.Value = Langues.GetTraduction("strMardi");
                    this.lstCreneaux.Rows[2].HeaderCell.Value = Langues.GetTraduction("strMercredi");
                    this.lstCreneaux.Rows[3].HeaderCell.Value = Langues.GetTraduction("strJeudi");
                    this.lstCreneaux.Rows[4].HeaderCell.Value = Langues.GetTraduction("strVendredi");
                    this.lstCreneaux.Rows[5].HeaderCell.Value = Langues.GetTraduction("strSamedi");
                    this.lstCreneaux.Rows[6].HeaderCell.Value = Langues.GetTraduction("strDimanche");
                    this.lstCreneaux.Rows[1].Visible = true;
                    this.lstCreneaux.Rows[2].Visible = true;
                    this.lstCreneaux.Rows[3].Visible = true;
                    this.lstCreneaux.Rows[4].Visible = true;
                    this.lstCreneaux.Rows[5].Visible = true;
                    this.lstCreneaux.Rows[6].Visible = true;
                    break;
                case FrmPlage.TypePlage.SemaineWE:
                    // In week/weekend mode row 0 stands for Monday–Friday and row 5 for
                    // Saturday–Sunday, matching the column mapping in btnOK_Click.
                    this.lstCreneaux.Rows[0].HeaderCell.Value = Langues.GetTraduction("strLundiAVendredi");
                    this.lstCreneaux.Rows[5].HeaderCell.Value = Langues.GetTraduction("strSamediADimanche");
                    this.lstCreneaux.Rows[1].Visible = false;
                    this.lstCreneaux.Rows[2].Visible = false;
                    this.lstCreneaux.Rows[3].Visible = false;
                    this.lstCreneaux.Rows[4].Visible = false;
                    this.lstCreneaux.Rows[5].Visible = true;
                    this.lstCreneaux.Rows[6].Visible = false;
                    break;
                case FrmPlage.TypePlage.Semaine:
                    this.lstCreneaux.Rows[0].HeaderCell.Value = Langues.GetTraduction("strLundiADimanche");
                    this.lstCreneaux.Rows[1].Visible = false;
                    this.lstCreneaux.Rows[2].Visible = false;
                    this.lstCreneaux.Rows[3].Visible = false;
                    this.lstCreneaux.Rows[4].Visible = false;
                    this.lstCreneaux.Rows[5].Visible = false;
                    this.lstCreneaux.Rows[6].Visible = false;
                    break;
            }

            this.lstCreneaux.Rows[7].HeaderCell.Value = Langues.GetTraduction("strJoursFeries");
            // Resynchronises the pickers with cell (0, 0) so they never show the slot of a row
            // that just became hidden.
            this.ucPlages1.UpdateLibelles(this.cboAffichage.SelectedIndex);
            this.lstCreneaux.Rows[0].Cells[0].Selected = true;
            this.MajCreneau(0, 0);
        }

        private void lstCreneaux_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.heureDebut.Focus();
        }

        private void cboAffichage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MiseAJourTableau();
        }

        private void lstCreneaux_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.lstCreneaux.SelectedCells.Count > 0)
            {
                // Selecting column 5 scrolls the grid so that cell becomes the first displayed
                // one, bringing the later columns into view.
                if (this.lstCreneaux.SelectedCells[0].ColumnIndex == 5)
                {
                    this.lstCreneaux.FirstDisplayedCell = this.lstCreneaux.SelectedCells[0];
                }

                this.MajCreneau(this.lstCreneaux.SelectedCells[0].RowIndex, this.lstCreneaux.SelectedCells[0].ColumnIndex);
            }
        }

        /// <summary>
        /// For an empty cell both pickers fall back to 00:00 on day 1.
        /// </summary>
        private void MajCreneau(int rowIndex, int columnIndex)
        {
            string creneau = this.GetCreneau(rowIndex, columnIndex);

            this.heureDebut.Value = this.GetHeureDebut(creneau);
            this.heureFin.Value = this.GetHeureFin(creneau);
        }

        /// <summary>
        /// The code stores minutes before hours, so "3008…" gives 08:30; the fixed date 2000-01-01
        /// lets start and end times compare as plain DateTime values.
        /// </summary>
        private System.DateTime GetHeureDebut(string creneau)
        {
            if (creneau == "")
            {
                return this.Minuit(1);
            }

            return new System.DateTime(2000, 1, 1, Convert.ToInt32(creneau.Substring(2, 2)), Convert.ToInt32(creneau.Substring(0, 2)), 0);
        }

        private System.DateTime GetHeureFin(string creneau)
        {
            if (creneau == "")
            {
                return this.Minuit(1);
            }

            // The end code "0024" stands for midnight at the end of the day and maps to day 2, so
            // it sorts after every time on day 1.
            if (creneau.Substring(4) == "0024")
            {
                return this.Minuit(2);
            }

            return new System.DateTime(2000, 1, 1, Convert.ToInt32(creneau.Substring(6, 2)), Convert.ToInt32(creneau.Substring(4, 2)), 0);
        }

        /// <summary>
        /// Day 1 is the start of the day and day 2 its closing midnight; only these two dates
        /// appear in the pickers' values.
        /// </summary>
        private System.DateTime Minuit(int jour)
        {
            return new System.DateTime(2000, 1, jour, 0, 0, 0);
        }

        /// <summary>
        /// Reads the hidden code column, so both null (never written) and "" (cleared) come back as
        /// "" meaning no slot.
        /// </summary>
        private string GetCreneau(int rowIndex, int columnIndex)
        {
            if (this.lstCreneaux.Rows[rowIndex].Cells[columnIndex + FrmPlage.MAX_CRENEAUX].Value != null)
            {
                return this.lstCreneaux.Rows[rowIndex].Cells[columnIndex + FrmPlage.MAX_CRENEAUX].Value.ToString();
            }

            return "";
        }

        /// <summary>
        /// Builds the display text from a code; for example "30080024" gives strDe 08:30 strA
        /// 00:00, with the "24" hour shown as "00".
        /// </summary>
        private string GetCreneau(string creneau)
        {
            return Langues.GetTraduction("strDe") + " "
                + creneau.Substring(2, 2) + ":"
                + creneau.Substring(0, 2) + " "
                + Langues.GetTraduction("strA") + " "
                + (creneau.Substring(6, 2) == "24" ? "00" : creneau.Substring(6, 2)) + ":"
                + creneau.Substring(4, 2);
        }

        private void btnAppliquer_Click(object sender, EventArgs e)
        {
            try
            {
                // An end time of 00:00 is moved to day 2 so it means end of day. For example,
                // 22:00 to 00:00 stays in order, and 00:00 to 00:00 becomes a full day.
                this.heureFin.Value = new System.DateTime(2000, 1, this.heureFin.Value.ToString("HHmm") == "0000" ? 2 : 1, this.heureFin.Value.Hour, this.heureFin.Value.Minute, 0);

                // When the start is later than the end, the two are swapped, so 14:00 to 09:00 is
                // stored as 09:00 to 14:00.
                if (this.heureDebut.Value > this.heureFin.Value)
                {
                    System.DateTime time = this.heureDebut.Value;
                    this.heureDebut.Value = this.heureFin.Value;
                    this.heureFin.Value = time;
                }


                // The overlap check must see the normalised times; on a conflict nothing is
                // written and the selected cell keeps its old value.
                if (this.CreneauDejaSaisi())
                {
                    return;
                }

                string creneau = Langues.GetTraduction("strDe")
                    + " " + this.heureDebut.Value.ToString("HH:mm")
                    + " " + Langues.GetTraduction("strA") + " "
                    + this.heureFin.Value.ToString("HH:mm");
                this.lstCreneaux.SelectedCells[0].Value = creneau;

                // Codes day-2 midnight as "0024"; for example, 08:30 to 00:00 gives "30080024".
                creneau = this.heureDebut.Value.ToString("mmHH") + (this.heureFin.Value.ToString("mmHH") == "0000" ? "0024" : this.heureFin.Value.ToString("mmHH"));
                this.lstCreneaux.Rows[this.lstCreneaux.SelectedCells[0].RowIndex].Cells[this.lstCreneaux.SelectedCells[0].ColumnIndex + FrmPlage.MAX_CRENEAUX].Value = creneau;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Slots overlap when start &lt; other end and end &gt; other start, so adjacent slots such
        /// as 08:00–10:00 and 10:00–12:00 are accepted. The selected column is skipped, so applying
        /// a new value to a filled cell replaces it.
        /// </summary>
        private bool CreneauDejaSaisi()
        {
            int rowIndex = this.lstCreneaux.SelectedCells[0].RowIndex;

            for (int i = 0; i < FrmPlage.MAX_CRENEAUX; i++)
            {
                if (i != this.lstCreneaux.SelectedCells[0].ColumnIndex)
                {
                    string creneau = this.GetCreneau(rowIndex, i);

                    if (creneau != "" && this.heureDebut.Value < this.GetHeureFin(creneau) && this.heureFin.Value > this.GetHeureDebut(creneau))
                    {
                        MessageBox.Show(Langues.GetTraduction("strErreurSaisie"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        return true;
                    }
                }
            }

            return false;
        }

        private void EffaceCreneauActuel()
        {
            if (this.lstCreneaux.SelectedCells.Count > 0)
            {
                this.EffaceCreneau(this.lstCreneaux.SelectedCells[0].RowIndex, this.lstCreneaux.SelectedCells[0].ColumnIndex);
            }
        }

        /// <summary>
        /// Clears all ten slots of the row selected through its header; both the display and the
        /// code cell are blanked.
        /// </summary>
        private void EffaceJour()
        {
            for (int i = 0; i < FrmPlage.MAX_CRENEAUX; i++)
            {
                this.EffaceCreneau(this.lstCreneaux.SelectedRows[0].Index, i);
            }
        }

        private void EffaceCreneau(int rowIndex, int columnIndex)
        {
            this.lstCreneaux.Rows[rowIndex].Cells[columnIndex].Value = "";
            this.lstCreneaux.Rows[rowIndex].Cells[columnIndex + FrmPlage.MAX_CRENEAUX].Value = "";
        }

        private void lstCreneaux_KeyDown(object sender, KeyEventArgs e)
        {
            // A full row selection (row header) clears the whole day; otherwise only the current
            // cell is cleared.
            if (e.KeyData == Keys.Delete)
            {
                if (this.lstCreneaux.SelectedRows.Count > 0)
                {
                    this.EffaceJour();
                }
                else
                {
                    this.EffaceCreneauActuel();
                }
            }

            // KeyData 96–105 are NumPad0–NumPad9 with no modifier; the digit becomes the start
            // hour, the minutes are kept, and focus moves to the start picker.
            if ((int)(e.KeyData) >= 96 && (int)(e.KeyData) <= 105)
            {
                this.heureDebut.Value = new System.DateTime(2000, 1, 1, (int)(e.KeyData) - 96, this.heureDebut.Value.Minute, 0);
                this.heureDebut.Focus();
            }
        }

        private void btnEffacer_Click(object sender, EventArgs e)
        {
            if (this.lstCreneaux.SelectedRows.Count > 0)
            {
                this.EffaceJour();
            }
            else
            {
                this.EffaceCreneauActuel();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase database = new mdlDatabase();

            try
            {
                // Quotes are doubled so the label can sit inside the SQL string literals below.
                string libelle = this.txtLibelle.Text.Replace("'", "''");

                // A label already used by another range is rejected; excluding this range's own
                // IdPlage allows saving it under an unchanged label.
                database.Requete("SELECT IdPlage FROM Plages WHERE Libelle = '" + libelle + "' AND IdPlage <> " + this.PlageHoraire.Index);

                if (database.Read())
                {
                    MessageBox.Show(Langues.GetTraduction("strErreurSaisie"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    this.txtLibelle.SelectAll();
                    this.txtLibelle.Focus();

                    return;
                }

                this.PlageHoraire.Libelle = this.txtLibelle.Text;

                // Saves from whichever editor is visible: tab 0 reads ucPlages1 and tab 1 reads
                // the grid.
                string[] creneaux = this.Sauvegarde(this.tabControl1.SelectedIndex);
                int indexListeJours2 = this.ucPlages1.GetIndexListeJours();

                bool bRequete = false;
                if (this.PlageHoraire.Index == 0)
                {
                    this.PlageHoraire.Index = database.GetIndexPlage();

                    // Grouped types spread one row across several days. In week mode Monday–Sunday
                    // all get creneaux[0]. In week/weekend mode Monday–Friday get creneaux[0] and
                    // Saturday and Sunday get creneaux[5]. The first list is always id 1, and the
                    // second list's slots are stored only when a list is chosen (index > 0).
                    bRequete = database.RequeteBase("INSERT INTO Plages (IdPlage,Libelle,Type,Lundi,Mardi,Mercredi,Jeudi,Vendredi,Samedi,Dimanche,IdListeJours1,ListeJours1,IdListeJours2,ListeJours2) VALUES ("
                        + this.PlageHoraire.Index + ",'" + libelle + "'," + (int)(FrmPlage.TypePlage)this.cboAffichage.SelectedIndex + ",'" + creneaux[0]
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[1] : creneaux[0])
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[2] : creneaux[0])
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[3] : creneaux[0])
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[4] : creneaux[0])
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Semaine) ? creneaux[0] : creneaux[5])
                        + "','" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[6] : this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.SemaineWE) ? creneaux[5] : creneaux[0])
                        + "', 1,'" + creneaux[7] + "'," + (indexListeJours2) + ",'" + (indexListeJours2 > 0 ? creneaux[8] : "") + "')");

                    // On a failed query the dialog stays open, the index goes back to 0 and controllers
                    // are not notified.
                    if (!bRequete)
                    {
                        this.PlageHoraire.Index = 0;
                        return;
                    }

                    // Runs only after a successful insert, so the next new range gets a different
                    // default label and index.
                    Parametres.IncIndex("Plages");
                }
                else
                {
                    bRequete = database.RequeteBase("UPDATE Plages SET Libelle = '" + libelle + "',Type = " + (int)(FrmPlage.TypePlage)this.cboAffichage.SelectedIndex +
                        ",Lundi = '" + creneaux[0]
                        + "',Mardi = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[1] : creneaux[0])
                        + "',Mercredi = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[2] : creneaux[0])
                        + "',Jeudi = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[3] : creneaux[0])
                        + "',Vendredi = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[4] : creneaux[0])
                        + "',Samedi = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Semaine) ? creneaux[0] : creneaux[5])
                        + "',Dimanche = '" + (this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.Détaillée) ? creneaux[6] : this.cboAffichage.SelectedIndex == (int)(FrmPlage.TypePlage.SemaineWE) ? creneaux[5] : creneaux[0])
                        + "',IdListeJours1 = 1,ListeJours1 = '" + creneaux[7] + "',IdListeJours2 = " + (indexListeJours2) + ",ListeJours2 = '" + (indexListeJours2 > 0 ? creneaux[8] : "")
                        + "' WHERE IdPlage = " + this.PlageHoraire.Index);

                    if (!bRequete)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());

                // After an exception the dialog closes with Cancel and controllers are not
                // notified.
                this.DialogResult = DialogResult.Cancel;

                return;
            }
            finally
            {
                database.Close();
            }

            // Reached only after a successful insert or update; OK then closes the modal dialog.
            srvCommunication.MajCentrales();

            this.DialogResult = DialogResult.OK;
        }

        private void ChargementCreneaux(string[] creneaux)
        {
            // Both editors receive the same nine strings, so whichever tab is shown first already
            // holds the loaded data.
            this.ucPlages1.Restaure(creneaux);
            this.Restaure(creneaux);
        }

        /// <summary>
        /// Each string concatenates eight-character codes; the loop splits them into consecutive
        /// columns, for example "0006000730080010" fills column 0 with 06:00–07:00 and column 1
        /// with 08:30–10:00. Leftover columns are blanked. An exception ends the fill, is written
        /// only to the console, and rows after it keep their previous contents.
        /// </summary>
        private void Restaure(string[] creneaux)
        {
            try
            {
                for (int i = 0; i < 9; i++)
                {
                    int j = 0;
                    string creneau = creneaux[i];

                    while (creneau != "")
                    {
                        string cryptedCreneau = creneau.Substring(0, 8);
                        this.lstCreneaux.Rows[i].Cells[j].Value = GetCreneau(cryptedCreneau);
                        this.lstCreneaux.Rows[i].Cells[j + FrmPlage.MAX_CRENEAUX].Value = cryptedCreneau;
                        creneau = creneau.Substring(8);
                        j++;
                    }

                    while (j < FrmPlage.MAX_CRENEAUX)
                    {
                        this.lstCreneaux.Rows[i].Cells[j].Value = "";
                        this.lstCreneaux.Rows[i].Cells[j + FrmPlage.MAX_CRENEAUX].Value = "";
                        j++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            this.lstCreneaux.Rows[0].Cells[0].Selected = true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // XOR with 1 gives the tab just left (0 to 1 or 1 to 0), so slots are read from the
            // previous editor before the new one is refilled.
            string[] creneaux = this.Sauvegarde(this.tabControl1.SelectedIndex ^ 1);

            if (this.tabControl1.SelectedIndex == 1)
            {
                this.Restaure(creneaux);

                if (this.lstCreneaux.SelectedCells.Count > 0)
                {
                    this.MajCreneau(this.lstCreneaux.SelectedCells[0].RowIndex, this.lstCreneaux.SelectedCells[0].ColumnIndex);
                }

                int indexListeJours = this.ucPlages1.GetIndexListeJours();
                // Row 8, the second special-day list, is shown only when ucPlages1 has a list
                // selected, and it is labelled with that list's name.
                this.lstCreneaux.Rows[FrmPlage.MAX_CRENEAUX - 2].Visible = indexListeJours > 0;

                if (indexListeJours > 0)
                {
                    this.lstCreneaux.Rows[FrmPlage.MAX_CRENEAUX - 2].HeaderCell.Value = this.ucPlages1.GetLibelleListeJours();
                }
            }
            else
            {
                this.ucPlages1.Restaure(creneaux);
            }
        }

        /// <summary>
        /// Mode 0 reads ucPlages1 and any other value reads the grid; callers pass a tab index.
        /// </summary>
        private string[] Sauvegarde(int mode)
        {
            if (mode == 0)
            {
                return this.ucPlages1.GetCreneaux();
            }
            else
            {
                return this.GetCreneaux();
            }
        }

        /// <summary>
        /// Créneaux du tableau, une chaîne par ligne (même format que ucPlages.GetCreneaux) ;
        /// les créneaux d'une ligne sont triés par heure de début, quelle que soit leur colonne.
        /// </summary>
        private string[] GetCreneaux()
        {
            string[] creneaux = new string[9];

            for (int i = 0; i < 9; i++)
            {
                System.Collections.Generic.List<string> ligne = new System.Collections.Generic.List<string>();

                for (int j = 0; j < FrmPlage.MAX_CRENEAUX; j++)
                {
                    string creneau = this.GetCreneau(i, j);
                    if (creneau != "")
                    {
                        ligne.Add(creneau);
                    }
                }

                // "mmHH" : l'heure passe avant les minutes pour comparer
                ligne.Sort(delegate(string a, string b) { return string.CompareOrdinal(a.Substring(2, 2) + a.Substring(0, 2), b.Substring(2, 2) + b.Substring(0, 2)); });
                // An empty row gives "", which Restaure and the save treat as no slots.
                creneaux[i] = string.Concat(ligne.ToArray());
            }

            return creneaux;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 20-column read-only grid: columns 0–9 take the display text, and columns
        /// 10–19 take the codes addressed through MAX_CRENEAUX; their layout and header text come
        /// from the form resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlage));
            this.txtLibelle = new Visor.ucTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboAffichage = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucPlages1 = new Visor.UserControls.ucPlages();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEffacer = new System.Windows.Forms.Button();
            this.btnAppliquer = new System.Windows.Forms.Button();
            this.heureFin = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.heureDebut = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.lstCreneaux = new System.Windows.Forms.DataGridView();
            this.txtCreneau1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCreneau10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creneau10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstCreneaux)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtLibelle);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboAffichage);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cboAffichage
            // 
            this.cboAffichage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAffichage.FormattingEnabled = true;
            this.cboAffichage.Items.AddRange(new object[] {
            resources.GetString("cboAffichage.Items"),
            resources.GetString("cboAffichage.Items1"),
            resources.GetString("cboAffichage.Items2")});
            resources.ApplyResources(this.cboAffichage, "cboAffichage");
            this.cboAffichage.Name = "cboAffichage";
            this.cboAffichage.SelectedIndexChanged += new System.EventHandler(this.cboAffichage_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucPlages1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucPlages1
            // 
            resources.ApplyResources(this.ucPlages1, "ucPlages1");
            this.ucPlages1.Name = "ucPlages1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.lstCreneaux);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEffacer);
            this.groupBox1.Controls.Add(this.btnAppliquer);
            this.groupBox1.Controls.Add(this.heureFin);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.heureDebut);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnEffacer
            // 
            resources.ApplyResources(this.btnEffacer, "btnEffacer");
            this.btnEffacer.Name = "btnEffacer";
            this.btnEffacer.UseVisualStyleBackColor = true;
            this.btnEffacer.Click += new System.EventHandler(this.btnEffacer_Click);
            // 
            // btnAppliquer
            // 
            resources.ApplyResources(this.btnAppliquer, "btnAppliquer");
            this.btnAppliquer.Name = "btnAppliquer";
            this.btnAppliquer.UseVisualStyleBackColor = true;
            this.btnAppliquer.Click += new System.EventHandler(this.btnAppliquer_Click);
            // 
            // heureFin
            // 
            resources.ApplyResources(this.heureFin, "heureFin");
            this.heureFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.heureFin.Name = "heureFin";
            this.heureFin.ShowUpDown = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // heureDebut
            // 
            resources.ApplyResources(this.heureDebut, "heureDebut");
            this.heureDebut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.heureDebut.Name = "heureDebut";
            this.heureDebut.ShowUpDown = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lstCreneaux
            // 
            this.lstCreneaux.AllowUserToAddRows = false;
            this.lstCreneaux.AllowUserToDeleteRows = false;
            this.lstCreneaux.AllowUserToResizeRows = false;
            this.lstCreneaux.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstCreneaux.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtCreneau1,
            this.txtCreneau2,
            this.txtCreneau3,
            this.txtCreneau4,
            this.txtCreneau5,
            this.txtCreneau6,
            this.txtCreneau7,
            this.txtCreneau8,
            this.txtCreneau9,
            this.txtCreneau10,
            this.Creneau1,
            this.Creneau2,
            this.Creneau3,
            this.Creneau4,
            this.Creneau5,
            this.Creneau6,
            this.Creneau7,
            this.Creneau8,
            this.Creneau9,
            this.Creneau10});
            resources.ApplyResources(this.lstCreneaux, "lstCreneaux");
            this.lstCreneaux.MultiSelect = false;
            this.lstCreneaux.Name = "lstCreneaux";
            this.lstCreneaux.ReadOnly = true;
            this.lstCreneaux.CurrentCellChanged += new System.EventHandler(this.lstCreneaux_CurrentCellChanged);
            this.lstCreneaux.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCreneaux_KeyDown);
            // 
            // txtCreneau1
            // 
            resources.ApplyResources(this.txtCreneau1, "txtCreneau1");
            this.txtCreneau1.Name = "txtCreneau1";
            this.txtCreneau1.ReadOnly = true;
            this.txtCreneau1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau2
            // 
            resources.ApplyResources(this.txtCreneau2, "txtCreneau2");
            this.txtCreneau2.Name = "txtCreneau2";
            this.txtCreneau2.ReadOnly = true;
            this.txtCreneau2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau3
            // 
            resources.ApplyResources(this.txtCreneau3, "txtCreneau3");
            this.txtCreneau3.Name = "txtCreneau3";
            this.txtCreneau3.ReadOnly = true;
            this.txtCreneau3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau4
            // 
            resources.ApplyResources(this.txtCreneau4, "txtCreneau4");
            this.txtCreneau4.Name = "txtCreneau4";
            this.txtCreneau4.ReadOnly = true;
            this.txtCreneau4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau5
            // 
            resources.ApplyResources(this.txtCreneau5, "txtCreneau5");
            this.txtCreneau5.Name = "txtCreneau5";
            this.txtCreneau5.ReadOnly = true;
            this.txtCreneau5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau6
            // 
            resources.ApplyResources(this.txtCreneau6, "txtCreneau6");
            this.txtCreneau6.Name = "txtCreneau6";
            this.txtCreneau6.ReadOnly = true;
            this.txtCreneau6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau7
            // 
            resources.ApplyResources(this.txtCreneau7, "txtCreneau7");
            this.txtCreneau7.Name = "txtCreneau7";
            this.txtCreneau7.ReadOnly = true;
            this.txtCreneau7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau8
            // 
            resources.ApplyResources(this.txtCreneau8, "txtCreneau8");
            this.txtCreneau8.Name = "txtCreneau8";
            this.txtCreneau8.ReadOnly = true;
            this.txtCreneau8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau9
            // 
            resources.ApplyResources(this.txtCreneau9, "txtCreneau9");
            this.txtCreneau9.Name = "txtCreneau9";
            this.txtCreneau9.ReadOnly = true;
            this.txtCreneau9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCreneau10
            // 
            resources.ApplyResources(this.txtCreneau10, "txtCreneau10");
            this.txtCreneau10.Name = "txtCreneau10";
            this.txtCreneau10.ReadOnly = true;
            this.txtCreneau10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Creneau1
            // 
            resources.ApplyResources(this.Creneau1, "Creneau1");
            this.Creneau1.Name = "Creneau1";
            this.Creneau1.ReadOnly = true;
            // 
            // Creneau2
            // 
            resources.ApplyResources(this.Creneau2, "Creneau2");
            this.Creneau2.Name = "Creneau2";
            this.Creneau2.ReadOnly = true;
            // 
            // Creneau3
            // 
            resources.ApplyResources(this.Creneau3, "Creneau3");
            this.Creneau3.Name = "Creneau3";
            this.Creneau3.ReadOnly = true;
            // 
            // Creneau4
            // 
            resources.ApplyResources(this.Creneau4, "Creneau4");
            this.Creneau4.Name = "Creneau4";
            this.Creneau4.ReadOnly = true;
            // 
            // Creneau5
            // 
            resources.ApplyResources(this.Creneau5, "Creneau5");
            this.Creneau5.Name = "Creneau5";
            this.Creneau5.ReadOnly = true;
            // 
            // Creneau6
            // 
            resources.ApplyResources(this.Creneau6, "Creneau6");
            this.Creneau6.Name = "Creneau6";
            this.Creneau6.ReadOnly = true;
            // 
            // Creneau7
            // 
            resources.ApplyResources(this.Creneau7, "Creneau7");
            this.Creneau7.Name = "Creneau7";
            this.Creneau7.ReadOnly = true;
            // 
            // Creneau8
            // 
            resources.ApplyResources(this.Creneau8, "Creneau8");
            this.Creneau8.Name = "Creneau8";
            this.Creneau8.ReadOnly = true;
            // 
            // Creneau9
            // 
            resources.ApplyResources(this.Creneau9, "Creneau9");
            this.Creneau9.Name = "Creneau9";
            this.Creneau9.ReadOnly = true;
            // 
            // Creneau10
            // 
            resources.ApplyResources(this.Creneau10, "Creneau10");
            this.Creneau10.Name = "Creneau10";
            this.Creneau10.ReadOnly = true;
            // 
            // FrmPlage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPlage";
            this.ShowInTaskbar = false;
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstCreneaux)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The values must stay in this order: they equal cboAffichage's item index and the integer
        /// stored in the Type column, so reordering would misread saved ranges.
        /// </summary>
        private enum TypePlage
        {
            Détaillée,
            SemaineWE,
            Semaine
        }
    }
}
