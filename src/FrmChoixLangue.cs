/*
 * Lets the user choose the interface language at startup, or applies a saved choice without
 * showing anything. The static Cultures array is built once: the default resource language comes
 * first, then one culture for each subfolder of the program folder that holds this assembly's
 * satellite resources. ChoixLangue reads the saved index and applies it if it falls inside
 * Cultures; otherwise it shows the dialog. In the dialog, OK applies the selected entry and saves
 * its index only when "Ne plus demander" is checked. The saved value is a position in Cultures, so
 * adding or removing a language folder changes which language an index points to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Choix de la langue au démarrage. La langue enregistrée dans la base des installations est
    /// appliquée sans rien afficher ; -1 (ou une valeur inconnue) fait poser la question.
    /// </summary>
    public class FrmChoixLangue : ucForm
    {
        /// <summary>
        /// Langues des ressources ; la valeur enregistrée est la position dans cette liste
        /// </summary>
        private static readonly CultureInfo[] Cultures = ChargementCultures();

        private System.ComponentModel.IContainer components = null;
        private Label lblLangue;
        private ListBox lstLangues;
        private CheckBox chkNePlusDemander;
        private Button btnOK;
        private Button btnAnnuler;

        public FrmChoixLangue()
        {
            InitializeComponent();

            // Entries are added in Cultures order, so a list index is also an index into Cultures,
            // which btnOK_Click relies on.
            foreach (CultureInfo culture in Cultures)
                lstLangues.Items.Add(culture.NativeName);
            // Cultures always holds at least the default language, so index 0 exists and the
            // dialog opens with a selection.
            lstLangues.SelectedIndex = 0;
        }

        /// <summary>
        /// Langue des ressources neutres (LangueDefaut), puis celle de chaque assembly satellite
        /// posée à côté du programme, par ordre de nom
        /// </summary>
        private static CultureInfo[] ChargementCultures()
        {
            // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture such
            // as fr-FR, which AppliqueLangue needs.
            List<CultureInfo> cultures = new List<CultureInfo> { CultureInfo.CreateSpecificCulture(Properties.Resources.LangueDefaut) };
            string[] dossiers = Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory);
            // The ordinal sort keeps the folder order, and so each saved index, from depending on
            // enumeration order or on the current culture: folders "en" and "de" always give index
            // 1 to de and index 2 to en.
            Array.Sort(dossiers, StringComparer.Ordinal);
            foreach (string dossier in dossiers)
            {
                // A folder counts only when it holds "<assembly name>.resources.dll", the
                // satellite assembly for this program.
                if (!File.Exists(Path.Combine(dossier, typeof(FrmChoixLangue).Assembly.GetName().Name + ".resources.dll")))
                    continue;
                try
                {
                    // The folder name is read as a culture name; a name that is not a culture
                    // throws CultureNotFoundException, and the catch below skips that folder.
                    CultureInfo culture = CultureInfo.CreateSpecificCulture(Path.GetFileName(dossier));
                    // Names are compared after they are made specific, so a folder "fr" next to a
                    // default of fr yields fr-FR again and is not added twice.
                    if (!cultures.Exists(c => c.Name == culture.Name))
                        cultures.Add(culture);
                }
                catch (CultureNotFoundException) { }
            }
            return cultures.ToArray();
        }

        /// <summary>
        /// Applique la langue enregistrée, ou la fait choisir si aucune ne l'est
        /// </summary>
        /// <returns>Cancel si l'utilisateur abandonne : le programme s'arrête</returns>
        public DialogResult ChoixLangue()
        {
            int langue = Parametres.GetLangueDefaut();
            // A saved -1, or an index beyond the languages found now, fails this test and leads to
            // the dialog.
            if (langue >= 0 && langue < Cultures.Length)
            {
                AppliqueLangue(langue);
                return DialogResult.OK;
            }

            // Every result other than OK, including Escape through CancelButton or closing the
            // window, becomes Cancel.
            return ShowDialog() == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// La culture est spécifique (fr-FR et non fr) : les formats de dates et RegionInfo l'exigent
        /// </summary>
        private static void AppliqueLangue(int langue)
        {
            Langues.CurrentCultureInfo = Cultures[langue];
            Thread.CurrentThread.CurrentUICulture = Cultures[langue];
            Thread.CurrentThread.CurrentCulture = Cultures[langue];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstLangues.SelectedIndex < 0)
                return;

            // The selected index is used directly as the position in Cultures, matching the
            // constructor's fill order.
            AppliqueLangue(lstLangues.SelectedIndex);
            if (chkNePlusDemander.Checked)
                Parametres.SetLangueDefaut(lstLangues.SelectedIndex);

            // Setting DialogResult closes the modal form and makes ShowDialog in ChoixLangue
            // return OK.
            DialogResult = DialogResult.OK;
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
            this.lblLangue = new System.Windows.Forms.Label();
            this.lstLangues = new System.Windows.Forms.ListBox();
            this.chkNePlusDemander = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLangue
            // 
            this.lblLangue.AutoSize = true;
            this.lblLangue.Location = new System.Drawing.Point(12, 12);
            this.lblLangue.Name = "lblLangue";
            this.lblLangue.Text = "Langue :";
            // 
            // lstLangues
            // 
            this.lstLangues.Location = new System.Drawing.Point(12, 32);
            this.lstLangues.Name = "lstLangues";
            this.lstLangues.Size = new System.Drawing.Size(260, 95);
            this.lstLangues.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // chkNePlusDemander
            // 
            this.chkNePlusDemander.AutoSize = true;
            this.chkNePlusDemander.Location = new System.Drawing.Point(12, 136);
            this.chkNePlusDemander.Name = "chkNePlusDemander";
            this.chkNePlusDemander.Text = "Ne plus demander";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 164);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(197, 164);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.Text = "Annuler";
            // 
            // FrmChoixLangue
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(284, 199);
            this.Controls.Add(this.lblLangue);
            this.Controls.Add(this.lstLangues);
            this.Controls.Add(this.chkNePlusDemander);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChoixLangue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choix de la langue";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
