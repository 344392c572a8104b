/*
 * Edits one row of the Automatismes table in a dialog. The constructor reads the automatism id and
 * the owning centrale id from tree node tags. It then either loads an existing row into three
 * ucListe lists (conditions, actions, reverse actions) or proposes a default label for a new one,
 * and enables each add button only while its list is under its limit. The add buttons open
 * FrmCondition or FrmAction and append the result when the dialog returns OK. btnOK_Click writes
 * the lists back with one INSERT or UPDATE, adds or renames the tree node, asks srvCommunication
 * to refresh the centrales and closes the form.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Visor
{
    public class FrmAutomatisme : ucForm
    {
        /// <summary>
        /// Database id of the automatism; 0 marks a new, unsaved one, and btnOK_Click replaces it
        /// with the id of the inserted row.
        /// </summary>
        int IndexAutomatisme;
        /// <summary>
        /// Id of the owning centrale, taken from the grandparent of the automatism node; every
        /// condition and action built here receives it.
        /// </summary>
        int IndexCentrale;
        /// <summary>
        /// Tree node of the automatism; null for a new one until btnOK_Click creates it and adds it
        /// under ParentNode.
        /// </summary>
        TreeNode Node;
        TreeNode ParentNode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Button btnAjouterCondition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private ucTextBox txtLibelle;
        private ucListe ucConditions;
        private ucListe ucActions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAction;
        private ucListe ucActionsContraires;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnActionsContraires;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CheckBox chkDesactiver;

        public FrmAutomatisme(TreeNode node, TreeNode parentNode)
        {
            this.Node = node;
            this.ParentNode = parentNode;
            // A null node means creation; otherwise the node's Tag must hold the id as a boxed
            // int, or the cast throws.
            this.IndexAutomatisme = node == null ? 0 : (int)node.Tag;
            // parentNode must have a parent whose Tag is the centrale id as an int; otherwise this
            // line throws before the form is built.
            this.IndexCentrale = (int)parentNode.Parent.Tag;

            this.InitializeComponent();

            // Each list's Updated event reruns UpdateControls, so the add buttons follow the
            // current counts.
            this.ucConditions.Updated += UpdateControls;
            this.ucActions.Updated += UpdateControls;
            this.ucActionsContraires.Updated += UpdateControls;

            this.ChargementAutomatisme();
            // Les limites valent aussi pour un automatisme chargé
            this.UpdateControls();

            // The form name carries the id, giving each edited automatism a distinct name; a new
            // one is named with 0.
            this.Name = "FrmAutomatisme" + this.IndexAutomatisme;

            // Only users with total control over this form get the save button; others can look
            // but not save.
            this.btnOK.Visible = Droits.IsTotalControl("FrmAutomatisme");
        }

        private void ChargementAutomatisme()
        {
            if (this.IndexAutomatisme == 0)
            {
                // The default label is the translated word plus the counter from Parametres, which
                // btnOK_Click increments after a successful insert.
                this.txtLibelle.Text = Langues.GetTraduction("strAutomatisme") + " " + Parametres.GetIndex("Automatismes");
            }
            else
            {
                mdlDatabase database = new mdlDatabase();

                database.Requete("SELECT * FROM Automatismes WHERE IdAutomatisme = " + this.IndexAutomatisme);

                if (database.Read())
                {
                    this.txtLibelle.Text = database.GetString("Libelle");

                    // The column stores whether the automatism is active, while the checkbox means
                    // disabled, hence the negation.
                    this.chkDesactiver.Checked = !database.GetBool("Actif");

                    // The first condition gets operator 0; OperateurN links condition N+1 to the
                    // condition before it. Empty columns are skipped inside AjouteCondition.
                    this.AjouteCondition(database.GetString("Condition1"), 0);
                    this.AjouteCondition(database.GetString("Condition2"), database.GetInt("Operateur1"));
                    this.AjouteCondition(database.GetString("Condition3"), database.GetInt("Operateur2"));
                    this.AjouteCondition(database.GetString("Condition4"), database.GetInt("Operateur3"));

                    this.AjouteAction(database.GetString("Action1"), this.ucActions);
                    this.AjouteAction(database.GetString("Action2"), this.ucActions);

                    this.AjouteAction(database.GetString("ActionContraire1"), this.ucActionsContraires);
                    this.AjouteAction(database.GetString("ActionContraire2"), this.ucActionsContraires);
                }

                // Runs whether or not a row was found.
                database.Close();
            }

            // The window title follows the loaded or default label.
            this.Text = this.txtLibelle.Text;
        }

        /// <summary>
        /// Parses a 16-character encoded condition: characters 0-1 give the type, 4-5 and 6-7 two
        /// byte values, and 8-15 a long; characters 2-3 are not read. Strings of any other length
        /// are ignored. Exceptions are only written to the console, so a bad column drops that
        /// condition without telling the user.
        /// </summary>
        private void AjouteCondition(String strCondition, int operateur)
        {
            if (strCondition == "")
                return;

            try
            {
                if (strCondition.Length == 16)
                {
                    ucCondition condition = new ucCondition((TypesCondition)Outils.GetInt8(strCondition.Substring(0, 2)),
                                                                Outils.GetInt8(strCondition.Substring(4, 2)), Outils.GetInt8(strCondition.Substring(6, 2)),
                                                                Outils.GetLong(strCondition.Substring(8)), this.IndexCentrale, this.IndexAutomatisme);

                    this.ucConditions.AjouteCondition(condition, (TypesOperateur)operateur);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Parses a 12-character encoded action: characters 0-1 give the type, and 4-7 and 8-11 two
        /// 16-bit values; characters 2-3 are not read. Other lengths are ignored, and exceptions
        /// only go to the console.
        /// </summary>
        private void AjouteAction(String strAction, ucListe ctrlAction)
        {
            if (strAction == "")
                return;

            try
            {
                if (strAction.Length == 12)
                {
                    ucAction action = new ucAction((TypesAction)Outils.GetInt8(strAction.Substring(0, 2)),
                                                        Outils.GetInt16(strAction.Substring(4, 4)), Outils.GetInt16(strAction.Substring(8)), this.IndexCentrale);

                    ctrlAction.AjouteAction(action);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btnAjouterCondition_Click(object sender, EventArgs e)
        {
            // The condition is appended only if the dialog returns OK; cancelling discards it.
            ucCondition condition = new ucCondition(this.IndexCentrale, this.IndexAutomatisme);
            FrmCondition frmCondition = new FrmCondition(condition, false);

            if (frmCondition.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ucConditions.AjouteCondition(condition);

                this.UpdateControls();
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void UpdateControls()
        {
            // The limits of 4 conditions and 2 actions match the Condition1-4 and Action1-2
            // columns. Reverse actions are limited to 2 as well, matching ActionContraire1-2.
            this.btnAjouterCondition.Enabled = (this.ucConditions.ConditionCount < 4);
            this.btnAction.Enabled = (this.ucActions.ActionCount < 2);
            this.btnActionsContraires.Enabled = (this.ucActionsContraires.ActionCount < 2);
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            ucAction action = new ucAction(this.IndexCentrale);
            FrmAction frmAction = new FrmAction(action, false);

            if (frmAction.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ucActions.AjouteAction(action);

                this.UpdateControls();
            }
        }

        private void btnActionsContraires_Click(object sender, EventArgs e)
        {
            ucAction action = new ucAction(this.IndexCentrale);
            FrmAction frmAction = new FrmAction(action, false);

            if (frmAction.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ucActionsContraires.AjouteAction(action);

                this.UpdateControls();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase database = new mdlDatabase();

            try
            {
                // Single quotes are doubled so the label can sit inside a SQL string literal.
                string libelle = this.txtLibelle.Text.Replace("'", "''");

                if (this.IndexAutomatisme == 0)
                {
                    // Asks for a new IdAutomatismeCentrale among this centrale's rows; this number
                    // is separate from the global IdAutomatisme key.
                    long Index = database.GetNouvelIndex("SELECT IdAutomatismeCentrale FROM Automatismes WHERE IdCentrale = " + this.IndexCentrale, "IdAutomatismeCentrale");

                    // List positions map one to one onto the numbered columns. A false result
                    // leaves the form open with nothing else changed, and finally still closes the
                    // connection.
                    if (database.RequeteBase("INSERT INTO Automatismes (Libelle,IdAutomatismeCentrale,Actif,Condition1,Condition2,Condition3,Condition4,Operateur1,Operateur2,Operateur3,Action1,Action2,ActionContraire1,ActionContraire2,IdCentrale) VALUES ('" + libelle + "'," +
                                                Index + "," +
                                                    (this.chkDesactiver.Checked? 0 : 1) + ",'" +
                                                this.ucConditions.GetCondition(1) + "','" + this.ucConditions.GetCondition(2) + "','" + this.ucConditions.GetCondition(3) + "','" + this.ucConditions.GetCondition(4) + "'," +
                                                this.ucConditions.GetOperateur(1) + "," + this.ucConditions.GetOperateur(2) + "," + this.ucConditions.GetOperateur(3) + ",'" +
                                                this.ucActions.GetAction(1) + "','" + this.ucActions.GetAction(2) + "','" +
                                                this.ucActionsContraires.GetAction(1) + "','" + this.ucActionsContraires.GetAction(2) + "'," + this.IndexCentrale + ")") == false)
                        return;

                    // Reads back the key of the inserted row, so the tree node uses it and any
                    // later save from this form takes the UPDATE branch.
                    this.IndexAutomatisme = (int)database.GetIndex("Automatismes", "IdAutomatisme");
                    
                    Parametres.IncIndex("Automatismes");

                    // Tag holds the int id, the same format the constructor casts when the node is
                    // opened again.
                    this.Node = new TreeNode(this.txtLibelle.Text);
                    this.Node.Tag = this.IndexAutomatisme;
                    this.Node.Name = "Automatisme" + this.Node.Tag;

                    this.ParentNode.Nodes.Add(this.Node);
                    this.ParentNode.ExpandAll();
                }
                else
                {
                    // The UPDATE leaves IdAutomatismeCentrale and IdCentrale unchanged.
                    if (database.RequeteBase("UPDATE Automatismes SET Libelle = '" + libelle + "',Actif = " + (this.chkDesactiver.Checked ? 0 : 1) + ",Condition1 = '" + this.ucConditions.GetCondition(1) + "',Condition2 = '" + this.ucConditions.GetCondition(2) + "',Condition3 = '" + this.ucConditions.GetCondition(3) + "',Condition4 = '" + this.ucConditions.GetCondition(4) + "',Operateur1 = " +
                                                this.ucConditions.GetOperateur(1) + ",Operateur2 = " + this.ucConditions.GetOperateur(2) + ",Operateur3 = " + this.ucConditions.GetOperateur(3) + ",Action1 = '" +
                                                this.ucActions.GetAction(1) + "',Action2 = '" + this.ucActions.GetAction(2) + "',ActionContraire1 = '" +
                                                this.ucActionsContraires.GetAction(1) + "',ActionContraire2 = '" + this.ucActionsContraires.GetAction(2) + "' WHERE IdAutomatisme = " + this.IndexAutomatisme) == false)
                        return;

                    this.Node.Text = this.txtLibelle.Text;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The error is shown and the form stays open, so the user can correct the input
                // and save again.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every path, including the early returns when a query returns false.
                database.Close();
            }

            // Panels are refreshed only after a successful save; an exception or a false return
            // from the query skips it.
            srvCommunication.MajCentrales();

            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutomatisme));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnAjouterCondition = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtLibelle = new ucTextBox();
            this.ucConditions = new ucListe();
            this.ucActions = new ucListe();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAction = new System.Windows.Forms.Button();
            this.ucActionsContraires = new ucListe();
            this.label3 = new System.Windows.Forms.Label();
            this.btnActionsContraires = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkDesactiver = new System.Windows.Forms.CheckBox();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnAjouterCondition
            // 
            resources.ApplyResources(this.btnAjouterCondition, "btnAjouterCondition");
            this.btnAjouterCondition.Name = "btnAjouterCondition";
            this.btnAjouterCondition.UseVisualStyleBackColor = true;
            this.btnAjouterCondition.Click += new System.EventHandler(this.btnAjouterCondition_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtLibelle);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            // 
            // ucConditions
            // 
            resources.ApplyResources(this.ucConditions, "ucConditions");
            this.ucConditions.BackColor = System.Drawing.Color.White;
            this.ucConditions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucConditions.Name = "ucConditions";
            // 
            // ucActions
            // 
            resources.ApplyResources(this.ucActions, "ucActions");
            this.ucActions.BackColor = System.Drawing.Color.White;
            this.ucActions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucActions.Name = "ucActions";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnAction
            // 
            resources.ApplyResources(this.btnAction, "btnAction");
            this.btnAction.Name = "btnAction";
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // ucActionsContraires
            // 
            resources.ApplyResources(this.ucActionsContraires, "ucActionsContraires");
            this.ucActionsContraires.BackColor = System.Drawing.Color.White;
            this.ucActionsContraires.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucActionsContraires.Name = "ucActionsContraires";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnActionsContraires
            // 
            resources.ApplyResources(this.btnActionsContraires, "btnActionsContraires");
            this.btnActionsContraires.Name = "btnActionsContraires";
            this.btnActionsContraires.UseVisualStyleBackColor = true;
            this.btnActionsContraires.Click += new System.EventHandler(this.btnActionsContraires_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Visor.Properties.Resources.Raccourci;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // chkDesactiver
            // 
            resources.ApplyResources(this.chkDesactiver, "chkDesactiver");
            this.chkDesactiver.Name = "chkDesactiver";
            this.chkDesactiver.UseVisualStyleBackColor = true;
            // 
            // FrmAutomatisme
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDesactiver);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ucActionsContraires);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnActionsContraires);
            this.Controls.Add(this.ucActions);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.ucConditions);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAjouterCondition);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutomatisme";
            this.ShowInTaskbar = false;
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
