/*
 * Dialog for editing one identifier record. The constructor loads the type list and the record,
 * along with its holder's name if one is set. Detach and assign only change the pending holder id
 * in IndexUtilisateur and swap which group box is visible. OK compares that pending id with the
 * loaded Identifiant.IdUtilisateur, rewrites the link rows only when they differ, and always saves
 * the type and status. After a successful save it calls srvCommunication.MajCentrales and closes
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Visor
{
    public class FrmIdentifiant : Visor.ucForm
    {
        private System.ComponentModel.IContainer components;
		public Identifiant Identifiant;
		private System.Windows.Forms.ComboBox cboStatut;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private Visor.ucTextBox txtNumero;
		private System.Windows.Forms.GroupBox grpUtilisateur;
		private System.Windows.Forms.Button btnSupprimer;
		private Visor.ucTextBox txtPrenom;
		private System.Windows.Forms.Label label5;
		private Visor.ucTextBox txtNom;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Pending holder id: 0 means no holder. It starts as the loaded IdUtilisateur and is
		/// changed by the detach and assign buttons until OK saves it.
		/// </summary>
		private int IndexUtilisateur;
		private System.Windows.Forms.GroupBox grpNonAttribue;
		private System.Windows.Forms.Button btnAttribuer;
		private System.Windows.Forms.Label label6;
		private Button btnVoirUtilisateur;

		public FrmIdentifiant(int idIdentifiant)
		{
			InitializeComponent();
			// Statuses must be loaded before ChargementIdentifiant, which selects one by index.
			ChargementStatuts();
			ChargementIdentifiant(idIdentifiant);
			// Read-only users can still open and browse the dialog, but the save and detach
			// buttons are hidden, so nothing can be written.
			if (Droits.IsReadOnly("FrmIdentifiants"))
			{
				this.btnOK.Visible = false;
				this.btnSupprimer.Visible = false;
			}
			this.Text = this.txtNumero.Text;
		}

		/// <summary>
		/// The insertion order is the stored value: the status stored as 0 is the first entry, 1
		/// the second and 2 the third, so reordering these lines would remap existing data.
		/// </summary>
		private void ChargementStatuts()
		{
			cboStatut.Items.Add(Identifiant.strEnService);
			cboStatut.Items.Add(Identifiant.strSuspendu);
			cboStatut.Items.Add(Identifiant.strVolé);

		}

		private void ChargementIdentifiant(int idIdentifiant)
		{
			mdlDatabase BDD = new mdlDatabase();
			foreach (TypeIdentifiant type in BDD.GetTypesIdentifiants())
			{
				this.cboType.Items.Add(type);
			}
			this.cboType.SelectedIndex = 0;
			this.Identifiant = new Identifiant(idIdentifiant);
			BDD.Requete("SELECT Identifiants.*, TypesIdentifiant.Libelle " +
				"FROM TypesIdentifiant INNER JOIN Identifiants ON Identifiants.Type = TypesIdentifiant.IdTypeIdentifiant " +
				"WHERE Identifiants.IdIdentifiant = " + idIdentifiant);
			// If no row matches the id, the record keeps its constructor values.
			if (BDD.Read())
			{
				this.Identifiant.Numero = BDD.GetLong("Numero");
				this.Identifiant.Type = BDD.GetInt("Type");
				this.Identifiant.LibelleType = BDD.GetString("Libelle");
				this.Identifiant.IdUtilisateur = BDD.GetInt("IdUtilisateur");
				this.IndexUtilisateur = this.Identifiant.IdUtilisateur;
				this.Identifiant.Statut = BDD.GetInt("Statut");
			}

			// A positive holder id shows the holder group; zero or less shows the unassigned
			// group.
			if (this.IndexUtilisateur > 0)
			{
				this.grpUtilisateur.Visible = true;
				BDD.Requete("SELECT Nom,Prenom FROM Utilisateurs WHERE IdUtilisateur = " + this.IndexUtilisateur);
				if (BDD.Read())
				{
					this.Identifiant.NomPorteur = BDD.GetString("Nom");
					this.Identifiant.PrenomPorteur = BDD.GetString("Prenom");
					this.txtNom.Text = Utilisateur.GetNom(this.IndexUtilisateur, this.Identifiant.NomPorteur, this.Identifiant.PrenomPorteur);
					this.txtPrenom.Text = this.Identifiant.PrenomPorteur;
				}
			}
			else
				this.grpNonAttribue.Visible = true;

			BDD.Close();

			this.txtNumero.Text = this.Identifiant.Numero.ToString();
			this.cboType.Text = this.Identifiant.LibelleType;
			this.IndexUtilisateur = this.Identifiant.IdUtilisateur;
			// Statut is used directly as a list index, so it must be 0, 1 or 2.
			this.cboStatut.SelectedIndex = this.Identifiant.Statut;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			mdlDatabase BDD = new mdlDatabase();
			try
			{
				this.Identifiant.Type = ((TypeIdentifiant)this.cboType.SelectedItem).Index;
				this.Identifiant.Statut = this.cboStatut.SelectedIndex;
				this.Identifiant.NomPorteur = this.txtNom.Text;
				this.Identifiant.PrenomPorteur = this.txtPrenom.Text;

				// Links are rewritten only when the holder changed. The old link row is deleted
				// first, the id is then updated, and a new link is inserted only for a real
				// holder; for example, detaching sets 0, deletes the link and inserts nothing.
				if (this.Identifiant.IdUtilisateur != this.IndexUtilisateur)
				{
					this.Identifiant.IdUtilisateur = this.IndexUtilisateur;
					BDD.RequeteBase("DELETE FROM IdentifiantsUtilisateurs WHERE IdIdentifiant = " + this.Identifiant.Index);
					BDD.RequeteBase("UPDATE Identifiants SET IdUtilisateur = " + this.IndexUtilisateur + 
						" WHERE IdIdentifiant = " + this.Identifiant.Index);
					if (this.IndexUtilisateur > 0)
						BDD.RequeteBase("INSERT INTO IdentifiantsUtilisateurs (IdUtilisateur,IdIdentifiant) VALUES (" +
							this.IndexUtilisateur + "," + this.Identifiant.Index + ")");
				}

				// A failed update or exception returns before DialogResult is set, so the dialog
				// stays open. The finally block still closes the connection.
				if (!BDD.RequeteBase("UPDATE Identifiants SET Type = " + this.Identifiant.Type + 
					",Statut = " + this.Identifiant.Statut + " WHERE IdIdentifiant = " + this.Identifiant.Index))
					return;
			}
			catch
			{
				return;
			}
			finally
			{
				BDD.Close();
			}

			// Runs only after every write succeeded.
			srvCommunication.MajCentrales();
			this.DialogResult = DialogResult.OK;
		}

		private void btnSupprimer_Click(object sender, System.EventArgs e)
		{
			// Only the pending state changes; the database is untouched until OK.
			this.IndexUtilisateur = 0;
			this.grpUtilisateur.Visible = false;
			this.grpNonAttribue.Visible = true;
		}

		private void btnVoirUtilisateur_Click(object sender, EventArgs e)
		{
			FrmUtilisateur frm = new FrmUtilisateur(this.IndexUtilisateur);
			// The names are refreshed only if the holder's own form was confirmed.
			if (frm.ShowDialog() == DialogResult.OK)
			{
				this.txtNom.Text = frm.Utilisateur.GetNom();
				this.txtPrenom.Text = frm.Utilisateur.Prenom;
			}
		}

		private void btnAttribuer_Click(object sender, System.EventArgs e)
		{
			FrmUtilisateurs frm = new FrmUtilisateurs();
			frm.CenterScreen();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				this.grpNonAttribue.Visible = false;
				this.grpUtilisateur.Visible = true;
				// The chosen user becomes the pending holder; it is saved only by OK.
				this.IndexUtilisateur = frm.Utilisateur.Index;
				this.txtNom.Text = frm.Utilisateur.GetNom();
				this.txtPrenom.Text = frm.Utilisateur.Prenom;
			}
		}


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIdentifiant));
            this.cboStatut = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.txtNumero = new Visor.ucTextBox();
            this.grpUtilisateur = new System.Windows.Forms.GroupBox();
            this.btnVoirUtilisateur = new System.Windows.Forms.Button();
            this.btnSupprimer = new System.Windows.Forms.Button();
            this.txtPrenom = new Visor.ucTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNom = new Visor.ucTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grpNonAttribue = new System.Windows.Forms.GroupBox();
            this.btnAttribuer = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.grpUtilisateur.SuspendLayout();
            this.grpNonAttribue.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboStatut
            // 
            this.cboStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatut.FormattingEnabled = true;
            resources.ApplyResources(this.cboStatut, "cboStatut");
            this.cboStatut.Name = "cboStatut";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.Name = "cboType";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // txtNumero
            // 
            resources.ApplyResources(this.txtNumero, "txtNumero");
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.ReadOnly = true;
            // 
            // grpUtilisateur
            // 
            this.grpUtilisateur.Controls.Add(this.btnVoirUtilisateur);
            this.grpUtilisateur.Controls.Add(this.btnSupprimer);
            this.grpUtilisateur.Controls.Add(this.txtPrenom);
            this.grpUtilisateur.Controls.Add(this.label5);
            this.grpUtilisateur.Controls.Add(this.txtNom);
            this.grpUtilisateur.Controls.Add(this.label2);
            resources.ApplyResources(this.grpUtilisateur, "grpUtilisateur");
            this.grpUtilisateur.Name = "grpUtilisateur";
            this.grpUtilisateur.TabStop = false;
            // 
            // btnVoirUtilisateur
            // 
            resources.ApplyResources(this.btnVoirUtilisateur, "btnVoirUtilisateur");
            this.btnVoirUtilisateur.Name = "btnVoirUtilisateur";
            this.btnVoirUtilisateur.UseVisualStyleBackColor = true;
            this.btnVoirUtilisateur.Click += new System.EventHandler(this.btnVoirUtilisateur_Click);
            // 
            // btnSupprimer
            // 
            resources.ApplyResources(this.btnSupprimer, "btnSupprimer");
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // txtPrenom
            // 
            resources.ApplyResources(this.txtPrenom, "txtPrenom");
            this.txtPrenom.Name = "txtPrenom";
            this.txtPrenom.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtNom
            // 
            resources.ApplyResources(this.txtNom, "txtNom");
            this.txtNom.Name = "txtNom";
            this.txtNom.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // grpNonAttribue
            // 
            this.grpNonAttribue.Controls.Add(this.btnAttribuer);
            this.grpNonAttribue.Controls.Add(this.label6);
            resources.ApplyResources(this.grpNonAttribue, "grpNonAttribue");
            this.grpNonAttribue.Name = "grpNonAttribue";
            this.grpNonAttribue.TabStop = false;
            // 
            // btnAttribuer
            // 
            resources.ApplyResources(this.btnAttribuer, "btnAttribuer");
            this.btnAttribuer.Name = "btnAttribuer";
            this.btnAttribuer.UseVisualStyleBackColor = true;
            this.btnAttribuer.Click += new System.EventHandler(this.btnAttribuer_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // FrmIdentifiant
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.Controls.Add(this.grpUtilisateur);
            this.Controls.Add(this.grpNonAttribue);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.cboStatut);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIdentifiant";
            this.ShowInTaskbar = false;
            this.grpUtilisateur.ResumeLayout(false);
            this.grpUtilisateur.PerformLayout();
            this.grpNonAttribue.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion
    }
}
