// Stand-in for the DirectX.Capture camera library (a .NET wrapper over the system video capture)
// that FrmCapture uses to take a holder's photo. That library can't be had here,
// so this file declares only the members FrmCapture uses. It offers one stand-in camera whose
// frames are blank images: a photo can be taken and saved, but it shows nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DirectX.Capture
{
    /// <summary>
    /// Périphérique de capture
    /// </summary>
    public class Filter
    {
        public string Name;

        public Filter(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Périphériques de capture disponibles : une seule caméra de remplacement
    /// </summary>
    public class Filters
    {
        public List<Filter> VideoInputDevices = new List<Filter> { new Filter("Caméra de remplacement (image blanche)") };
    }

    /// <summary>
    /// Capture d'images d'un périphérique ; chaque image est une image blanche de FrameSize
    /// </summary>
    public class Capture
    {
        public delegate void FrameCapHandler(PictureBox frame);

        public event FrameCapHandler FrameCaptureComplete;

        public Size FrameSize = new Size(320, 240);

        /// <summary>
        /// Fenêtre d'aperçu ; null arrête l'aperçu
        /// </summary>
        public Control PreviewWindow;

        public Capture(Filter videoDevice, Filter audioDevice)
        {
        }

        /// <summary>
        /// Affiche une image blanche dans la fenêtre d'aperçu
        /// </summary>
        public void RenderPreview()
        {
            PictureBox apercu = PreviewWindow as PictureBox;
            if (apercu != null)
                apercu.Image = ImageBlanche();
        }

        /// <summary>
        /// Capture une image et la rend par FrameCaptureComplete
        /// </summary>
        public void CaptureFrame()
        {
            if (FrameCaptureComplete == null)
                return;
            PictureBox frame = new PictureBox();
            frame.Image = ImageBlanche();
            FrameCaptureComplete(frame);
        }

        /// <summary>
        /// Arrête l'aperçu
        /// </summary>
        public void Stop()
        {
            PictureBox apercu = PreviewWindow as PictureBox;
            if (apercu != null)
                apercu.Image = null;
        }

        /// <summary>
        /// Libère la caméra : plus aucune image n'est rendue
        /// </summary>
        public void Dispose()
        {
            Stop();
            PreviewWindow = null;
            FrameCaptureComplete = null;
        }

        private Bitmap ImageBlanche()
        {
            Bitmap image = new Bitmap(FrameSize.Width, FrameSize.Height);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.White);
            return image;
        }
    }
}
