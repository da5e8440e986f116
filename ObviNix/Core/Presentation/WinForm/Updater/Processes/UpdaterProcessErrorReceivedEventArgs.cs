/*
 * Carries the message of the exception that stopped the update run.
 */
using System;

namespace ObviNix.Core.Presentation.WinForm.Updater.Processes
{
    public class UpdaterProcessErrorReceivedEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
    }
}
