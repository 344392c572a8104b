/*
 * Dialog for choosing an image file and a label for a plan, then saving both to the database. The
 * constructor shows the given plan; a plan with Index 0 counts as new and opens the file picker at
 * once. On OK, a new plan first gets an image row, then a plan row pointing to that image. An
 * existing plan gets its label updated, and its stored image rewritten only if the picture was
 * replaced here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Visor
{
    public class FrmPlan :ucForm
    {
        public FrmPlan(ucPlan plan)
        {
            InitializeComponent();
            Plan = plan;

            ChargementPlan();
        }

        public ucPlan Plan;
        /// <summary>
        /// Set only after a file loads without error, so OK can skip rewriting the image when only
        /// the label changed.
        /// </summary>
        bool ModificationImage = false;

        void ChargementPlan()
        {
            // Index 0 marks an unsaved plan, so there is nothing to show and the picker opens
            // directly.
            if (Plan.Index == 0)
            {
                RecherchePlan();
                return;
            }
            txtLibelle.Text = Plan.Libelle;
            picPlan.Image = Plan.Image;
            txtLibelle.SelectAll();
            txtLibelle.Focus();
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            RecherchePlan();
        }
        void RecherchePlan()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            dlg.Filter = Langues.GetTraduction("strFichierImage") + " |*.jpg;*.bmp;*.gif;*.png";
            if(dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    picPlan.Image = Image.FromFile(dlg.FileName);
                    if (txtLibelle.Text == "")
                    {
                        // Filled only when the label is empty, so a typed label is kept; the last
                        // four characters are cut, e.g. "salle.png" gives "salle".
                        txtLibelle.Text = dlg.SafeFileName.Substring(0, dlg.SafeFileName.Length - 4);
                    }
                    ModificationImage = true;
                    txtLibelle.SelectAll();
                    txtLibelle.Focus();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // OK follows whether an image is shown, whether the pick succeeded, failed or was
            // cancelled.
            btnOK.Enabled = picPlan.Image != null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mdlDatabase db = new mdlDatabase();
            try
            {
                if (Plan.Index == 0)
                {
                    ImagePlan image = new ImagePlan(0, picPlan.Image, txtLibelle.Text);
                    // Quotes in the label are doubled for the SQL literal; the image is passed for
                    // the ? placeholder.
                    db.AjouteImage("INSERT INTO ImagesPlans (Libelle,ImagePlan) VALUES ('" + (image.Libelle ?? "").Replace("'", "''") + "',?)", image.Image);
                    // The image id must be known before the plan row is inserted, because that row
                    // stores it.
                    image.Index = db.GetIndex("ImagesPlans", "IdImage");
                    ImagesPlans.Add(image);

                    db.RequeteBase("INSERT INTO Plans (Libelle,IdImage) VALUES ('" + (image.Libelle ?? "").Replace("'", "''") + "'," + image.Index + ")");
                    Plan.MiseAJourPlan(db.GetIndex("Plans", "IdPlan"), image, image.Libelle);
                }
                else
                {
                    Plan.ImagePlan.Image = picPlan.Image;

                    // The UPDATE statements below read Plan.Libelle, so they run after
                    // MiseAJourPlan receives the typed label.
                    Plan.MiseAJourPlan(Plan.Index, Plan.ImagePlan, txtLibelle.Text);
                    if (ModificationImage)
                    {
                        db.AjouteImage("UPDATE ImagesPlans SET Libelle = '" + (Plan.Libelle ?? "").Replace("'", "''") + "', ImagePlan = ? WHERE IdImage = " + Plan.ImagePlan.Index, picPlan.Image);
                    }
                    // If the plan update reports failure, the dialog stays open with no result
                    // set.
                    if (!db.RequeteBase("UPDATE Plans SET Libelle = '" + (Plan.Libelle ?? "").Replace("'", "''") + "' WHERE IdPlan = " + Plan.Index))
                    {
                        return;
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return and exceptions.
                db.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Visor.FrmPlan));
            this.picPlan = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLibelle = new Visor.ucTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPlan)).BeginInit();
            this.SuspendLayout();
            // 
            // picPlan
            // 
            this.picPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picPlan, "picPlan");
            this.picPlan.Name = "picPlan";
            this.picPlan.TabStop = false;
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
            // btnRechercher
            // 
            resources.ApplyResources(this.btnRechercher, "btnRechercher");
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            // 
            // FrmPlan
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.picPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPlan";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picPlan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private PictureBox picPlan;
        private Button btnOK;
        private Button btnAnnuler;
        private Button btnRechercher;
        private Label label1;
        private ucTextBox txtLibelle;
    }
}
