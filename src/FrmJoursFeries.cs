/*
 * Edits the list of special days kept in the ListesJoursSpeciaux row with id 1. The constructor
 * loads that row's ListeJours text into the year control, and each radio button sets the color the
 * control paints with. The import button adds days read from a holiday file, and OK writes the
 * control's periods back to the same row before calling srvCommunication.MajCentrales.
 * FichierOutlook is static, so the file search runs again only while no file has been found.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Visor.UserControls;

namespace Visor
{
	public class FrmJoursFeries : ucForm
	{
		private System.ComponentModel.IContainer components;
		private Visor.UserControls.ucAnnee ucAnnee1;

		private Label label1;
		private Button btnEffacer;
		private RadioButton rdNonRenouvelable;
		private RadioButton rdRenouvelable;
		private RadioButton rdEffacer;
		private Button btnOK;
		private Button btnAnnuler;
		private Button btnImporter;
		/// <summary>
		/// Set on OK before the update runs; it holds the saved text when DialogResult is OK.
		/// </summary>
		public string ListeJoursFeries = "";

		public FrmJoursFeries()
		{
			InitializeComponent();
			ChargementListe();
			// Checking this after loading raises rdNonRenouvelable_CheckedChanged, which sets the
			// control's paint color to this button's back color.
			rdNonRenouvelable.Checked = true;
			if (FichierOutlook == "")
				FichierOutlook = GetOutlookFileName();
			btnImporter.Visible = (FichierOutlook != "");
			btnOK.Visible = Droits.IsTotalControl("FrmJoursFeries");
		}

		void ChargementListe()
		{
			ListeJoursSpeciaux listeJours = null;
			mdlDatabase db = new mdlDatabase();
			db.Requete("SELECT Libelle,ListeJours FROM ListesJoursSpeciaux WHERE IdListeJoursSpeciaux = 1");
			if (db.Read())
			{
				listeJours = new ListeJoursSpeciaux(1, db.GetString("Libelle"), db.GetString("ListeJours"));
			}
			db.Close();

			// A missing row gives an empty period string to the control.
			ucAnnee1.Initialize(DateTime.Now.Month, DateTime.Now.Year, listeJours == null ? "" : listeJours.ListePeriodes);
		}

		private void btnEffacer_Click(object sender, EventArgs e)
		{
			ucAnnee1.EffacerTout();
		}

		private void rdNonRenouvelable_CheckedChanged(object sender, EventArgs e)
		{
			if (rdNonRenouvelable.Checked)
				ucAnnee1.UpdateColor(rdNonRenouvelable.BackColor);
		}

		private void rdRenouvelable_CheckedChanged(object sender, EventArgs e)
		{
			if (rdRenouvelable.Checked)
				ucAnnee1.UpdateColor(rdRenouvelable.BackColor);
		}

		private void rdEffacer_CheckedChanged(object sender, EventArgs e)
		{
			if (rdEffacer.Checked)
				ucAnnee1.UpdateColor(Color.White);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			mdlDatabase db = new mdlDatabase();
			try
			{
				ListeJoursFeries = ucAnnee1.GetPeriodes();
				// Single quotes are doubled so a quote stays inside the SQL literal; a failed
				// update leaves the dialog open.
				if (!db.RequeteBase("UPDATE ListesJoursSpeciaux SET ListeJours = '" + (ListeJoursFeries ?? "").Replace("'", "''") + "' WHERE IdListeJoursSpeciaux = 1"))
					return;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				return;
			}
			finally
			{
				db.Close();
			}
			// The control units are updated only when the save succeeded.
			srvCommunication.MajCentrales();
			this.DialogResult = DialogResult.OK;
		}

		private void btnImporter_Click(object sender, EventArgs e)
		{
			try
			{
				StreamReader sr = new StreamReader(FichierOutlook);
				string strVCalendar = sr.ReadToEnd();
				RegionInfo regionInfo = new RegionInfo(CultureInfo.CurrentUICulture.TextInfo.LCID);
				string strLanguageNativeName = regionInfo.NativeName;
				// The section starts at the native name of the UI culture's region; if that name
				// is absent, IndexOf gives -1, Substring throws and nothing is imported.
				strVCalendar = strVCalendar.Substring(strVCalendar.IndexOf(strLanguageNativeName));
				// The header line is skipped and the text is cut at the next section, if any.
				strVCalendar = strVCalendar.Substring(strVCalendar.IndexOf("\n") + 1);
				if (strVCalendar.IndexOf("[") >= 0)
					strVCalendar = strVCalendar.Substring(0, strVCalendar.IndexOf("["));
				foreach (string strDate in strVCalendar.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
				{
					// Text after the first comma is parsed; a line without a comma gives IndexOf
					// -1, so the whole line is parsed, and a line that fails stops the loop but
					// keeps days already added.
					DateTime dateRef = DateTime.Parse(strDate.Substring(strDate.IndexOf(",") + 1));
					if (dateRef >= DateTime.Now)
					{
						// With current year Y, a future day in Y+1 is added and one in Y+2 is
						// dropped.
						if (dateRef.Year <= DateTime.Now.Year + 1)
						{
							// Imported days take the renouvelable color only when that button is
							// checked; otherwise, even in erase mode, they take the
							// non-renouvelable color.
							ucAnnee1.AddDay(dateRef, (rdRenouvelable.Checked ? rdRenouvelable.BackColor : rdNonRenouvelable.BackColor));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		string GetOutlookFileName()
		{
			string strRef = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Microsoft Office\\Office12\\";
			if (!Directory.Exists(strRef)) return "";
			string[] allFoundFiles = Directory.GetFiles(strRef, "outlook.hol", SearchOption.AllDirectories);
			if (allFoundFiles.Count() > 0) return allFoundFiles[0];
			return "";
		}

		public static string FichierOutlook = "";

		#region Windows Forms Designer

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJoursFeries));
			this.label1 = new System.Windows.Forms.Label();
			this.btnEffacer = new System.Windows.Forms.Button();
			this.rdNonRenouvelable = new System.Windows.Forms.RadioButton();
			this.rdRenouvelable = new System.Windows.Forms.RadioButton();
			this.rdEffacer = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.btnImporter = new System.Windows.Forms.Button();
			this.ucAnnee1 = new Visor.UserControls.ucAnnee();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnEffacer
			// 
			resources.ApplyResources(this.btnEffacer, "btnEffacer");
			this.btnEffacer.Name = "btnEffacer";
			this.btnEffacer.UseVisualStyleBackColor = true;
			this.btnEffacer.Click += new System.EventHandler(this.btnEffacer_Click);
			// 
			// rdNonRenouvelable
			// 
			resources.ApplyResources(this.rdNonRenouvelable, "rdNonRenouvelable");
			this.rdNonRenouvelable.BackColor = System.Drawing.Color.LightBlue;
			this.rdNonRenouvelable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rdNonRenouvelable.Name = "rdNonRenouvelable";
			this.rdNonRenouvelable.UseVisualStyleBackColor = false;
			this.rdNonRenouvelable.CheckedChanged += new System.EventHandler(this.rdNonRenouvelable_CheckedChanged);
			// 
			// rdRenouvelable
			// 
			resources.ApplyResources(this.rdRenouvelable, "rdRenouvelable");
			this.rdRenouvelable.BackColor = System.Drawing.Color.LightGreen;
			this.rdRenouvelable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rdRenouvelable.Name = "rdRenouvelable";
			this.rdRenouvelable.UseVisualStyleBackColor = false;
			this.rdRenouvelable.CheckedChanged += new System.EventHandler(this.rdRenouvelable_CheckedChanged);
			// 
			// rdEffacer
			// 
			resources.ApplyResources(this.rdEffacer, "rdEffacer");
			this.rdEffacer.BackColor = System.Drawing.Color.Transparent;
			this.rdEffacer.Name = "rdEffacer";
			this.rdEffacer.UseVisualStyleBackColor = false;
			this.rdEffacer.CheckedChanged += new System.EventHandler(this.rdEffacer_CheckedChanged);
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
			// btnImporter
			// 
			resources.ApplyResources(this.btnImporter, "btnImporter");
			this.btnImporter.Name = "btnImporter";
			this.btnImporter.UseVisualStyleBackColor = true;
			this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
			// 
			// ucAnnee1
			// 
			resources.ApplyResources(this.ucAnnee1, "ucAnnee1");
			this.ucAnnee1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucAnnee1.Name = "ucAnnee1";
			// 
			// FrmJoursFeries
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnnuler;
			this.Controls.Add(this.btnImporter);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.rdEffacer);
			this.Controls.Add(this.rdRenouvelable);
			this.Controls.Add(this.rdNonRenouvelable);
			this.Controls.Add(this.btnEffacer);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ucAnnee1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmJoursFeries";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
