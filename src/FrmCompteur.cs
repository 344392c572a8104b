/*
 * Creates or edits one counter of a centrale and keeps the tree and the centrale in step. The
 * constructor reads the counter id from the node's Tag (0 for a new counter) and the centrale id
 * from the Tag of the "Compteurs" node's parent. For a new counter, OK takes the smallest slot
 * number not yet used in that centrale, inserts the row, and reads back the generated id. It then
 * increments the shared "Compteurs" index, adds a tree node and sends the counter with the
 * creation flag. For an existing counter, OK updates the row, renames the node and sends the
 * counter with its stored slot and the modification flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Création ou modification d'un compteur d'une centrale ; la centrale est le Tag du parent
    /// du noeud "Compteurs". La centrale reçoit le compteur par une commande.
    /// </summary>
    public class FrmCompteur : ucForm
    {
        /// <summary>
        /// Stays 0 for a new counter until btnOK_Click replaces it with the id read back after the
        /// insert.
        /// </summary>
        int IndexCompteur;
        int IndexCentrale;
        TreeNode Node;
        TreeNode ParentNode;

        private System.ComponentModel.IContainer components = null;
        private Label lblLibelle;
        private ucTextBox txtLibelle;
        private Label lblValeur;
        private NumericUpDown numValeur;
        private Button btnOK;
        private Button btnAnnuler;

        /// <param name="node">Noeud du compteur, null pour un nouveau compteur</param>
        /// <param name="parentNode">Noeud "Compteurs" de la centrale</param>
        public FrmCompteur(TreeNode node, TreeNode parentNode)
        {
            Node = node;
            ParentNode = parentNode;
            // The node's Tag must hold a boxed int, otherwise this cast throws.
            IndexCompteur = node == null ? 0 : (int)node.Tag;
            // parentNode is the "Compteurs" node, and its parent's Tag holds the centrale id.
            IndexCentrale = (int)parentNode.Parent.Tag;

            InitializeComponent();

            ChargementCompteur();

            // The counter id makes the form name distinct per counter; every new counter gets
            // "FrmCompteur0".
            Name = "FrmCompteur" + IndexCompteur;

            // Without total control the OK button is hidden, so changes cannot be saved with it.
            btnOK.Visible = Droits.IsTotalControl("FrmCompteur");
        }

        private void ChargementCompteur()
        {
            if (IndexCompteur == 0)
                txtLibelle.Text = Langues.GetTraduction("strCompteur") + " " + Parametres.GetIndex("Compteurs");
            else
            {
                mdlDatabase db = new mdlDatabase();
                db.Requete("SELECT Libelle, Valeur FROM Compteurs WHERE IdCompteur = ?", IndexCompteur);
                if (db.Read())
                {
                    txtLibelle.Text = db.GetString("Libelle");
                    // NumericUpDown throws when Value is outside Minimum (0) and Maximum (65535),
                    // so the stored value is clamped first: 70000 shows as 65535 and -3 as 0.
                    numValeur.Value = Math.Min(Math.Max(db.GetInt("Valeur"), 0), 65535);
                }
                db.Close();
            }

            Text = txtLibelle.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int valeur = (int)numValeur.Value;
            mdlDatabase db = new mdlDatabase();
            try
            {
                if (IndexCompteur == 0)
                {
                    // Premier emplacement libre (1 à 32) dans la zone compteurs de la centrale
                    List<int> emplacements = new List<int>();
                    db.Requete("SELECT IdCompteurCentrale FROM Compteurs WHERE IdCentrale = ?", IndexCentrale);
                    while (db.Read())
                        emplacements.Add(db.GetInt("IdCompteurCentrale"));
                    // Finds the smallest positive slot not in use: with slots {1, 2, 4} taken it
                    // gives 3, and with none taken it gives 1.
                    int indexCompteurCentrale = 1;
                    while (emplacements.Contains(indexCompteurCentrale))
                        indexCompteurCentrale++;

                    if (!db.RequeteBase("INSERT INTO Compteurs (Libelle,Valeur,IdCompteurCentrale,IdCentrale) VALUES (?,?,?,?)", txtLibelle.Text, valeur, indexCompteurCentrale, IndexCentrale))
                        return;

                    // The new id is read back after the insert and used for the node Tag, the node
                    // name and the Compteur sent to the centrale.
                    IndexCompteur = db.GetIndex("Compteurs", "IdCompteur");
                    // Moves the shared index on so the next new counter gets a different default
                    // label.
                    Parametres.IncIndex("Compteurs");

                    Node = new TreeNode(txtLibelle.Text, 5, 5);
                    Node.Tag = IndexCompteur;
                    Node.Name = "Compteur" + IndexCompteur;
                    ParentNode.Nodes.Add(Node);
                    ParentNode.ExpandAll();

                    // true in the first flag marks a new counter; the update branch sets the
                    // second flag instead.
                    srvCommunication.GestionCompteur(IndexCentrale, new Compteur(IndexCompteur, valeur, indexCompteurCentrale), true, false, false);
                }
                else
                {
                    if (!db.RequeteBase("UPDATE Compteurs SET Libelle = ?, Valeur = ? WHERE IdCompteur = ?", txtLibelle.Text, valeur, IndexCompteur))
                        return;

                    Node.Text = txtLibelle.Text;

                    // Stays 0 if the row is no longer found.
                    int indexCompteurCentrale = 0;
                    db.Requete("SELECT IdCompteurCentrale FROM Compteurs WHERE IdCompteur = ?", IndexCompteur);
                    if (db.Read())
                        indexCompteurCentrale = db.GetInt("IdCompteurCentrale");

                    srvCommunication.GestionCompteur(IndexCentrale, new Compteur(IndexCompteur, valeur, indexCompteurCentrale), false, true, false);
                }
            }
            catch (Exception ex)
            {
                // An exception is only written to the console; the form still closes below.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                db.Close();
            }

            // Reached after either branch completes or after an exception; only a failed INSERT or
            // UPDATE returns early and leaves the form open.
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.lblLibelle = new System.Windows.Forms.Label();
            this.txtLibelle = new Visor.ucTextBox();
            this.lblValeur = new System.Windows.Forms.Label();
            this.numValeur = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numValeur)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLibelle
            // 
            this.lblLibelle.AutoSize = true;
            this.lblLibelle.Location = new System.Drawing.Point(12, 15);
            this.lblLibelle.Name = "lblLibelle";
            this.lblLibelle.Text = "Libellé";
            // 
            // txtLibelle
            // 
            this.txtLibelle.Location = new System.Drawing.Point(135, 12);
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.Size = new System.Drawing.Size(180, 20);
            this.txtLibelle.TabIndex = 0;
            // 
            // lblValeur
            // 
            this.lblValeur.AutoSize = true;
            this.lblValeur.Location = new System.Drawing.Point(12, 45);
            this.lblValeur.Name = "lblValeur";
            this.lblValeur.Text = Langues.GetTraduction("strValeurCompteur");
            // 
            // numValeur
            // 
            this.numValeur.Location = new System.Drawing.Point(135, 42);
            this.numValeur.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numValeur.Name = "numValeur";
            this.numValeur.Size = new System.Drawing.Size(90, 20);
            this.numValeur.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(159, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Location = new System.Drawing.Point(240, 76);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // FrmCompteur
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(327, 111);
            this.Controls.Add(this.lblLibelle);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.lblValeur);
            this.Controls.Add(this.numValeur);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numValeur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
