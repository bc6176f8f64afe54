/*
 * Shows an error box whose text is the message, a blank line and then the detail, under the
 * caption.
 */
using System.Windows.Forms;

namespace Torvoza.Common
{
    public static class ExceptionHelper
    {
        public static void ShowMessage(string message, string caption, string detail)
        {
            MessageBox.Show(message + "\n\n" + detail, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
