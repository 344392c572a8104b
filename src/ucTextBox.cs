using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Zone de texte de l'application
    /// </summary>
    public class ucTextBox : TextBox
    {
    }
}
