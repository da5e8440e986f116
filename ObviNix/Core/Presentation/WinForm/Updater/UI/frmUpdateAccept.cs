/*
 * Checks for updates when the form is built and either starts the download or hands control back
 * to the updater or the application. The constructor asks the app service which versions are newer
 * than the installed one and stops with a GenericException if the service reports an error. It
 * then sorts the returned versions into the shared UpdaterApplicationContext, where
 * frmUpdateDownload reads them. Download hides this form and runs frmUpdateDownload modally. A
 * user close calls UpdaterProcess.CloseApp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;
using ObviNix.Core.Presentation.WinForm.Updater.Server;
using ObviNix.Core.Presentation.WinForm.Updater.Helper;
using ObviNix.Core.Presentation.WinForm.Updater.Processes;
using ObviNix.Core.Presentation.WinForm.Updater.Context;
using ObviNix.Core.Presentation.WinForm.Updater.Properties;
using ObviNix.Exceptions;

namespace ObviNix.Core.Presentation.WinForm.Updater.UI
{
    public partial class frmUpdateAccept : Form
    {
        internal frmUpdateAccept()
        {
            InitializeComponent();            
            this.Text = string.Format(Resources.frmUpdateAcceptCaption, DataHelper.GetAppName());
            AppServiceClientWrapper ws = new AppServiceClientWrapper();
            GetAppUpdateInfoRequestVM request = new GetAppUpdateInfoRequestVM();
            request.CurrentApplicationVersion = DataHelper.GetInstalledVersion();
            AppServiceEntityContainer<GetAppUpdateInfoRequestVM, GetAppUpdateInfoResponseVM> result = ws.GetAppUpdateInfo(request);
            // A call that still failed (server down, retries used up) reaches the user through Program.Main.
            if (result.Response.Errors.Count > 0)
                throw new GenericException(result.Response.Errors[0].Code, result.Response.Errors[0].UserMessage);
            // The shared list is replaced on each check, so versions from an earlier check never
            // linger.
            UpdaterApplicationContext.Instance.AppInfo = new List<VersionItem>();
            this.lblNewVersion.Text = string.Empty;
            if (result.Response.AppVersionList.Count > 0)
            {
                // If the running updater is the original one, ExecuteUpdaterCopy is called and the
                // list stays empty.
                if (DataHelper.GetIsRunningOriginalUpdater())
                {
                    UpdaterProcess.ExecuteUpdaterCopy();
                }
                else
                {
                    VersionItem current;
                    // Versions are ordered by parsed Version, not by string, so "1.10.0" comes
                    // after "1.9.0". Version.Parse throws if a VersionNumber is not a valid
                    // version string.
                    foreach (AppVersionVM version in result.Response.AppVersionList.OrderBy(e => Version.Parse(e.VersionNumber)))
                    {
                        VersionItem item = new VersionItem();                        
                        item.VersionInfo = version;
                        UpdaterApplicationContext.Instance.AppInfo.Add(item);
                    }

                    // After the ascending sort, the last item is the highest version, and that is
                    // the number shown.
                    current = UpdaterApplicationContext.Instance.AppInfo.LastOrDefault();
                    if (current != null)
                    {
                        this.lblNewVersion.Text = string.Format(Resources.lblNewVersion, current.VersionInfo.VersionNumber);
                    }
                }                
            }
            else
            {
                // An empty list means nothing newer exists, so the application's own executable is
                // started instead.
                UpdaterProcess.ExecuteAppExe();
            }
            this.lblLegend.Text = Resources.lblLegend;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show("btnCancel " + ex.Message);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // DialogResult.Yes is set before the download form runs, so the caller sees the user's
            // choice.
            this.DialogResult = DialogResult.Yes;
            frmUpdateDownload downLoadUpdate = new frmUpdateDownload();
            this.Hide();
            downLoadUpdate.ShowDialog();
            downLoadUpdate.Dispose();
        }

        private void frmUpdateAccept_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only user closes reach CloseApp. The Application.Exit in frmUpdateDownload
                // reports ApplicationExitCall and skips it.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    UpdaterProcess.CloseApp();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("FormClosing " + ex.Message);
            }
        }

        /// <summary>
        /// Left empty; the close work is done in FormClosing.
        /// </summary>
        private void frmUpdateAccept_FormClosed(object sender, FormClosedEventArgs e)
        {
           
        }
    }
}
