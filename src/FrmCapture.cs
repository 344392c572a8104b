/*
 * Dialog that lists the machine's video input devices, shows a live preview of the selected one in
 * pictureBox1, and on request grabs a still frame into pictureBox2 and the public photo stream as
 * JPEG. The constructor fills the device list through Configure, and choosing a device in the
 * combo box rebuilds the Capture object that the capture, OK and cancel handlers all use. OK and
 * cancel detach the preview window before closing the dialog with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DirectX.Capture;
using System.IO;
using System.Drawing.Imaging;

namespace Visor
{
	public class FrmCapture : ucForm
	{
		private System.ComponentModel.IContainer components;
		private PictureBox pictureBox1;
		private Button btnCapturer;
		private PictureBox pictureBox2;
		private Button btnOK;
		private Button btnAnnuler;
		private ComboBox cboWebcam;

		Filters InputOptions = new Filters();
		Filter VideoInput;
		Filter AudioInput;
		Capture CaptureInfo;
		public MemoryStream photo = new MemoryStream();
		public FrmCapture():base()
		{
			InitializeComponent();
			Configure();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCapture));
			this.pictureBox1 = new PictureBox();
			this.btnCapturer = new Button();
			this.pictureBox2 = new PictureBox();
			this.btnOK = new Button();
			this.btnAnnuler = new Button();
			this.cboWebcam = new ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// btnCapturer
			// 
			resources.ApplyResources(this.btnCapturer, "btnCapturer");
			this.btnCapturer.Name = "btnCapturer";
			this.btnCapturer.UseVisualStyleBackColor = true;
			this.btnCapturer.Click += new EventHandler(this.btnCapturer_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = Color.White;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnAnnuler
			// 
			this.btnAnnuler.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.UseVisualStyleBackColor = true;
			this.btnAnnuler.Click += new EventHandler(this.btnAnnuler_Click);
			// 
			// cboWebcam
			// 
			this.cboWebcam.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboWebcam.FormattingEnabled = true;
			resources.ApplyResources(this.cboWebcam, "cboWebcam");
			this.cboWebcam.Name = "cboWebcam";
			this.cboWebcam.SelectedIndexChanged += new EventHandler(this.cboWebcam_SelectedIndexChanged);
			// 
			// FrmCapture
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.cboWebcam);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.btnCapturer);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCapture";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
		}

		public void Configure()
		{
			foreach (Filter wbcm in InputOptions.VideoInputDevices)
			{
				cboWebcam.Items.Add(wbcm.Name);
			}
			if (cboWebcam.Items.Count > 0)
			{
				// Moving the selection from none to the first entry raises SelectedIndexChanged,
				// which creates the first Capture and starts the preview.
				cboWebcam.SelectedIndex = 0;
			}
			else
			{
				// With no device, CaptureInfo is never created, so the buttons whose handlers use
				// it are disabled.
				btnOK.Enabled = false;
				btnCapturer.Enabled = false;
				cboWebcam.Enabled = false;
			}
		}

		void FrameCaptureComplete( PictureBox frame)
		{
			pictureBox2.Image = frame.Image;
			// A fresh stream per capture means photo holds only the latest frame's JPEG bytes.
			photo = new MemoryStream();
			frame.Image.Save(photo, ImageFormat.Jpeg);
		}

		private void btnCapturer_Click(object sender, EventArgs e)
		{
			try
			{
				CaptureInfo.CaptureFrame();
			}
			catch ( Exception err)
			{
				// Capture errors are only written to the console; the dialog stays open.
				Console.WriteLine(err.Message);
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			CaptureInfo.PreviewWindow = null;
			DialogResult = DialogResult.OK;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			CaptureInfo.PreviewWindow = null;
			DialogResult = DialogResult.OK;
		}

		private void btnAnnuler_Click(object sender, EventArgs e)
		{
			if (CaptureInfo != null)
			{
				CaptureInfo.PreviewWindow = null;
			}
			DialogResult = DialogResult.Cancel;
		}

		void cboWebcam_SelectedIndexChanged(object sender, EventArgs e)
		{
			VideoInput = InputOptions.VideoInputDevices[cboWebcam.SelectedIndex];

			// The previous capture is unhooked, stopped and disposed before a new one is built, so
			// only one device previews and raises frame events.
			if (CaptureInfo != null)
			{
				CaptureInfo.PreviewWindow = null;
				CaptureInfo.FrameCaptureComplete -= new Capture.FrameCapHandler(FrameCaptureComplete);
				CaptureInfo.Stop();
				CaptureInfo.Dispose();
			}
			// AudioInput is not assigned anywhere in this class.
			CaptureInfo = new Capture(VideoInput, AudioInput);
			CaptureInfo.FrameSize = new Size(320, 240);
			CaptureInfo.PreviewWindow = this.pictureBox1;
			CaptureInfo.RenderPreview();
			CaptureInfo.FrameCaptureComplete += new Capture.FrameCapHandler(FrameCaptureComplete);
		}
	}
}
