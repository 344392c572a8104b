using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Reflection;

namespace Visor {
    public partial class FrmPrintPreview : PrintPreviewDialog {

        public FrmPrintPreview() {

            this.InitializeComponent();
            Icon = Visor.Properties.Resources.icone;
            Text = Langues.GetTraduction("strPrintPreview");
            this.ShowInTaskbar = false;

            // Get the type
            Type thisType = typeof(PrintPreviewDialog);

            // Get the fieldinfo
            FieldInfo fieldInfo = thisType.GetField("toolStrip1", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fieldInfo == null) { // Mono : pas de champ toolStrip1, barre d'origine conservée, son bouton d'impression (le premier) relié au nôtre
                // L'aperçu de Mono laisse au document son contrôleur d'aperçu : l'impression passe par celui
                // par défaut, puis l'aperçu retrouve le sien
                foreach (Control c in Controls)
                    if (c is ToolBar) ((ToolBar)c).ButtonClick += (s, e) => {
                        if (e.Button != ((ToolBar)c).Buttons[0]) return;
                        PrintController apercu = Document.PrintController;
                        Document.PrintController = new StandardPrintController();
                        PrintPreview_Click(s, e);
                        Document.PrintController = apercu;
                    };
                this.ShowInTaskbar = true; return;
            }

            // Get the toolstrip
            ToolStrip toolStrip = (ToolStrip)fieldInfo.GetValue(this);

            // get the Toolstripbutton control
            ToolStripButton toolStripButton = (ToolStripButton)toolStrip.Items[0];

            // make it invisible
            toolStripButton.Visible = false;

            // Takes the place of the hidden stock print button at index 0, which prints without
            // asking, with one that opens a printer dialog first and keeps its tooltip.
            btnPrint = new ToolStripButton();
            btnPrint.ToolTipText = toolStripButton.ToolTipText;
            btnPrint.ImageIndex = 0;
            toolStrip.Items.Insert(0, btnPrint);
            ((ToolStripButton)toolStrip.Items[0]).Click += new System.EventHandler(this.PrintPreview_Click);
            this.ShowInTaskbar = true;
        }

        void PrintPreview_Click(object sender, EventArgs e) {

            PrintDialog d = new PrintDialog();
            d.Document = Document;
            d.AllowSomePages = true;
            d.UseEXDialog = true;
            if (d.ShowDialog() == DialogResult.OK) {
                // Copying the chosen settings back makes Print use the printer and page range
                // picked in the dialog.
                Document.PrinterSettings = d.PrinterSettings;
                Document.Print();
            }
        }

        private void FrmPrintPreview_Load(object sender, EventArgs e) {
            WindowState = FormWindowState.Maximized;
        }
    }
}
