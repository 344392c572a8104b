/*
 * Design-time property editor for ImagePlan values. Clicking the property opens FrmChoixImage as a
 * modal dialog, and the chosen ImagePlan replaces the value only if the dialog returns OK. The
 * property grid also draws a small preview of the image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

namespace Visor
{
    public class ucEditorAttribute : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FrmChoixImage CI = new FrmChoixImage();
            if(CI.ShowDialog() == DialogResult.OK)
            {
                return CI.ImagePlan;
            }
            // When the dialog is cancelled, the original value is returned so the property is
            // unchanged.
            return value;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if(e.Value != null)
            {
                // The value is assumed to be an ImagePlan. Its image, if any, is stretched to fill
                // the preview box.
                ImagePlan IP = (ImagePlan)e.Value;
                if(IP.Image != null)
                {
                    e.Graphics.DrawImage(IP.Image, e.Bounds);
                }
            }
        }
    }
}
