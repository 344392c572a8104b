/*
 * Lists identifiers in a grid filtered by type, assignment and number, and lets the user add, edit
 * or delete them, optionally together with the users attached to them. Each filter change goes
 * through ChargementListeIdentifiants, which only stores a SQL string in RequeteActuelle. A
 * background thread started by the constructor polls that field, clears the grid and streams the
 * matching rows onto the UI thread through the AddRow and ClearRow delegates. Deletions and edits
 * write to the database directly and then either patch the grid or queue a new query. In popup
 * mode the form shows only unassigned identifiers and hands back the double-clicked one in
 * Identifiant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace Visor
{
    public partial class FrmIdentifiants : Visor.FormPerso
    {
        /// <summary>
        /// Number typed in the search box; 0 or any negative value adds no number condition to the
        /// filter.
        /// </summary>
        private long FiltreNumero;
        /// <summary>
        /// Filled only in popup mode, from the double-clicked row, for the caller to read once the
        /// dialog returns OK.
        /// </summary>
        public Identifiant Identifiant;
        /// <summary>
        /// True while the constructor sets the combo boxes, so their SelectedIndexChanged handlers
        /// queue no query before the loader thread starts.
        /// </summary>
        private bool Chargement = true;

        public FrmIdentifiants()
        {
            InitializeComponent();
            // The loader thread reaches the grid only through these delegates, passed to
            // InvokeMethod so that rows are added on the UI thread.
            AddRowDelagate = new AddRowDelagateHandler(AddRow);
            ClearRowDelagate = new ClearRowDelagateHandler(ClearRow);

            ChargementListeTypes();

            // Set while Chargement is still true, so no query is queued here; the first one comes
            // from the Load handler.
            cboAttribue.SelectedIndex = 0;

            UpdateControls();
            if (Droits.IsReadOnly(this.Name))
            {
                btnAjouter.Visible = false;
                btnSupprimer.Visible = false;
                // With Add hidden, Modify moves into the slot that Add leaves empty.
                btnModifier.Location = btnAjouter.Location;
            }

            Chargement = false;

            // The thread runs until formClosing becomes true and stays idle until RequeteActuelle
            // holds a query.
            System.Threading.Thread th = new System.Threading.Thread(Thread_ChargementListe);
            th.Start();
        }


        #region Delagate

        private delegate void AddRowDelagateHandler(Identifiant identifiant);
        private AddRowDelagateHandler AddRowDelagate;

        private delegate void ClearRowDelagateHandler();
        private ClearRowDelagateHandler ClearRowDelagate;

        #endregion


        /// <summary>
        /// Index 0 of cboType is always the 'all types' entry, followed by the types in the order
        /// the database returns them; GetFiltre treats index 0 as no type filter.
        /// </summary>
        private void ChargementListeTypes()
        {
            mdlDatabase laSource = new mdlDatabase();



            cboType.Items.Add(new TypeIdentifiant(0, Langues.GetTraduction("strTous")));
            List<TypeIdentifiant> lstTypeIdentifiant = laSource.GetTypesIdentifiants();
            foreach (TypeIdentifiant identifiant in lstTypeIdentifiant)
            {
                cboType.Items.Add(identifiant);
            }

            this.cboType.SelectedIndex = 0;

            laSource.Close();


        }

        private void FrmIdentifiants_Load(object sender, EventArgs e)
        {
            // Popup mode forces the third choice (index 2, user id 0) and locks it. Chargement is
            // already false, so this change queues a query by itself, and the call below queues
            // the same one again.
            if (ModePopup)
            {
                this.cboAttribue.SelectedIndex = 2;
                this.cboAttribue.Enabled = false;
            }
            ChargementListeIdentifiants();
        }


        /// <summary>
        /// Pending query shared with the loader thread; an empty string means nothing to load.
        /// Writing a new string while rows are being read makes the thread drop the current read
        /// and start over.
        /// </summary>
        private string RequeteActuelle = "";

        /// <summary>
        /// Builds the query and only queues it; the grid is refilled later by
        /// Thread_ChargementListe. The RIGHT JOIN keeps identifiers that have no matching user, and
        /// for them Nom and Prenom come back null.
        /// </summary>
        private void ChargementListeIdentifiants()
        {
            RequeteActuelle = "SELECT Identifiants.*, TypesIdentifiant.Libelle, Utilisateurs.Nom, Utilisateurs.Prenom FROM Utilisateurs RIGHT JOIN (TypesIdentifiant INNER JOIN Identifiants ON TypesIdentifiant.[IdTypeIdentifiant] = Identifiants.[Type]) ON Identifiants.[IdUtilisateur] = Utilisateurs.[IdUtilisateur] " + GetFiltre() + " ORDER BY Numero";
        }

        /// <summary>
        /// Each condition starts with WHERE while the string is empty and with AND after that. The
        /// type condition compares Type with the combo position. Example: type index 3, cboAttribue
        /// 1 and FiltreNumero 42 give "WHERE Type = 3 AND Identifiants.IdUtilisateur &lt;&gt; 0 AND
        /// Numero = 42". With every choice at index 0 and no number the result is an empty string.
        /// </summary>
        private string GetFiltre()
        {
            string filtre = "";
            if (ModePopup)
                filtre = "WHERE Identifiants.IdUtilisateur = 0 ";
            if (this.cboType.SelectedIndex > 0)
            {
                if (filtre == "")
                    filtre += "WHERE Type = " + cboType.SelectedIndex;
                else
                    filtre += " AND Type = " + cboType.SelectedIndex;
            }

            // Index 0 adds nothing, 1 keeps rows whose user id is not 0, and 2 keeps rows whose
            // user id is 0.
            switch (cboAttribue.SelectedIndex)
            {
                case 1:
                    if (filtre == "")
                        filtre += "WHERE Identifiants.IdUtilisateur <> 0";
                    else
                        filtre += " AND Identifiants.IdUtilisateur <> 0";
                    break;
                case 2:
                    if (filtre == "")
                        filtre += "WHERE Identifiants.IdUtilisateur = 0";
                    else
                        filtre += " AND Identifiants.IdUtilisateur = 0";
                    break;
            }

            if (FiltreNumero > 0)
            {
                if (filtre == "")
                    filtre += "WHERE Numero = " + FiltreNumero;
                else
                    filtre += " AND Numero = " + FiltreNumero;
            }
            return filtre;
        }



        /// <summary>
        /// Values must follow the designer's column order: id, number, type label, status, user.
        /// Numero is zero-padded to eight digits, so 42 becomes "00000042", which GetNumero parses
        /// back to 42.
        /// </summary>
        private void AddRow(Identifiant identifiant)
        {
            lstIdentifiants.Rows.Add(identifiant.Index, identifiant.Numero.ToString("D08"), identifiant.LibelleType, identifiant.GetStatut(), identifiant.GetUtilisateur());
            // Button states are refreshed after every row, so Delete becomes usable as soon as the
            // first row arrives.
            UpdateControls();
        }

        private void ClearRow()
        {
            lstIdentifiants.Rows.Clear();
            UpdateControls();
        }

        
        /// <summary>
        /// Only an OK result from the creation dialog triggers MajCentrales and a reload with the
        /// current filters.
        /// </summary>
        private void btnAjouter_Click(object sender, EventArgs e)
        {
            FrmCreationIdentifiants frmCreationIdentifiants = new FrmCreationIdentifiants();
            if (frmCreationIdentifiants.ShowDialog() == DialogResult.OK)
            {
                srvCommunication.MajCentrales();
                ChargementListeIdentifiants();
            }
        }


        /// <summary>
        /// Polls every 10 ms. For each queued query it clears the grid, then adds the rows one by
        /// one through InvokeMethod, and it ends at once if InvokeMethod returns false. Exceptions
        /// from the query or the read are swallowed, the connection is closed in every case, and
        /// polling then resumes.
        /// </summary>
        private void Thread_ChargementListe()
        {
            while (!formClosing)
            {
                if (RequeteActuelle != "")
                {
                    if (!InvokeMethod(ClearRowDelagate))
                        return;

                    mdlDatabase laSource = new mdlDatabase();
                    try
                    {
                        // Taken and cleared in one step before reading, so a filter change made
                        // during the query or the read is seen as a new request.
                        string requete = Interlocked.Exchange(ref RequeteActuelle, "");
                        laSource.Requete(requete);
                        while (laSource.Read())
                        {
                            // A newer query or the form closing abandons the rest of this result;
                            // the outer loop then picks up the new query.
                            if (RequeteActuelle != "")
                                break;
                            if (formClosing)
                                break;


                            Identifiant identifiant = new Identifiant(laSource.GetInt("IdIdentifiant"),
                                                                     laSource.GetLong("Numero"),
                                                                     laSource.GetInt("Type"),
                                                                     laSource.GetString("Libelle"),
                                                                     laSource.GetInt("IdUtilisateur"),
                                                                     laSource.GetInt("Statut"),
                                                                     laSource.GetString("Nom"),
                                                                     laSource.GetString("Prenom"));
                            if (!InvokeMethod(AddRowDelagate, identifiant))
                                return;
                        }
                    }
                    catch { }
                    finally
                    {
                        laSource.Close();
                    }
                }
                Thread.Sleep(10);
            }
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the changes made by the constructor; after that, every change queues the
            // query again.
            if (Chargement)
                return;
            ChargementListeIdentifiants();
        }

        private void cboAttribue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Chargement)
                return;
            ChargementListeIdentifiants();
        }

        /// <summary>
        /// Text that long.Parse rejects, overflow included, resets the filter and empties the box.
        /// That assignment raises TextChanged again, which re-enters with empty text and queues the
        /// unfiltered query, and this call then queues the same query once more.
        /// </summary>
        private void txtRecherche_TextChanged(object sender, EventArgs e)
        {
            if (txtRecherche.Text == "")
                FiltreNumero = 0;
            else
            {
                try
                {
                    FiltreNumero = long.Parse(txtRecherche.Text);
                }
                catch (Exception ex)
                {
                    FiltreNumero = 0;
                    Console.WriteLine(ex.Message);
                    txtRecherche.Text = "";
                }
            }
            ChargementListeIdentifiants();
        }


        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            FrmSuppressionIdentifiant frmSuppressionIdentifiant = new FrmSuppressionIdentifiant(lstIdentifiants.SelectedRows.Count > 0);
            if (frmSuppressionIdentifiant.ShowDialog() == DialogResult.OK)
            {
                int index;
                long premierNumero = frmSuppressionIdentifiant.PremierNumero;
                // A PremierNumero from 0 down to -3 encodes a mode instead of a number; any other
                // value is the first number of a range. Adding 3 maps 0 to case 3 (selected row),
                // -1 to case 2 (user id 0), -2 to case 1 (all) and -3 to case 0 (one type).
                if (premierNumero <= 0 && premierNumero >= -3)
                {
                    switch ((int)(premierNumero - ((long)-3)))
                    {
                        case 3:
                            index = GetIdIdentifiant();
                            // In every branch users are deleted first, because their ids are
                            // selected from Identifiants rows that the next call removes.
                            if (frmSuppressionIdentifiant.SupprimerUtilisateurs)
                                SuppressionUtilisateursAssocies("SELECT IdUtilisateur FROM Identifiants WHERE IdIdentifiant = " + index);
                            SuppressionIdentifiantsSelectionne(index);
                            break;
                        case 2:
                            // These identifiers carry user id 0, so no users are deleted here.
                            SuppressionIdentifiantsNonAttribues();
                            break;
                        case 1:
                            if (frmSuppressionIdentifiant.SupprimerUtilisateurs)
                                SuppressionUtilisateursAssocies("SELECT IdUtilisateur FROM Identifiants");
                            SuppressionTousIdentifiants();
                            break;
                        case 0:
                            if (frmSuppressionIdentifiant.SupprimerUtilisateurs)
                                SuppressionUtilisateursAssocies("SELECT IdUtilisateur FROM Identifiants WHERE Type = " + frmSuppressionIdentifiant.Type);
                            SuppressionIdentifiantsType(frmSuppressionIdentifiant.Type);
                            break;
                    }
                }
                else
                {
                    // The range is half-open: PremierNumero 1000 with Quantite 50 covers numbers
                    // 1000 to 1049.
                    if (frmSuppressionIdentifiant.SupprimerUtilisateurs)
                        SuppressionUtilisateursAssocies("SELECT IdUtilisateur FROM Identifiants WHERE Numero >= " + frmSuppressionIdentifiant.PremierNumero + " AND Numero < " + (frmSuppressionIdentifiant.PremierNumero + frmSuppressionIdentifiant.Quantite));
                    SuppressionIdentifiantsSaisie(frmSuppressionIdentifiant.PremierNumero, frmSuppressionIdentifiant.Quantite);
                }


                srvCommunication.MajCentrales();
                UpdateControls();
            }
        }

        /// <summary>
        /// Cell indexes follow the designer column order: 0 id, 1 number, 2 type, 3 status, 4 user.
        /// These getters need a selected row.
        /// </summary>
        private int GetIdIdentifiant()
        {
            return (int)(lstIdentifiants.SelectedRows[0].Cells[0].Value);
        }

        private long GetNumero()
        {
            return long.Parse(lstIdentifiants.SelectedRows[0].Cells[1].Value.ToString());
        }

        private string GetTypeIdentifiant()
        {
            return lstIdentifiants.SelectedRows[0].Cells[2].Value.ToString();
        }

        private string GetStatut()
        {
            return lstIdentifiants.SelectedRows[0].Cells[3].Value.ToString();
        }

        private void UpdateControls()
        {
            // Delete is enabled whenever the grid has rows, even with no row selected.
            btnModifier.Enabled = (lstIdentifiants.SelectedRows.Count > 0);
            btnSupprimer.Enabled = (lstIdentifiants.RowCount > 0);
        }

        /// <summary>
        /// Removes the identifier and its IdentifiantsUtilisateurs rows, then removes the selected
        /// grid row instead of reloading. On an exception the message goes to the console and the
        /// grid row is left in place.
        /// </summary>
        private void SuppressionIdentifiantsSelectionne(int index)
        {
            mdlDatabase laSource = new mdlDatabase();
            try
            {
                laSource.RequeteBase("DELETE FROM Identifiants WHERE IdIdentifiant = " + index);
                laSource.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdIdentifiant = " + index);
                lstIdentifiants.Rows.RemoveAt(lstIdentifiants.SelectedRows[0].Index);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                laSource.Close();
            }
        }

        /// <summary>
        /// The list is queued again afterwards rather than patched.
        /// </summary>
        private void SuppressionIdentifiantsNonAttribues()
        {
            mdlDatabase laSource = new mdlDatabase();
            laSource.RequeteBase("DELETE FROM Identifiants WHERE IdUtilisateur = 0");
            laSource.Close();
            ChargementListeIdentifiants();
        }

        /// <summary>
        /// Empties both tables and clears the grid without a reload; errors go to the console.
        /// </summary>
        private void SuppressionTousIdentifiants()
        {
            mdlDatabase laSource = new mdlDatabase();
            try
            {
                laSource.RequeteBase("DELETE FROM Identifiants");
                laSource.RequeteBase("DELETE FROM IdentifiantsUtilisateurs");
                laSource.Close();
                lstIdentifiants.Rows.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                laSource.Close();
            }
        }

        private void SuppressionIdentifiantsType(int type)
        {
            mdlDatabase laSource = new mdlDatabase();
            // Link rows go first, because their subquery reads the Identifiants rows that the next
            // line deletes.
            laSource.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdIdentifiant IN (SELECT IdIdentifiant FROM Identifiants WHERE Type = " + type + ")");
            laSource.RequeteBase("DELETE FROM Identifiants WHERE Type = " + type);
            laSource.Close();
            ChargementListeIdentifiants();

        }

        private void SuppressionIdentifiantsSaisie(long premierNumero, int quantite)
        {
            // Exclusive upper bound of the half-open number range.
            long plus = premierNumero + quantite;
            mdlDatabase laSource = new mdlDatabase();



            // Same order as for a type: links first, while the subquery can still find the
            // identifiers.
            laSource.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdIdentifiant IN (SELECT IdIdentifiant FROM Identifiants WHERE Numero >= " + premierNumero + " AND Numero < " + plus + ")");
            laSource.RequeteBase("DELETE FROM Identifiants WHERE Numero >= " + premierNumero + " AND Numero < " + plus);
            laSource.Close();
            ChargementListeIdentifiants();
        }


        /// <summary>
        /// requete must be a SELECT that returns user ids; it is pasted into an IN (...) clause,
        /// and any error is swallowed.
        /// </summary>
        private void SuppressionUtilisateursAssocies(string requete)
        {
            mdlDatabase laSource = new mdlDatabase();
            try
            {
                laSource.RequeteBase("DELETE FROM Utilisateurs WHERE IdUtilisateur IN (" + requete + ")");
            }
            catch { }
            finally
            {
                laSource.Close();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            EditionIdentifiant();
        }


        private void lstIdentifiants_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (lstIdentifiants.SelectedRows.Count == 0)
                return;

            if (ModePopup)
            {
                this.Identifiant = new Identifiant(GetIdIdentifiant(), GetNumero(), GetTypeIdentifiant(), GetStatut());
                // Setting DialogResult on a modal form closes it, which hands Identifiant back to
                // the caller.
                this.DialogResult = DialogResult.OK;
            }
            else
                EditionIdentifiant();
        }

        private void EditionIdentifiant()
        {
            if (lstIdentifiants.SelectedRows.Count == 0)
                return;

            FrmIdentifiant frmIdentifiant = new FrmIdentifiant(GetIdIdentifiant());
            if (frmIdentifiant.ShowDialog() == DialogResult.OK)
            {
                // On OK only the type, status and user cells of the selected row are refreshed,
                // and the list filters are not applied again.
                lstIdentifiants.SelectedRows[0].Cells[2].Value = frmIdentifiant.Identifiant.LibelleType;
                lstIdentifiants.SelectedRows[0].Cells[3].Value = frmIdentifiant.Identifiant.GetStatut();
                lstIdentifiants.SelectedRows[0].Cells[4].Value = frmIdentifiant.Identifiant.GetUtilisateur();
            }
        }

        private void lstIdentifiants_KeyDown(object sender, KeyEventArgs e)
        {
            // Key codes 96 to 105 are the numeric keypad digits; NumPad7 (103) gives '0' + 7, that
            // is "7". The digit replaces the search text, which filters the list through
            // TextChanged, and focus moves to the box so that further digits land there.
            if ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105)
            {
                txtRecherche.Text = ("" + (char)('0' + e.KeyValue - 96));
                txtRecherche.Focus();
            }
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Its five columns, in the order InitializeComponent adds them, fix the cell indexes used
        /// by AddRow and the Get methods.
        /// </summary>
        private ucDataGridView lstIdentifiants;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIdentifiants));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lstIdentifiants = new Visor.ucDataGridView();
            this.btnSupprimer = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnAjouter = new System.Windows.Forms.Button();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboAttribue = new System.Windows.Forms.ComboBox();
            this.txtRecherche = new Visor.ucTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.IdIdentifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Statut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Attribue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lstIdentifiants)).BeginInit();
            this.SuspendLayout();
            // 
            // lstIdentifiants
            // 
            this.lstIdentifiants.AllowUserToAddRows = false;
            this.lstIdentifiants.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.lstIdentifiants, "lstIdentifiants");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstIdentifiants.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.lstIdentifiants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstIdentifiants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdIdentifiant,
            this.Numero,
            this.Type,
            this.Statut,
            this.Attribue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.lstIdentifiants.DefaultCellStyle = dataGridViewCellStyle2;
            this.lstIdentifiants.MultiSelect = false;
            this.lstIdentifiants.Name = "lstIdentifiants";
            this.lstIdentifiants.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstIdentifiants.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.lstIdentifiants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstIdentifiants.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstIdentifiants_CellDoubleClick);
            this.lstIdentifiants.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstIdentifiants_KeyDown);
            // 
            // btnSupprimer
            // 
            resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnModifier
            // 
            resources.ApplyResources(this.btnModifier, "btnModifier");
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnAjouter
            // 
            resources.ApplyResources(this.btnAjouter, "btnAjouter");
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.UseVisualStyleBackColor = true;
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // cboType
            // 
            this.cboType.DisplayMember = "0";
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.Name = "cboType";
            this.cboType.ValueMember = "0";
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboAttribue
            // 
            this.cboAttribue.DisplayMember = "0";
            this.cboAttribue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAttribue.FormattingEnabled = true;
            this.cboAttribue.Items.AddRange(new object[] {
            resources.GetString("cboAttribue.Items"),
            resources.GetString("cboAttribue.Items1"),
            resources.GetString("cboAttribue.Items2")});
            resources.ApplyResources(this.cboAttribue, "cboAttribue");
            this.cboAttribue.Name = "cboAttribue";
            this.cboAttribue.ValueMember = "0";
            this.cboAttribue.SelectedIndexChanged += new System.EventHandler(this.cboAttribue_SelectedIndexChanged);
            // 
            // txtRecherche
            // 
            resources.ApplyResources(this.txtRecherche, "txtRecherche");
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.TextChanged += new System.EventHandler(this.txtRecherche_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // IdIdentifiant
            // 
            resources.ApplyResources(this.IdIdentifiant, "IdIdentifiant");
            this.IdIdentifiant.Name = "IdIdentifiant";
            this.IdIdentifiant.ReadOnly = true;
            // 
            // Numero
            // 
            resources.ApplyResources(this.Numero, "Numero");
            this.Numero.Name = "Numero";
            this.Numero.ReadOnly = true;
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // Statut
            // 
            resources.ApplyResources(this.Statut, "Statut");
            this.Statut.Name = "Statut";
            this.Statut.ReadOnly = true;
            // 
            // Attribue
            // 
            resources.ApplyResources(this.Attribue, "Attribue");
            this.Attribue.Name = "Attribue";
            this.Attribue.ReadOnly = true;
            // 
            // FrmIdentifiants
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboAttribue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstIdentifiants);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.cboType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIdentifiants";
            this.PleinEcran = true;
            this.Load += new System.EventHandler(this.FrmIdentifiants_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstIdentifiants)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        private System.Windows.Forms.Button btnSupprimer;
        private System.Windows.Forms.Button btnModifier;
        private System.Windows.Forms.Button btnAjouter;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboAttribue;
        private ucTextBox txtRecherche;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdIdentifiant;
        private System.Windows.Forms.DataGridViewTextBoxColumn Numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Statut;
        private System.Windows.Forms.DataGridViewTextBoxColumn Attribue;
    }
}
