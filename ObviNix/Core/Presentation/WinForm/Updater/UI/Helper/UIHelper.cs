/*
 * Shows a modal message box with the given text, caption, buttons and icon, and returns the button
 * pressed.
 */
using System.Windows.Forms;

namespace ObviNix.Core.Presentation.WinForm.Updater.UI.Helper
{
    public static class UIHelper
    {
        public static DialogResult ShowNotification(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
