namespace Visor
{
    partial class FrmEditionSynoptique
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditionSynoptique));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnConfigurationDefaut = new System.Windows.Forms.Button();
            this.cboElements = new System.Windows.Forms.ComboBox();
            this.lstElements = new System.Windows.Forms.DataGridView();
            this.IndexElt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Libelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.lstPlans = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnAjouterPlan = new System.Windows.Forms.ToolStripButton();
            this.btnModifier = new System.Windows.Forms.ToolStripButton();
            this.btnSupprimer = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstElements)).BeginInit();
            this.lstPlans.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnRechercher);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.SizeChanged += new System.EventHandler(this.splitContainer2_Panel2_SizeChanged);
            // 
            // btnRechercher
            // 
            resources.ApplyResources(this.btnRechercher, "btnRechercher");
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnConfigurationDefaut);
            this.splitContainer1.Panel1.Controls.Add(this.cboElements);
            this.splitContainer1.Panel1.Controls.Add(this.lstElements);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            // 
            // btnConfigurationDefaut
            // 
            resources.ApplyResources(this.btnConfigurationDefaut, "btnConfigurationDefaut");
            this.btnConfigurationDefaut.Name = "btnConfigurationDefaut";
            this.btnConfigurationDefaut.UseVisualStyleBackColor = true;
            this.btnConfigurationDefaut.Click += new System.EventHandler(this.btnConfigurationDefaut_Click);
            // 
            // cboElements
            // 
            this.cboElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboElements.FormattingEnabled = true;
            this.cboElements.Items.AddRange(new object[] {
            resources.GetString("cboElements.Items"),
            resources.GetString("cboElements.Items1"),
            resources.GetString("cboElements.Items2"),
            resources.GetString("cboElements.Items3")});
            resources.ApplyResources(this.cboElements, "cboElements");
            this.cboElements.Name = "cboElements";
            this.cboElements.SelectedIndexChanged += new System.EventHandler(this.cboElements_SelectedIndexChanged);
            // 
            // lstElements
            // 
            this.lstElements.AllowUserToAddRows = false;
            this.lstElements.AllowUserToDeleteRows = false;
            this.lstElements.AllowUserToResizeRows = false;
            resources.ApplyResources(this.lstElements, "lstElements");
            this.lstElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IndexElt,
            this.Libelle});
            this.lstElements.MultiSelect = false;
            this.lstElements.Name = "lstElements";
            this.lstElements.ReadOnly = true;
            this.lstElements.RowHeadersVisible = false;
            this.lstElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstElements.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.lstElements_CellMouseDown);
            // 
            // IndexElt
            // 
            resources.ApplyResources(this.IndexElt, "IndexElt");
            this.IndexElt.Name = "IndexElt";
            this.IndexElt.ReadOnly = true;
            // 
            // Libelle
            // 
            resources.ApplyResources(this.Libelle, "Libelle");
            this.Libelle.Name = "Libelle";
            this.Libelle.ReadOnly = true;
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.LineColor = global::System.Drawing.SystemColors.ControlLight;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            // 
            // lstPlans
            // 
            resources.ApplyResources(this.lstPlans, "lstPlans");
            this.lstPlans.ImageScalingSize = new System.Drawing.Size(64, 64);
            this.lstPlans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.btnAjouterPlan,
            this.btnModifier,
            this.btnSupprimer});
            this.lstPlans.Name = "lstPlans";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Blue;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // btnAjouterPlan
            // 
            this.btnAjouterPlan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnAjouterPlan, "btnAjouterPlan");
            this.btnAjouterPlan.Name = "btnAjouterPlan";
            this.btnAjouterPlan.Click += new System.EventHandler(this.btnAjouterPlan_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnModifier, "btnModifier");
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // FrmEditionSynoptique
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.lstPlans);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditionSynoptique";
            this.PleinEcran = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEditionSynoptique_FormClosing);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstElements)).EndInit();
            this.lstPlans.ResumeLayout(false);
            this.lstPlans.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip lstPlans;
        private System.Windows.Forms.ToolStripButton btnAjouterPlan;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView lstElements;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ComboBox cboElements;
        private System.Windows.Forms.DataGridViewTextBoxColumn IndexElt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Libelle;
        private System.Windows.Forms.ToolStripButton btnModifier;
        private System.Windows.Forms.ToolStripButton btnSupprimer;
        private System.Windows.Forms.Button btnConfigurationDefaut;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnRechercher;

    }
}
