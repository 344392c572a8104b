namespace Visor.UserControls {
    partial class ucMois {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMois));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblMois1 = new System.Windows.Forms.Label();
            this.lstMois1 = new Visor.ucDataGridView();
            this.Lundi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lstMois1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMois1
            // 
            this.lblMois1.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.lblMois1, "lblMois1");
            this.lblMois1.Name = "lblMois1";
            // 
            // lstMois1
            // 
            this.lstMois1.AllowUserToAddRows = false;
            this.lstMois1.AllowUserToDeleteRows = false;
            this.lstMois1.AllowUserToResizeColumns = false;
            this.lstMois1.AllowUserToResizeRows = false;
            this.lstMois1.BackgroundColor = System.Drawing.Color.White;
            this.lstMois1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstMois1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.lstMois1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstMois1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Lundi,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.lstMois1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.lstMois1, "lstMois1");
            this.lstMois1.MultiSelect = false;
            this.lstMois1.Name = "lstMois1";
            this.lstMois1.ReadOnly = true;
            this.lstMois1.RowHeadersVisible = false;
            this.lstMois1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.lstMois1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.lstMois1_CellMouseDown);
            this.lstMois1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstMois1_MouseUp);
            this.lstMois1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstMois1_CellMouseEnter);
            this.lstMois1.SelectionChanged += new System.EventHandler(this.lstMois1_SelectionChanged);
            // 
            // Lundi
            // 
            resources.ApplyResources(this.Lundi, "Lundi");
            this.Lundi.Name = "Lundi";
            this.Lundi.ReadOnly = true;
            this.Lundi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ucMois
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMois1);
            this.Controls.Add(this.lstMois1);
            this.Name = "ucMois";
            ((System.ComponentModel.ISupportInitialize)(this.lstMois1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMois1;
        private ucDataGridView lstMois1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lundi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    }
}
