using System;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Fenêtre de base de l'application : arrêt des threads de travail à la fermeture
    /// et appel de méthodes sur le thread de l'interface
    /// </summary>
    public class ucForm : Form
    {
        /// <summary>
        /// Passe à vrai quand la fenêtre se ferme réellement : les threads des fenêtres filles s'arrêtent
        /// </summary>
        protected volatile bool formClosing;

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            formClosing = true;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            formClosing = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Exécute la méthode sur le thread de l'interface
        /// </summary>
        /// <returns>Faux si la fenêtre n'existe plus</returns>
        protected bool InvokeMethod(Delegate method, params object[] args)
        {
            if (formClosing || IsDisposed || Disposing || !IsHandleCreated) return false;
            try
            {
                Invoke(method, args);
                return !formClosing;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
