/*
 * Shows the progress of downloading and installing each pending version while an UpdaterProcess
 * does the work. The constructor subscribes to the process's progress and error events and then
 * starts it. The progress handler builds a per-version message and percentage plus an overall "n
 * of total" position. Each Set method marshals to the UI thread through Invoke when called from
 * another thread. Closing the form asks the process to cancel and then ends the application.
 */
using System;
using System.Windows.Forms;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;
using ObviNix.Core.Presentation.WinForm.Updater.Processes;
using ObviNix.Core.Presentation.WinForm.Updater.Helper;
using ObviNix.Core.Presentation.WinForm.Updater.Context;
using ObviNix.Core.Presentation.WinForm.Updater.UI.Helper;
using ObviNix.Core.Presentation.WinForm.Updater.Properties;

namespace ObviNix.Core.Presentation.WinForm.Updater.UI
{
    public partial class frmUpdateDownload : Form
    {
        /// <summary>
        /// Delegate types used to re-enter each Set method on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void SetLblProgressPartialCallback(string value);
        private delegate void SetProgressBarPartialCallback(int value, int maxValue);
        private delegate void SetLblTotalProgressCallback(string value);
        private delegate void SetProgressBarTotalCallback(int value, int maxValue);

        private UpdaterProcess updaterProcess;
        /// <summary>
        /// Created lazily on first access and then reused, so the event subscriptions and Execute
        /// apply to the same instance.
        /// </summary>
        private UpdaterProcess UpdaterProcess
        {
            get
            {
                if (updaterProcess == null)
                {
                    updaterProcess = new UpdaterProcess();
                }
                return updaterProcess;
            }
        }

        internal frmUpdateDownload()
        {
            InitializeComponent();
            this.Text = string.Format(Resources.frmUpdateDownload, DataHelper.GetAppName());
            UpdaterProcess.ProcessChange += new EventHandler(UpdaterProcess_ProcessChange);
            UpdaterProcess.ErrorReceived += new EventHandler(UpdaterProcess_ErrorReceived);
            // The handle is created on this thread first, so InvokeRequired is true for the
            // worker's events and they are written here.
            this.CreateHandle();
            // Subscriptions are made before Execute so that no early progress or error event is
            // missed.
            UpdaterProcess.Execute();
        }

        /// <summary>
        /// The event is declared with EventArgs, so the arguments are cast to their concrete type.
        /// Any other type would throw InvalidCastException.
        /// </summary>
        private void UpdaterProcess_ErrorReceived(object sender, EventArgs e)
        {
            UpdaterProcessErrorReceivedEventArgs args = (UpdaterProcessErrorReceivedEventArgs)e;            
            UIHelper.ShowNotification(args.ErrorMessage, Resources.msgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdaterProcess_ProcessChange(object sender, EventArgs e)
        {
            UpdaterProcessProgressChangeEventArgs args = (UpdaterProcessProgressChangeEventArgs)e;
            string msg = string.Empty;
            int value = 0;

            // Other actions leave the message empty and the partial bar at 0.
            if (args.ProcessAction == UpdaterProcessActionEnum.Downloading)
            {
                msg = string.Format(Resources.msgDownloading, BytesUnitHelper.FormatBytes(args.CurrentVersion.BytesReceived), 
                    BytesUnitHelper.FormatBytes(args.CurrentVersion.TotalBytesToReceive), args.CurrentVersion.DownloadedPercentage);
                value = args.CurrentVersion.DownloadedPercentage;
            }
            else if (args.ProcessAction == UpdaterProcessActionEnum.Updating)
            {
                msg = string.Format(Resources.msgInstalling, args.CurrentVersion.VersionInfo.VersionNumber);
                // Installing has no partial progress, so the bar is shown full.
                value = 100;
            }

            this.SetLblProgressPartial(msg);
            this.SetProgressBarPartial(value, 100);

            // The overall position is one-based: it counts the version now in progress and is
            // capped at the total. With UpdatedCount 2 of 3 it shows 3. After all three it would
            // be 4, so it is held at 3, and the bar's Value never goes past its Maximum.
            int position = args.UpdatedCount;
            position++;
            if (position > args.TotalToUpdateCount)
            {
                position = args.TotalToUpdateCount;
            }
            string totalMessage = string.Format(Resources.msgTotalUpdateProgress,
                args.CurrentVersion.VersionInfo.VersionNumber,
                position,
                args.TotalToUpdateCount,
                args.UpdatingPercentage);

            this.SetLblTotalProgress(totalMessage);
            this.SetProgressBarTotal(position, args.TotalToUpdateCount);
        }

        private void SetLblProgressPartial(string value)
        {
            if (this.lblProgressPartial.InvokeRequired)
            {
                SetLblProgressPartialCallback d = new SetLblProgressPartialCallback(SetLblProgressPartial);
                // Invoke blocks the worker thread until the UI thread has applied the value, so
                // updates stay in order.
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.lblProgressPartial.Text = value;
            }
        }

        private void SetProgressBarPartial(int value, int maxValue)
        {
            if (this.progressBarPartial.InvokeRequired)
            {
                SetProgressBarPartialCallback d = new SetProgressBarPartialCallback(SetProgressBarPartial);
                this.Invoke(d, new object[] { value, maxValue });
            }
            else
            {
                // Maximum is set before Value. This keeps Value inside the range even when the new
                // Value is above the old Maximum; otherwise ProgressBar throws
                // ArgumentOutOfRangeException.
                this.progressBarPartial.Maximum = maxValue;
                this.progressBarPartial.Value = value;
            }
        }

        private void SetLblTotalProgress(string value)
        {
            if (this.lblTotalProgress.InvokeRequired)
            {
                SetLblTotalProgressCallback d = new SetLblTotalProgressCallback(SetLblTotalProgress);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.lblTotalProgress.Text = value;
            }
        }

        private void SetProgressBarTotal(int value, int maxValue)
        {
            if (this.progressBarTotal.InvokeRequired)
            {
                SetProgressBarTotalCallback d = new SetProgressBarTotalCallback(SetProgressBarTotal);
                this.Invoke(d, new object[] { value, maxValue });
            }
            else
            {
                this.progressBarTotal.Maximum = maxValue;
                this.progressBarTotal.Value = value;
            }
        }

        /// <summary>
        /// Closing the window asks the process to cancel. Abort is set only when Cancel reports
        /// true.
        /// </summary>
        private void frmUpdateDownload_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (UpdaterProcess.Cancel())
            {
                this.DialogResult = DialogResult.Abort;
            }

            // Application.Exit closes every open form and ends the message loop, including the
            // hidden accept form, whether or not a cancel happened.
            Application.Exit();
        }

    }
}
