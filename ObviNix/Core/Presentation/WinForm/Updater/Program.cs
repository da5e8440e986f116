/*
 * Runs the update-accept form as the application's message loop on an STA thread. A
 * GenericException escaping the loop is shown in an error box, while any other exception
 * propagates out of Main.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObviNix.Exceptions;
using ObviNix.Core.Presentation.WinForm.Updater.Properties;
using ObviNix.Core.Presentation.WinForm.Updater.UI;
using ObviNix.Core.Presentation.WinForm.Updater.UI.Helper;

[assembly: InternalsVisibleTo("ObviNix.Tests")]

namespace ObviNix.Core.Presentation.WinForm.Updater
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                Application.Run(new frmUpdateAccept());
            }
            catch (GenericException ex)
            {
                UIHelper.ShowNotification(ex.Message, Resources.msgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
