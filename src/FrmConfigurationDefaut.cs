/*
 * Shows an element in a categorized property grid and appends its Texte to the title when the
 * element is non-null.
 */
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmConfigurationDefaut : ucForm
    {
        public FrmConfigurationDefaut(ucElement element)
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = element;
            if (element != null)
            {
                this.Text = this.Text + " " + element.Texte;
            }
        }
    }
}
