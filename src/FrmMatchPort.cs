/*
 * Dialog that edits a device's network and serial settings held in an XML configuration string.
 * The constructor parses that string into DocumentXML and fills the controls through GetXmlString,
 * GetXmlInt and FindNode. On OK, btnOK_Click validates the fixed-address fields and writes each
 * value back into StringXML through UpdateNode, which splices raw text, then sets DialogResult so
 * the caller can read StringXML. DocumentXML is only read and StringXML is only changed, and
 * nothing reloads one from the other. The two GetMasque overloads convert the mask between prefix
 * length and dotted form.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace Visor
{
	/// <summary>
	/// Pairs an index with a label; ToString returns the label so list controls display it.
	/// </summary>
	public class ListBoxItem
	{
		public int Index;
		public string Libelle;

		public ListBoxItem(int index, string libelle)
		{
			Index = index;
			Libelle = libelle;
		}

		public override string ToString()
		{
			return (Libelle);
		}
	}

	public class FrmMatchPort: ucForm
	{
		public string StringXML;
		XmlDocument DocumentXML = new XmlDocument();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numPortIP;
		private System.Windows.Forms.NumericUpDown numBaudRate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnuler;
		private System.Windows.Forms.RadioButton rdDHCP;
		private System.Windows.Forms.RadioButton rdAdresseIPFixe;
		private System.Windows.Forms.Panel panelIP;
		private System.Windows.Forms.CheckBox chkPasserelle;
		private ucTextBox txtPasserelle;
		private ucTextBox txtMasque;
		private System.Windows.Forms.Label label2;
		private ucTextBox txtAdresseIP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;

		public FrmMatchPort(string stringXML)
		{
			InitializeComponent();

			StringXML = stringXML;

			// Any exception, including a parse failure, is swallowed and leaves the remaining
			// controls at their designer defaults.
			try
			{
				DocumentXML.LoadXml(stringXML);

				Text = GetXmlString("oem", "mac address").ToUpper();

				string dhcp = GetXmlString("interface", "dhcp");

				// Only the exact text "disable" selects a fixed address; any other value, or a
				// missing item, leaves the DHCP default.
				if (dhcp == "disable")
				{
					rdAdresseIPFixe.Checked = true;
	
					string adresse = GetXmlString("interface", "ip address");
					if (adresse != "")
					{
						string[] t = adresse.Split('/');
						txtAdresseIP.Text = t[0];

						txtMasque.Text = GetMasque(t[1]);
					}

					string passerelle = GetXmlString("interface", "default gateway");
					// Any gateway text containing "None" means no gateway, matching what
					// GetPasserelle writes when the box is unchecked.
					if (passerelle.IndexOf("None") == -1)
					{
						txtPasserelle.Text = passerelle;
						chkPasserelle.Checked = true;
					}
				}

				numPortIP.Value = GetXmlInt("tunnel accept", "local port");
				// A missing or unparsable port comes back as 0 from GetXmlInt and is replaced by
				// 10001.
				if (numPortIP.Value == 0) numPortIP.Value = 10001;

				numBaudRate.Value = GetXmlInt("line", "baud rate");
			}
			catch
			{
			}
		}

		private string GetMasque(string strMasque)
		{
			// Convertion de la valeur CIDR (C-Addresse-IP-SSS-DDD) en une chaine en notation X.X.X.X
			// utilisable par l'utilisateur
			// Ex: /24 donne la chaine 255.255.255.0

			try
			{
				long Masque = 0, vMask = 0x80000000;
				// Datacard nous genere un nombre de 1 puis des 0
				// Il faut donc multiple normalement par 2 à chaque pas
				int i;
				for (i = 0; i < int.Parse(strMasque); i++)
				{
					Masque += vMask;
					vMask /= 2;
				}
				return ((Masque >> 24) + "." + ((Masque >> 16) & 0xFF) + "." + ((Masque >> 8) & 0xFF) + "." + (Masque & 0xFF));
			}
			catch
			{
				return ("255.255.255.0");
			}
		}

		private string GetMasque()
		{
			// Convertion d'une chaine en notation X.X.X.X en valeur CIDR (C-Addresse-IP-SSS-DDD)
			// utilisable par DataCard
			// Ex: 255.255.255.0 donne le caractère 24

			try
			{
				long vMask = 0x80000000;
				string[] x = txtMasque.Text.Split('.');
				long Masque = int.Parse(x[0]) * 0x1000000 + int.Parse(x[1]) * 0x10000 + int.Parse(x[2]) * 0x100 + int.Parse(x[3]);

				// Datacard attend un nombre de 1 à partir de la gauche, donc il faut mettre le premier 0 à partir
				// de la gauche...
				int i = 0;
				for (i = 0; i < 32; i++)
				{
					if ((Masque & vMask) == 0) break;
					vMask /= 2;
				}
			
				return (i.ToString());
			}
			catch
			{
				return ("24");
			}
		}

		private int GetXmlInt(string configGroup, string configItem)
		{
			// Retourne le contenu d'un Item dans un Groupe
			// Sous forme d'entier
			try
			{
				// A missing item yields "", which fails to parse and returns 0.
				return (int.Parse(GetXmlString(configGroup, configItem)));
			}
			catch
			{
				return (0);
			}
		}

		private string GetXmlString(string configGroup, string configItem)
		{
			// Retourne le texte d'un Item dans un Groupe

			XmlNode a = FindNode(configGroup, configItem);
			if (a == null) return ("");


			return (a.InnerText);
		}

		private XmlNode FindNode(string configGroup, string configItem)
		{
			// Matches by substring of OuterXml, so the attribute must read name="..." with no
			// spaces. Only direct children of a group are searched, and the first match in
			// document order wins.
			foreach (XmlNode a in DocumentXML.DocumentElement)
			{
				if (a.OuterXml.IndexOf("configgroup name=\"" + configGroup + "\"") != -1)
				{
					foreach (XmlNode b in a.ChildNodes)
					{
						if (b.OuterXml.IndexOf("configitem name=\"" + configItem + "\"") != -1)
						{
							return (b);
						}
					}
				}
			}

			return (null);
		}

		private void UpdateNode(string configGroup, string configItem, string value)
		{
			// Works on the raw text and expects spaces around '='; if the group or item is not
			// found, nothing changes. The value goes between the first <value> and the next
			// </value> after the item, unescaped.
			int g = StringXML.IndexOf("configgroup name = \"" + configGroup + "\"");
			if (g == -1) return;

			int i = StringXML.IndexOf("configitem name = \"" + configItem + "\"", g);
			if (i == -1) return;

			StringXML =
				StringXML.Substring(0, StringXML.IndexOf("<value>", i)) +
				"<value>" +
				value +
				StringXML.Substring(StringXML.IndexOf("</value>", i));
		}

		private string GetAdresseIP()
		{
			return (txtAdresseIP.Text + "/" + GetMasque());
		}

		private string GetPasserelle()
		{
			// UpdateNode inserts text unescaped, so this value is written already entity-encoded.
			if (!chkPasserelle.Checked) return ("&amp;#60;None&amp;#62;");
			else return (txtPasserelle.Text);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (rdAdresseIPFixe.Checked)
			{
				// The checks short-circuit, so only the first invalid box gets focus and
				// selection.
				if (!VerifieIP(txtAdresseIP) || !VerifieIP(txtMasque) || !VerifiePasserelle())
				{
					MessageBox.Show(Langues.GetTraduction("strErreurSaisie"), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
			}

			if (rdDHCP.Checked) UpdateNode("interface", "dhcp", "enable");
			else
			{
				UpdateNode("interface", "dhcp", "disable");

				UpdateNode("interface", "ip address", GetAdresseIP());
				UpdateNode("interface", "default gateway", GetPasserelle());
			}

			UpdateNode("tunnel accept", "local port", numPortIP.Value.ToString());
			UpdateNode("line", "baud rate", numBaudRate.Value.ToString());

			// Always requests a reboot, whatever changed.
			UpdateNode("xml import control", "reboot", "enable");

			DialogResult = DialogResult.OK;
		}

		private bool VerifiePasserelle()
		{
			if (!chkPasserelle.Checked) return (true);

			return (VerifieIP(txtPasserelle));
		}

		private bool VerifieIP(TextBox textBox)
		{
			try
			{
				// Any text IPAddress.Parse accepts passes, including IPv6 forms.
				IPAddress a = IPAddress.Parse(textBox.Text);
				return (true);
			}
			catch
			{
				textBox.SelectAll();
				textBox.Focus();
				return (false);
			}
		}

		private void rdAdresseIPFixe_CheckedChanged(object sender, EventArgs e)
		{
			panelIP.Visible = rdAdresseIPFixe.Checked;
		}

		private void chkPasserelle_CheckedChanged(object sender, EventArgs e)
		{
			txtPasserelle.Visible = chkPasserelle.Checked;
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMatchPort));
			this.label4 = new System.Windows.Forms.Label();
			this.numPortIP = new System.Windows.Forms.NumericUpDown();
			this.numBaudRate = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnuler = new System.Windows.Forms.Button();
			this.rdDHCP = new System.Windows.Forms.RadioButton();
			this.rdAdresseIPFixe = new System.Windows.Forms.RadioButton();
			this.panelIP = new System.Windows.Forms.Panel();
			this.chkPasserelle = new System.Windows.Forms.CheckBox();
			this.txtPasserelle = new Visor.ucTextBox();
			this.txtMasque = new Visor.ucTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAdresseIP = new Visor.ucTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.numPortIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBaudRate)).BeginInit();
			this.panelIP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// numPortIP
			// 
			resources.ApplyResources(this.numPortIP, "numPortIP");
			this.numPortIP.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numPortIP.Name = "numPortIP";
			// 
			// numBaudRate
			// 
			resources.ApplyResources(this.numBaudRate, "numBaudRate");
			this.numBaudRate.Maximum = new decimal(new int[] {
            230000,
            0,
            0,
            0});
			this.numBaudRate.Minimum = new decimal(new int[] {
            9600,
            0,
            0,
            0});
			this.numBaudRate.Name = "numBaudRate";
			this.numBaudRate.Value = new decimal(new int[] {
            9600,
            0,
            0,
            0});
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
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
			// rdDHCP
			// 
			resources.ApplyResources(this.rdDHCP, "rdDHCP");
			this.rdDHCP.Checked = true;
			this.rdDHCP.Name = "rdDHCP";
			this.rdDHCP.TabStop = true;
			this.rdDHCP.UseVisualStyleBackColor = true;
			// 
			// rdAdresseIPFixe
			// 
			resources.ApplyResources(this.rdAdresseIPFixe, "rdAdresseIPFixe");
			this.rdAdresseIPFixe.Name = "rdAdresseIPFixe";
			this.rdAdresseIPFixe.UseVisualStyleBackColor = true;
			this.rdAdresseIPFixe.CheckedChanged += new System.EventHandler(this.rdAdresseIPFixe_CheckedChanged);
			// 
			// panelIP
			// 
			this.panelIP.Controls.Add(this.chkPasserelle);
			this.panelIP.Controls.Add(this.txtPasserelle);
			this.panelIP.Controls.Add(this.txtMasque);
			this.panelIP.Controls.Add(this.label2);
			this.panelIP.Controls.Add(this.txtAdresseIP);
			this.panelIP.Controls.Add(this.label1);
			resources.ApplyResources(this.panelIP, "panelIP");
			this.panelIP.Name = "panelIP";
			// 
			// chkPasserelle
			// 
			resources.ApplyResources(this.chkPasserelle, "chkPasserelle");
			this.chkPasserelle.Name = "chkPasserelle";
			this.chkPasserelle.UseVisualStyleBackColor = true;
			this.chkPasserelle.CheckedChanged += new System.EventHandler(this.chkPasserelle_CheckedChanged);
			// 
			// txtPasserelle
			// 
			resources.ApplyResources(this.txtPasserelle, "txtPasserelle");
			this.txtPasserelle.Name = "txtPasserelle";
			// 
			// txtMasque
			// 
			resources.ApplyResources(this.txtMasque, "txtMasque");
			this.txtMasque.Name = "txtMasque";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtAdresseIP
			// 
			resources.ApplyResources(this.txtAdresseIP, "txtAdresseIP");
			this.txtAdresseIP.Name = "txtAdresseIP";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panelIP);
			this.Controls.Add(this.rdAdresseIPFixe);
			this.Controls.Add(this.rdDHCP);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.numBaudRate);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numPortIP);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmMatchPort";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.numPortIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBaudRate)).EndInit();
			this.panelIP.ResumeLayout(false);
			this.panelIP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// Disposes the designer container when present, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
