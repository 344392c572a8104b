/*
 * Lets the user build a saved query over events or users from the columns of a grid: which columns
 * to show, which field sorts the rows, and which filters apply. The form loads the query's stored
 * state into its lists. On OK it rebuilds the SQL text, writes the Requetes row and rewrites that
 * query's FiltresRequetes rows. Requete.GetRequeteSQL later turns the stored text back into
 * runnable SQL, prompting for each filter marked to be entered at run time. CritereTexte encodes a
 * text filter as "type;text" and produces LIKE conditions, doubling quotes once for each string
 * literal the text passes through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Edits the Requete passed in, in place, and sets DialogResult to OK only once btnOK_Click has
    /// run through its writes.
    /// </summary>
    public class FrmRequete : ucForm
    {
        #region Constructeur

        /// <summary>
        /// Requete must be set before ChargementRequete reads it, and the columns must be loaded
        /// first so that the list indexes it uses exist. Type 0 labels the criteria list for
        /// events, and any other type labels it for users.
        /// </summary>
        public FrmRequete(Requete requete,DataGridViewColumnCollection colonnes)
        {
            Requete = requete;
            InitializeComponent();
            ChargementColonnes(colonnes);
            ChargementRequete();

            lstCriteres.UpdateLibelle(requete.Type == 0 ? Langues.GetTraduction("strFiltrerEvenements") : Langues.GetTraduction("strFiltrerUtilisateurs"));
        }

        #endregion

        #region Variables Publiques

        public Requete Requete;

        #endregion

        #region Variables Privées

        /// <summary>
        /// Fields parsed from the column names; index i matches item i of cboTri and lstFiltres,
        /// which is how GetChamp, GetType(int) and GetLibelle translate a list index.
        /// </summary>
        List<Champ> ListeChamps = new List<Champ>();
        /// <summary>
        /// Guards lstFiltres_ItemCheck while the stored criteria are loaded.
        /// </summary>
        bool Chargement = true;

        #endregion

        #region Initialisation

        /// <summary>
        /// A column Name encodes field and type as "Field_Type", so "Nom_Texte" gives Champ("Nom",
        /// TypesCritere.Texte). Any name with an underscore is offered as a result column, but only
        /// names with exactly one underscore become sortable and filterable fields. As a result
        /// lstResultats can hold more items than ListeChamps, and its indexes need not line up with
        /// those of ListeChamps.
        /// </summary>
        void ChargementColonnes(DataGridViewColumnCollection colonnes)
        {
            foreach (DataGridViewColumn colonne in colonnes)
            {
                if (colonne.Name.IndexOf("_") != -1)
                {
                    lstResultats.Items.Add(colonne.HeaderText);
                    string[] decoupe = colonne.Name.Split('_');
                    if (decoupe.Count() == 2)
                    {
                        ListeChamps.Add(new Champ(decoupe[0], GetType(decoupe[1])));
                        cboTri.Items.Add(colonne.HeaderText);
                        lstFiltres.Items.Add(colonne.HeaderText);
                    }
                }
            }
        }

        #endregion

        #region Chargement

        void ChargementRequete()
        {
            txtLibelle.Text = Requete.Libelle;
            Text = Requete.Libelle;

            ChargementResultats();
            ChargementCriteres();

            // Cleared only after ChargementCriteres has checked the saved filters, so those
            // programmatic checks do not open a criterion editor.
            Chargement = false;
        }

        void ChargementCriteres()
        {
            if (Requete.Index == 0)
            {
                // A new query has an empty Tri, so ChargementResultats left the sort at -1; here
                // the first field becomes the default sort.
                cboTri.SelectedIndex = 0;
                return;
            }
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT * FROM FiltresRequetes WHERE IdRequete = " + Requete.Index);
            while(db.Read())
            {
                Critere crit = new Critere(db.GetInt("IdFiltre"),(TypesCritere)db.GetInt("Type"),db.GetString("Champ"),db.GetString("Libelle"), db.GetString("Critere"), db.GetInt("ComplementCritere"), db.GetBool("ASaisir"));
                int index = GetIndexChamp(crit.Champ);
                // A saved filter row whose field is no longer among the columns is dropped;
                // otherwise it is added and its filter item is checked.
                if (index != -1)
                {
                    lstCriteres.AjouteCritere(crit);
                    lstFiltres.SetItemChecked(index, true);
                }
            }
            db.Close();
        }
        void ChargementResultats()
        {
            for (int i = 0; i < lstResultats.Items.Count; i++)
            {
                // A new query (Index 0) shows every column. Otherwise item i is checked when
                // Outils.IndexOf finds i in Resultats, the comma-separated list that GetResultats
                // writes, such as "0,2".
                lstResultats.SetItemChecked(i, Requete.Index == 0 || Outils.IndexOf(Requete.Resultats, i));
            }
            // Gets -1 when Tri matches no field, which leaves no sort selected.
            cboTri.SelectedIndex = GetIndexChamp(Requete.Tri);           
        }

        string GetChamp(int index)
        {
            return ListeChamps[index].Nom;
        }

        /// <summary>
        /// Maps the suffix after the underscore to a criterion type; any unknown suffix falls back
        /// to Texte.
        /// </summary>
        TypesCritere GetType(string type)
        {
            switch (type)
            {
                case "Date":
                    return TypesCritere.Date;
                case "Heure":
                    return TypesCritere.Heure;
                case "Nature":
                    return TypesCritere.Nature;
                case "Centrale":
                    return TypesCritere.Centrale;
                case "Lecteur":
                    return TypesCritere.Lecteur;
                case "Identifiant":
                    return TypesCritere.Identifiant;
                case "Texte":
                    return TypesCritere.Texte;
                case "Groupe":
                    return TypesCritere.Groupe;
                case "Plage":
                    return TypesCritere.Plage;
                case "Presence":
                    return TypesCritere.Presence;
                case "Bool":
                    return TypesCritere.Bool;
                case "Statut":
                    return TypesCritere.Statut;
                default:
                    return TypesCritere.Texte;
            }
        }

        TypesCritere GetType(int index)
        {
            return ListeChamps[index].Type;
        }

        string GetLibelle(int index)
        {
            return lstFiltres.Items[index].ToString();
        }

        /// <summary>
        /// Linear search on the exact, case-sensitive name; the first match wins, and -1 is
        /// returned when the name is absent.
        /// </summary>
        int GetIndexChamp(string nom)
        {
            for (int i = 0; i < ListeChamps.Count; i++)
            {
                if (ListeChamps[i].Nom == nom)
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region Gestion des filtres

        /// <summary>
        /// ItemCheck fires before the check state changes, so writing e.NewValue here cancels the
        /// user's click.
        /// </summary>
        private void lstFiltres_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (Chargement)
            {
                return;
            }
            if(e.NewValue == CheckState.Checked)
            {
                // Asks the criteria list for an editor built from this field's type, name and
                // displayed label; null means there is none, and the check is refused.
                ucCritere critere = lstCriteres.GetControl(new Critere(GetType(e.Index), GetChamp(e.Index), GetLibelle(e.Index)));
                if (critere == null)
                {
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
                // Only a true result from NouveauCritere adds the criterion; otherwise the item
                // stays unchecked.
                if (critere.NouveauCritere())
                {
                    lstCriteres.AjouteCritere(critere);
                }
                else
                {
                    e.NewValue = CheckState.Unchecked;
                }
                return;
            }
            lstCriteres.SupprimeCritere(GetChamp(e.Index));
        }

        #endregion

        #region Sauvegardes

        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                Requete.Libelle = txtLibelle.Text;
                Requete.Resultats = GetResultats();
                Requete.RequeteSQL = GetRequeteSQL();
                // Needs a selected sort field: with SelectedIndex -1 the ListeChamps lookup
                // throws, and the catch below leaves the dialog open without saving.
                Requete.Tri = GetChamp(cboTri.SelectedIndex);

                if (Requete.Index == 0)
                {
                    // Only Libelle has its quotes doubled here. RequeteSQL goes in as built, so
                    // the doubled quotes that CritereTexte wrote collapse to single ones in the
                    // stored value.
                    if (!db.RequeteBase("INSERT INTO Requetes (Libelle,Type,Resultats,RequeteSQL,Tri) VALUES ('" + (Requete.Libelle ?? "").Replace("'", "''") + "'," + Requete.Type + ",'" + Requete.Resultats + "','" + Requete.RequeteSQL + "','" + Requete.Tri + "')"))
                    {
                        // A failed write returns before DialogResult is set, so the dialog stays
                        // open.
                        return;
                    }
                    // The new row's id is read back so the filter rows below can reference it.
                    // Parametres.IncIndex then advances the counter that Requete(int) uses for
                    // default labels.
                    Requete.Index = db.GetIndex("Requetes", "IdRequete");
                    Parametres.IncIndex("Requetes");
                }
                else
                {
                    if (!db.RequeteBase("UPDATE Requetes SET Libelle = '" + (Requete.Libelle ?? "").Replace("'", "''") + "',Type = " + Requete.Type + ",Resultats = '" + Requete.Resultats + "',RequeteSQL = '" + Requete.RequeteSQL + "',Tri = '" + Requete.Tri + "' WHERE IdRequete = " + Requete.Index))
                    {
                        return;
                    }
                    // The old filter rows are deleted so the shared loop below can write the
                    // current set from scratch.
                    db.RequeteBase("DELETE FROM FiltresRequetes WHERE IdRequete = " + Requete.Index);
                }
                foreach (ucCritere critere in lstCriteres.ListeCriteres)
                {
                    // Each criterion stores its type as an int and ASaisir as 1 or 0, with quotes
                    // doubled in Libelle and Filtre for the SQL literal.
                    db.RequeteBase("INSERT INTO FiltresRequetes (IdRequete,Type,Champ,Libelle,Critere,ComplementCritere,ASaisir) VALUES (" + Requete.Index + "," + (int)critere.Critere.TypeCritere + ",'" + critere.Critere.Champ + "','" + (critere.Critere.Libelle ?? "").Replace("'", "''") + "','" + (critere.Critere.Filtre ?? "").Replace("'", "''") + "'," + critere.Critere.Complement + "," + (critere.Critere.ASaisir?1:0) + ")");
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception is only written to the console; DialogResult stays unset, so the
                // dialog remains open.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // The connection is closed on every path, including the early returns.
                db.Close();
            }
        }

        string GetRequeteSQL()
        {
            // Type 0 reads Evenements and any other type reads Utilisateurs; type 1 adds
            // IdUtilisateur as a second sort key. For example, type 1 sorted on Nom gives "SELECT
            // * FROM Utilisateurs" plus the criteria plus " ORDER BY Nom,IdUtilisateur".
            string req = (Requete.Type == 0 ? "SELECT * FROM Evenements" : "SELECT * FROM Utilisateurs") + lstCriteres.GetRequeteSQL() + " ORDER BY " + GetChamp(cboTri.SelectedIndex) + (Requete.Type == 1 ? ",IdUtilisateur" : "");
            return req;
        }

        string GetResultats()
        {
            // Collects the indexes of the checked result columns as a comma-separated string:
            // items 0 and 2 checked give "0,2", and none checked gives "".
            string resultats = "";
            for (int i = 0; i < lstResultats.Items.Count; i++)
            {
                if (lstResultats.GetItemChecked(i))
                {
                    if (resultats != "")
                    {
                        resultats += ",";
                    }
                    resultats += i.ToString();
                }
            }
            return resultats;
        }

        #endregion

        #region Evenements

        private void lnkSelectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectionResultats(true);
        }

        private void lnkDeselectionnerTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectionResultats(false);
        }

        /// <summary>
        /// mode true checks every result column, and false clears them all.
        /// </summary>
        void SelectionResultats(bool mode)
        {
            for (int i = 0; i < lstResultats.Items.Count; i++)
            {
                lstResultats.SetItemChecked(i, mode);
            }
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires only btnOK.Click, lstFiltres.ItemCheck and the two links, and takes layout and
        /// texts from the form's resources. btnAnnuler closes the form with Cancel through its
        /// DialogResult. btnOK has no DialogResult, so it closes the form only when btnOK_Click
        /// sets OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Visor.FrmRequete));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtLibelle = new Visor.ucTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lnkDeselectionnerTout = new System.Windows.Forms.LinkLabel();
            this.lnkSelectionnerTout = new System.Windows.Forms.LinkLabel();
            this.cboTri = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lstResultats = new System.Windows.Forms.CheckedListBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lstCriteres = new Visor.ucCriteres();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lstFiltres = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtLibelle);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lnkDeselectionnerTout);
            this.tabPage2.Controls.Add(this.lnkSelectionnerTout);
            this.tabPage2.Controls.Add(this.cboTri);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.lstResultats);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lnkDeselectionnerTout
            // 
            resources.ApplyResources(this.lnkDeselectionnerTout, "lnkDeselectionnerTout");
            this.lnkDeselectionnerTout.Name = "lnkDeselectionnerTout";
            this.lnkDeselectionnerTout.TabStop = true;
            this.lnkDeselectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeselectionnerTout_LinkClicked);
            // 
            // lnkSelectionnerTout
            // 
            resources.ApplyResources(this.lnkSelectionnerTout, "lnkSelectionnerTout");
            this.lnkSelectionnerTout.Name = "lnkSelectionnerTout";
            this.lnkSelectionnerTout.TabStop = true;
            this.lnkSelectionnerTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectionnerTout_LinkClicked);
            // 
            // cboTri
            // 
            this.cboTri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTri.FormattingEnabled = true;
            resources.ApplyResources(this.cboTri, "cboTri");
            this.cboTri.Name = "cboTri";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lstResultats
            // 
            this.lstResultats.CheckOnClick = true;
            resources.ApplyResources(this.lstResultats, "lstResultats");
            this.lstResultats.Name = "lstResultats";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lstCriteres);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lstFiltres);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lstCriteres
            // 
            resources.ApplyResources(this.lstCriteres, "lstCriteres");
            this.lstCriteres.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstCriteres.Name = "lstCriteres";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lstFiltres
            // 
            this.lstFiltres.CheckOnClick = true;
            resources.ApplyResources(this.lstFiltres, "lstFiltres");
            this.lstFiltres.Name = "lstFiltres";
            this.lstFiltres.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstFiltres_ItemCheck);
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
            // FrmRequete
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRequete";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private GroupBox groupBox1;
        private ucTextBox txtLibelle;
        private System.Windows.Forms.Label label1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnOK;
        private Button btnAnnuler;
        private Panel panel1;
        private Label label3;
        private CheckedListBox lstFiltres;
        private Label label2;
        private ucCriteres lstCriteres;
        private Label label4;
        private CheckedListBox lstResultats;
        private ComboBox cboTri;
        private Label label5;
        private LinkLabel lnkDeselectionnerTout;
        private LinkLabel lnkSelectionnerTout;
    }
    /// <summary>
    /// A saved query as held in the Requetes table; Index 0 means not yet saved, which makes the
    /// form insert rather than update and select every result column.
    /// </summary>
    public class Requete
    {
        public Requete(int index, string libelle, string requeteSQL, int type, string resultats, string tri)
        {
            Index = index;
            Libelle = libelle;
            RequeteSQL = requeteSQL;
            Type = type;
            Resultats = resultats;
            Tri = tri;
        }
        public Requete(int type)
        {
            Index = 0;
            // The default label is the translated word followed by the counter that btnOK_Click
            // advances after each insert.
            Libelle = Langues.GetTraduction("strRequete") + " " + Parametres.GetIndex("Requetes");
            RequeteSQL = "";
            Type = type;
            Resultats = "";
            Tri = "";
        }

        public int Index;
        public string Libelle;
        public string RequeteSQL;
        public int Type;
        public string Resultats;
        public string Tri;

        public override string ToString()
        {
            return Libelle;
        }

        public string GetRequeteSQL()
        {
            // Collapses the doubled quotes left by text criteria to give executable SQL; text
            // without any '@' has no placeholder to ask for.
            string req = RequeteSQL.Replace("''","'");
            if (req.IndexOf('@') == -1)
            {
                return req;
            }
            mdlDatabase db = new mdlDatabase();
            try
            {
                // Prompts once per filter row with ASaisir set, in the order the database returns
                // the rows.
                db.Requete("SELECT * FROM FiltresRequetes WHERE ASaisir <> 0 AND IdRequete = " + Index);
                while (db.Read())
                {
                    TypesCritere type = (TypesCritere)db.GetInt("Type");
                    FrmSaisie frmSaisie = new FrmSaisie((type == TypesCritere.Texte ? TypesSaisie.Texte : TypesSaisie.Valeur), db.GetString("Libelle"), "",true);
                    if (frmSaisie.ShowDialog() == DialogResult.OK)
                    {
                        // Replaces the "@Champ" placeholder with the entry, doubling its quotes
                        // for the LIKE literal. For example, the stored "Nom LIKE '%@Nom%'" with
                        // the entry "Du" becomes "Nom LIKE '%Du%'".
                        req = req.Replace("@" + db.GetString("Champ"), (frmSaisie.Texte ?? "").Replace("'", "''"));
                    }
                    else
                    {
                        // On cancel, a text field gets an empty string and any other type gets 0.
                        req = req.Replace("@" + db.GetString("Champ"), type == TypesCritere.Texte ? "" : "0");
                    }
                }
            }
            catch(Exception ex)
            {
                // After a database error, the SQL built so far is returned with any remaining
                // placeholders still in it.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                db.Close();
            }
            return req;
        }
    }
    public class Champ
    {
        public Champ(string nom, TypesCritere type)
        {
            Nom = nom;
            Type = type;
        }

        public string Nom;
        public TypesCritere Type;
    }
    /// <summary>
    /// The short constructor is for a criterion not yet saved: Index and Complement stay 0, ASaisir
    /// stays false and Filtre keeps its empty initializer.
    /// </summary>
    public class Critere
    {
        public Critere(int index,TypesCritere typeCritere, string champ, string libelle, string filtre, int complement, bool aSaisir)
        {
            Index = index;
            TypeCritere = typeCritere;
            Champ = champ;
            Libelle = libelle;
            Filtre = filtre;
            Complement = complement;
            ASaisir = aSaisir;
        }
        public Critere(TypesCritere typeCritere, string champ, string libelle)
        {
            TypeCritere = typeCritere;
            Champ = champ;
            Libelle = libelle;
        }

        public int Index;
        public string Filtre = "";
        public TypesCritere TypeCritere;
        public string Champ;
        public string Libelle;
        public int Complement;
        public bool ASaisir;       
    }
    /// <summary>
    /// A text filter stored as "type;text", where type 0 means starts with, 1 ends with, 2
    /// contains, and 3 is asked at run time and carries no text.
    /// </summary>
    public class CritereTexte
    {
        /// <summary>
        /// Stands for a comma of the text in a saved filter, whose entries are separated by commas.
        /// </summary>
        public const string Virgule = "\u001F";

        public CritereTexte(string critere)
        {
            // Splitting into at most two parts keeps any ';' inside the text, so "2;a;b" gives
            // Type 2 and Texte "a;b".
            string[] param = critere.Split(new char[] { ';' }, 2);
            try
            {
                Type = int.Parse(param[0]);
                Texte = (Type == 3 ? "" : param[1].Replace(Virgule, ","));
            }
            catch
            {
                // A non-numeric type, or a missing ';' for any type other than 3, falls back to
                // Type 0 with empty text.
                Type = 0;
                Texte = "";
            }
        }
        public CritereTexte(int type, string texte)
        {
            Type = type;
            Texte = texte;
        }
        public int Type;
        public string Texte;

        public override string ToString()
        {
            // Type 2 with Texte "abc" gives the "containing" label, a space and "abc" in quotes;
            // Type 3 shows the label alone.
            return GetType(Type) + (Type == 3 ? "" : "\"" + Texte + "\"");
        }

        /// <summary>
        /// Gives the same rendering as ToString, but straight from a stored string, and returns ""
        /// when the string cannot be read.
        /// </summary>
        public static string Parse(string critere)
        {
            string[] param = critere.Split(new char[] { ';' }, 2);
            string req;
            try
            {
                int type = int.Parse(param[0]);
                req = GetType(type) + (type == 3 ? "" : "\"" + param[1].Replace(Virgule, ",") + "\"");
            }
            catch
            {
                req = "";
            }
            return req;
        }
        public static string GetRequeteSQL(string critere, string champ, int index)
        {

            switch (critere)
            {
                case "0":
                    return champ + " LIKE ''@" + champ + "%''";
                case "1":
                    return champ + " LIKE ''%@" + champ + "''";
                default:
                    return champ + " LIKE ''%@" + champ + "%''";
            }
        }
        /// <summary>
        /// Builds the condition for a fixed text: critere "0;ab" with champ "Nom" gives "Nom LIKE
        /// ''ab%''", which is stored as "Nom LIKE 'ab%'". A missing ';' or a non-numeric type gives
        /// "".
        /// </summary>
        public static string GetRequeteSQL(string critere, string champ)
        {
            string[] param = critere.Split(new char[] { ';' }, 2);
            string req;
            try
            {
                string texte = EchappeTexte(param[1].Replace(Virgule, ","));
                switch (int.Parse(param[0]))
                {
                    case 0:
                        req = champ + " LIKE ''" + texte + "%''";
                        break;
                    case 1:
                        req = champ + " LIKE ''%" + texte + "''";
                        break;
                    default:
                        req = champ + " LIKE ''%" + texte + "%''";
                        break;
                }
            }
            catch
            {
                req = "";
            }
            return req;
        }
        // Le texte passe par le littéral d'enregistrement puis par Requete.GetRequeteSQL
        // (Replace("''","'")) avant exécution : chaque apostrophe est donc écrite huit fois.
        private static string EchappeTexte(string texte)
        {
            // For example, O'Neil is written with eight quotes, keeps four in the stored value and
            // two after the Replace, and the executed LIKE literal then matches one apostrophe.
            return (texte ?? "").Replace("'", "''''''''");
        }
        /// <summary>
        /// Types 0 to 2 end with a space so that ToString can append the quoted text, and 3 has no
        /// text after it; any other value gives "".
        /// </summary>
        public static string GetType(int type)
        {
            switch (type)
            {
                case 0:
                    return Langues.GetTraduction("strTexteCommencantPar") + " ";
                case 1:
                    return Langues.GetTraduction("strTexteFinissantPar") + " ";
                case 2:
                    return Langues.GetTraduction("strTexteContenant") + " ";
                case 3:
                    return Langues.GetTraduction("strDemandeAvantExecution");
                default:
                    return "";
            }
        }
    }
}
