/*
 * Edits the display settings of event types in a grid and saves them to the database. The
 * constructor loads each non-null entry of TypeEvenements.Liste into lstTypes, one row per type,
 * and keeps each type's colour as the text colour of its Libelle cell. Selecting a row copies its
 * values into the side editors. Changes in those editors are written back into every selected row,
 * and ChangementLigne stops a row being loaded from echoing back into the grid. btnOK_Click writes
 * each row to the TypeEvenements table and to TypeEvenements.Set, and closes the dialog with OK
 * only when every row has been saved.
 */
namespace Visor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmTypeEvenement : ucForm
    {
        private System.ComponentModel.IContainer components;
        private ucDataGridView lstTypes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblJours;
        private System.Windows.Forms.NumericUpDown numDelaiPurge;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkAfficherListe;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Label label4;
        private ucTextBox txtRecherche;
        private System.Windows.Forms.DataGridViewTextBoxColumn Numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Libelle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AfficherListeEvt;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AfficherListeEvtAdd;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AfficherTelecommande;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AfficherSynoptique;
        private System.Windows.Forms.DataGridViewTextBoxColumn DelaiPurge;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox chkAfficherTelecommande;
        private System.Windows.Forms.CheckBox chkAfficherListeAdd;
        private System.Windows.Forms.LinkLabel lnkSelectionnerTout;
        private System.Windows.Forms.LinkLabel lnkDeselectionnerTout;
        private System.Windows.Forms.ListBox lstCouleurs;
        private System.Windows.Forms.Label label3;
        private ucTextBox txtLibelle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAfficherSynotique;
        /// <summary>
        /// Parallel to the items of lstCouleurs: item i of the list box is drawn with
        /// ListeCouleurs[i], and GetCouleur returns an index into this list.
        /// </summary>
        private List<Color> ListeCouleurs = new List<Color>();
        /// <summary>
        /// True only while lstTypes_CurrentCellChanged fills the editors. The editor change
        /// handlers check it so the values being loaded are not written back into the selected
        /// rows.
        /// </summary>
        public bool ChangementLigne;

        public FrmTypeEvenement()
        {
            this.InitializeComponent();
            // When the OK button is hidden, only Cancel can close the form, so edits are never
            // saved.
            this.btnOK.Visible = Droits.IsTotalControl("FrmTypesEvenements");

            foreach (var item in Enum.GetNames(typeof(KnownColor)))
            {
                this.ListeCouleurs.Add(Color.FromName(item));
                // The item text is never shown, because lstCouleurs is owner-drawn and
                // lstCouleurs_DrawItem paints only the colour at the same index.
                this.lstCouleurs.Items.Add("Couleur");
            }

            // Runs after the colour list is filled. If selecting the first row raises
            // CurrentCellChanged, GetCouleur and lstCouleurs.SelectedIndex need those entries to
            // exist.
            this.ChargementListe();
        }

        /// <summary>
        ///   Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        ///   Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///   le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTypeEvenement));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAfficherSynotique = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstCouleurs = new System.Windows.Forms.ListBox();
            this.chkAfficherTelecommande = new System.Windows.Forms.CheckBox();
            this.chkAfficherListeAdd = new System.Windows.Forms.CheckBox();
            this.lblJours = new System.Windows.Forms.Label();
            this.numDelaiPurge = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAfficherListe = new System.Windows.Forms.CheckBox();
            this.txtLibelle = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRecherche = new Visor.ucTextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.lnkSelectionnerTout = new System.Windows.Forms.LinkLabel();
            this.lnkDeselectionnerTout = new System.Windows.Forms.LinkLabel();
            this.lstTypes = new Visor.ucDataGridView();
            this.Numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfficherListeEvt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AfficherListeEvtAdd = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AfficherTelecommande = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AfficherSynoptique = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DelaiPurge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaiPurge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAfficherSynotique);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lstCouleurs);
            this.groupBox1.Controls.Add(this.chkAfficherTelecommande);
            this.groupBox1.Controls.Add(this.chkAfficherListeAdd);
            this.groupBox1.Controls.Add(this.lblJours);
            this.groupBox1.Controls.Add(this.numDelaiPurge);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkAfficherListe);
            this.groupBox1.Controls.Add(this.txtLibelle);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkAfficherSynotique
            // 
            resources.ApplyResources(this.chkAfficherSynotique, "chkAfficherSynotique");
            this.chkAfficherSynotique.Name = "chkAfficherSynotique";
            this.chkAfficherSynotique.UseVisualStyleBackColor = true;
            this.chkAfficherSynotique.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lstCouleurs
            // 
            this.lstCouleurs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstCouleurs.FormattingEnabled = true;
            resources.ApplyResources(this.lstCouleurs, "lstCouleurs");
            this.lstCouleurs.Name = "lstCouleurs";
            this.lstCouleurs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstCouleurs_DrawItem);
            this.lstCouleurs.SelectedIndexChanged += new System.EventHandler(this.lstCouleurs_SelectedIndexChanged);
            // 
            // chkAfficherTelecommande
            // 
            resources.ApplyResources(this.chkAfficherTelecommande, "chkAfficherTelecommande");
            this.chkAfficherTelecommande.Name = "chkAfficherTelecommande";
            this.chkAfficherTelecommande.UseVisualStyleBackColor = true;
            this.chkAfficherTelecommande.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkAfficherListeAdd
            // 
            resources.ApplyResources(this.chkAfficherListeAdd, "chkAfficherListeAdd");
            this.chkAfficherListeAdd.Name = "chkAfficherListeAdd";
            this.chkAfficherListeAdd.UseVisualStyleBackColor = true;
            this.chkAfficherListeAdd.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblJours
            // 
            resources.ApplyResources(this.lblJours, "lblJours");
            this.lblJours.Name = "lblJours";
            // 
            // numDelaiPurge
            // 
            resources.ApplyResources(this.numDelaiPurge, "numDelaiPurge");
            this.numDelaiPurge.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numDelaiPurge.Name = "numDelaiPurge";
            this.numDelaiPurge.ValueChanged += new System.EventHandler(this.numDelaiPurge_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkAfficherListe
            // 
            resources.ApplyResources(this.chkAfficherListe, "chkAfficherListe");
            this.chkAfficherListe.Name = "chkAfficherListe";
            this.chkAfficherListe.UseVisualStyleBackColor = true;
            this.chkAfficherListe.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.TextChanged += new System.EventHandler(this.txtLibelle_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtRecherche
            // 
            resources.ApplyResources(this.txtRecherche, "txtRecherche");
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.TextChanged += new System.EventHandler(this.txtRecherche_TextChanged);
            // 
            // colorDialog1
            // 
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // lnkSelectionnerTout
            // 
            resources.ApplyResources(this.lnkSelectionnerTout, "lnkSelectionnerTout");
            this.lnkSelectionnerTout.Name = "lnkSelectionnerTout";
            this.lnkSelectionnerTout.TabStop = true;
            this.lnkSelectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectionnerTout_LinkClicked);
            // 
            // lnkDeselectionnerTout
            // 
            resources.ApplyResources(this.lnkDeselectionnerTout, "lnkDeselectionnerTout");
            this.lnkDeselectionnerTout.Name = "lnkDeselectionnerTout";
            this.lnkDeselectionnerTout.TabStop = true;
            this.lnkDeselectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeselectionnerTout_LinkClicked);
            // 
            // lstTypes
            // 
            this.lstTypes.AllowUserToAddRows = false;
            this.lstTypes.AllowUserToDeleteRows = false;
            this.lstTypes.AllowUserToResizeColumns = false;
            this.lstTypes.AllowUserToResizeRows = false;
            this.lstTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Numero,
            this.Libelle,
            this.AfficherListeEvt,
            this.AfficherListeEvtAdd,
            this.AfficherTelecommande,
            this.AfficherSynoptique,
            this.DelaiPurge});
            resources.ApplyResources(this.lstTypes, "lstTypes");
            this.lstTypes.Name = "lstTypes";
            this.lstTypes.RowHeadersVisible = false;
            this.lstTypes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstTypes.CurrentCellChanged += new System.EventHandler(this.lstTypes_CurrentCellChanged);
            this.lstTypes.SelectionChanged += new System.EventHandler(this.lstTypes_SelectionChanged);
            this.lstTypes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstTypes_CellEndEdit);
            // 
            // Numero
            // 
            resources.ApplyResources(this.Numero, "Numero");
            this.Numero.Name = "Numero";
            // 
            // Libelle
            // 
            resources.ApplyResources(this.Libelle, "Libelle");
            this.Libelle.Name = "Libelle";
            // 
            // AfficherListeEvt
            // 
            resources.ApplyResources(this.AfficherListeEvt, "AfficherListeEvt");
            this.AfficherListeEvt.Name = "AfficherListeEvt";
            // 
            // AfficherListeEvtAdd
            // 
            resources.ApplyResources(this.AfficherListeEvtAdd, "AfficherListeEvtAdd");
            this.AfficherListeEvtAdd.Name = "AfficherListeEvtAdd";
            this.AfficherListeEvtAdd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AfficherListeEvtAdd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AfficherTelecommande
            // 
            resources.ApplyResources(this.AfficherTelecommande, "AfficherTelecommande");
            this.AfficherTelecommande.Name = "AfficherTelecommande";
            // 
            // AfficherSynoptique
            // 
            resources.ApplyResources(this.AfficherSynoptique, "AfficherSynoptique");
            this.AfficherSynoptique.Name = "AfficherSynoptique";
            // 
            // DelaiPurge
            // 
            resources.ApplyResources(this.DelaiPurge, "DelaiPurge");
            this.DelaiPurge.Name = "DelaiPurge";
            // 
            // FrmTypeEvenement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkDeselectionnerTout);
            this.Controls.Add(this.lnkSelectionnerTout);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lstTypes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTypeEvenement";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaiPurge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTypes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void ChargementListe()
        {
            // Scans indices 0 through 78 of TypeEvenements.Liste and skips null entries. The index
            // i becomes the Numero cell, which btnOK_Click uses as the WHERE key and as the number
            // passed to TypeEvenements.Set.
            for (int i = 0; i < 79; i++)
            {
                TypeEvenement type = TypeEvenements.Liste[i];
                if (type != null)
                {
                    // The argument order fixes the column indices that every other handler reads:
                    // 0 Numero, 1 Libelle, 2 to 5 the four display flags, and 6 the purge delay as
                    // an int.
                    int item = this.lstTypes.Rows.Add(i, type.Libelle,type.AfficherListe,type.AfficherListeAdd,type.AfficherTelecommande,type.AfficherSynoptique, type.DelaiPurge);
                    this.lstTypes.SetRowColor(item, type.Couleur);
                }
            }
            this.lstTypes.SelectFirstRow();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                foreach (DataGridViewRow row in this.lstTypes.Rows)
                {
                    // Cells are read by position and cast directly: 2 to 5 as bool and 6 as int,
                    // matching the values placed there by ChargementListe and the editor handlers.
                    int numero = (int)row.Cells[0].Value;
                    string libelle = row.Cells[1].Value.ToString();
                    // The colour is taken from the Libelle cell's ForeColor, the same place
                    // lstTypes_CurrentCellChanged reads it from, and is saved as its ARGB integer.
                    Color couleur = row.Cells[1].Style.ForeColor;
                    // The database row is updated before the in-memory type. If a database update
                    // throws, the error is shown, the types already saved stay changed, and
                    // DialogResult is not set, so the window stays open.
                    
                    //MAJ de la DB
                    db.RequeteBase("UPDATE TypeEvenements SET Libelle = '" + row.Cells[1].Value.ToString().Replace("'", "''") +
                        "',Couleur = " + row.Cells[1].Style.ForeColor.ToArgb() + 
                        ",AfficherListe = " + ((bool)row.Cells[2].Value ? "1" : "0") +
                        ",AfficherListeAdd = " + ((bool)row.Cells[3].Value ? "1" : "0") +
                        ",AfficherTelecommande = " + ((bool)row.Cells[4].Value ? "1" : "0") +
                        ",AfficherSynoptique = " + ((bool)row.Cells[5].Value ? "1" : "0") +
                        ",DelaiPurge = " + row.Cells[6].Value.ToString() + 
                        " WHERE Numero = " + row.Cells[0].Value.ToString());
                    TypeEvenements.Set(numero, libelle, couleur.ToArgb(),(bool)row.Cells[2].Value,(bool)row.Cells[3].Value,(bool)row.Cells[4].Value, (bool)row.Cells[5].Value, (int)row.Cells[6].Value);
                }
                // Setting DialogResult on a modal form closes it. This is reached only after the
                // loop has finished without an exception.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db.Close();
            }
        }

        private void lstTypes_CurrentCellChanged(object sender, EventArgs e)
        {
            // Guards the SelectedRows[0] reads below, because the current cell can change while no
            // row is selected.
            if (this.lstTypes.SelectedRows.Count == 0)
                return;

            this.ChangementLigne = true;
            this.txtLibelle.Text = this.lstTypes.SelectedRows[0].Cells[1].Value.ToString();
            this.txtLibelle.ForeColor = this.lstTypes.SelectedRows[0].Cells[1].Style.ForeColor;
            this.chkAfficherListe.Checked = (bool)this.lstTypes.SelectedRows[0].Cells[2].Value;
            this.chkAfficherListeAdd.Checked = (bool)this.lstTypes.SelectedRows[0].Cells[3].Value;
            this.chkAfficherTelecommande.Checked = (bool)this.lstTypes.SelectedRows[0].Cells[4].Value;
            this.chkAfficherSynotique.Checked = (bool)this.lstTypes.SelectedRows[0].Cells[5].Value;
            this.numDelaiPurge.Value = (int)this.lstTypes.SelectedRows[0].Cells[6].Value;
            // Moves the colour list to the row's colour. ChangementLigne is still true here, so
            // lstCouleurs_SelectedIndexChanged does not recolour the rows again.
            this.lstCouleurs.SelectedIndex = GetCouleur(this.lstTypes.SelectedRows[0].Cells[1].Style.ForeColor);
            this.ChangementLigne = false;
        }

        /// <summary>
        /// Compares by ARGB value rather than by Color equality, so a colour read back from a cell
        /// style matches a named KnownColor with the same value. The first match wins, and an
        /// unmatched colour gives index 0.
        /// </summary>
        private int GetCouleur(Color color)
        {
            for (int i = 0; i < this.ListeCouleurs.Count; i++)
            {
                if (this.ListeCouleurs[i].ToArgb() == color.ToArgb())
                    return i;
            }
            return 0;
        }

        private void txtRecherche_TextChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.lstTypes.Rows)
            {
                // The search is case-insensitive because both sides are upper-cased. For example,
                // "abc" matches a label "XABCY". Empty text matches the first row, since every
                // string contains "".
                if (row.Cells[1].Value.ToString().ToUpper().Contains(this.txtRecherche.Text.ToUpper()))
                {
                    this.lstTypes.SelectRow(row.Index);
                    this.txtRecherche.BackColor = Color.White;
                    return;
                }
            }
            // With no match, the first row is selected and the search box turns red until a later
            // search matches.
            this.lstTypes.SelectFirstRow();
            this.txtRecherche.BackColor = Color.Red;
        }

        private void lstCouleurs_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            SolidBrush brush = new SolidBrush(this.ListeCouleurs[e.Index]);
            // Fills the item's bounds inset by 4 pixels on each side, leaving a margin of the
            // normal or selected background around the colour swatch.
            e.Graphics.FillRectangle(brush, new Rectangle(e.Bounds.X + 4, e.Bounds.Y + 4, e.Bounds.Width - 8, e.Bounds.Height - 8));
        }

        private void lstCouleurs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ChangementLigne)
            {
                Color color = this.ListeCouleurs[this.lstCouleurs.SelectedIndex];
                this.txtLibelle.ForeColor = color;
                // Applies the chosen colour to every selected row, so a multi-row selection is
                // recoloured in one step.
                foreach (DataGridViewRow row in this.lstTypes.SelectedRows)
                {
                    this.lstTypes.SetRowColor(row.Index, color);                    
                }
            }
        }

        private void lstTypes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.lstTypes.SelectedRows.Count == 1)
            {
                // Reads the Libelle cell whichever column was edited, so the text box follows a
                // label typed directly in the grid.
                this.txtLibelle.Text = this.lstTypes.SelectedRows[0].Cells[1].Value.ToString();
            }
        }

        private void txtLibelle_TextChanged(object sender, EventArgs e)
        {
            // With several rows selected, lstTypes_SelectionChanged disables and clears
            // txtLibelle. The single-row check keeps that cleared text from being written into any
            // label.
            if (!this.ChangementLigne && this.lstTypes.SelectedRows.Count == 1)
            {
                this.lstTypes.SelectedRows[0].Cells[1].Value = this.txtLibelle.Text;            
            }
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ChangementLigne)
            {
                // All four checkboxes share this handler, and all four values are copied to each
                // selected row. For example, ticking one box with three rows selected also sets
                // the other three flags of all three rows to the editor's current states.
                foreach (DataGridViewRow row in this.lstTypes.SelectedRows)
                {
                    row.Cells[2].Value = this.chkAfficherListe.Checked;
                    row.Cells[3].Value = this.chkAfficherListeAdd.Checked;
                    row.Cells[4].Value = this.chkAfficherTelecommande.Checked;
                    row.Cells[5].Value = this.chkAfficherSynotique.Checked;
                }
            }
        }

        private void numDelaiPurge_ValueChanged(object sender, EventArgs e)
        {
            if (!this.ChangementLigne)
            {
                foreach (DataGridViewRow row in this.lstTypes.SelectedRows)
                {
                    // The editor's range is 0 to 365. The value is stored as an int because
                    // btnOK_Click casts cell 6 back to int.
                    row.Cells[6].Value = (int)this.numDelaiPurge.Value;
                }
            }
        }

        private void lnkSelectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in this.lstTypes.Rows)
            {
                row.Selected = true;
            }
        }

        private void lnkDeselectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in this.lstTypes.Rows)
            {
                // Leaves only the first row selected rather than none, so the editors still have a
                // row to show.
                row.Selected = (row.Index == 0 ? true : false);
            }
        }

        private void lstTypes_SelectionChanged(object sender, EventArgs e)
        {
            switch (this.lstTypes.SelectedRows.Count)
            {
                case 1:
                    this.txtLibelle.Enabled = true;
                    this.txtLibelle.Text = this.lstTypes.SelectedRows[0].Cells[1].Value.ToString();
                    break;
                // With no selection, the text box keeps its previous state and text.
                case 0:
                    break;
                default:
                    this.txtLibelle.Enabled = false;
                    this.txtLibelle.Text = "";
                    break;
            }
        }
    }
}
