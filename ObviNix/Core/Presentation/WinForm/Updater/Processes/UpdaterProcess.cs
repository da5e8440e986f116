/*
 * Downloads each pending version's zip to a temp file on a background thread and unpacks it into
 * the folder of the application's exe. It then reports that version to the service and, unless
 * cancelled, starts the application through the caller's synchronization context and exits.
 * Progress and failures go out through ProcessChange and ErrorReceived, both raised on the worker
 * thread, so UI handlers must marshal to the UI thread themselves. The volatile cancelled flag is
 * the only state shared with the caller. Execute must run first, from the UI thread, for the final
 * start to happen there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using ObviNix.Common;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;
using ObviNix.Core.Presentation.WinForm.Updater.Context;
using ObviNix.Core.Presentation.WinForm.Updater.Server;

namespace ObviNix.Core.Presentation.WinForm.Updater.Processes
{
    /// <summary>
    /// Descarga e instala, en un hilo aparte, las versiones de UpdaterApplicationContext.AppInfo (de la mas vieja a la mas
    /// nueva), informa al servidor cada version instalada y al final inicia la aplicacion.
    /// </summary>
    public class UpdaterProcess
    {
        private const string UPDATER_COPY_EXTENSION = ".copy.exe";

        private Thread thread;
        /// <summary>
        /// Written by Cancel on the caller's thread and read by the worker; volatile makes each
        /// read see the latest write without a lock.
        /// </summary>
        private volatile bool cancelled;
        /// <summary>The caller's (UI) context, where the application is started once the work is done.</summary>
        private SynchronizationContext callerContext;

        public event EventHandler ProcessChange;
        public event EventHandler ErrorReceived;

        public void Execute()
        {
            // Captured on the calling thread; with no current context the default one posts the
            // final start to the thread pool instead.
            callerContext = SynchronizationContext.Current ?? new SynchronizationContext();
            // As a background thread it does not keep the process alive on exit.
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        /// <summary>Cancela el proceso; devuelve true si todavia estaba en curso</summary>
        public bool Cancel()
        {
            // False before Execute or after Run has returned; otherwise the worker stops at its
            // next check of the flag, not at once.
            if (thread == null || !thread.IsAlive)
                return false;
            cancelled = true;
            return true;
        }

        private void Run()
        {
            var context = UpdaterApplicationContext.Instance;
            var versions = context.AppInfo;
            try
            {
                // Versions are installed in list order, and a cancel is checked before each next
                // version starts.
                for (int i = 0; i < versions.Count && !cancelled; i++)
                {
                    var item = versions[i];
                    Download(item, i, versions.Count);
                    // A cancel during or right after the download ends the run here, with no
                    // install, no error event and no app start.
                    if (cancelled)
                        return;

                    // An install that throws is tried again, up to UpdateVersionMaxErrorCount tries in all.
                    while (!item.IsInstalled)
                    {
                        OnProcessChange(UpdaterProcessActionEnum.Updating, item, i, versions.Count);
                        try
                        {
                            ZipHelper.UnZip(item.TempFilePath, Path.GetDirectoryName(context.ExeFileName));
                            item.IsInstalled = true;
                        }
                        catch (Exception)
                        {
                            item.UpdateErrorCount++;
                            // With a maximum of 3, the third failed unzip rethrows to the outer
                            // catch, which ends the whole run.
                            if (item.UpdateErrorCount >= context.UpdateVersionMaxErrorCount)
                                throw;
                        }
                    }
                    // The zip is deleted only after a successful install.
                    File.Delete(item.TempFilePath);

                    // The service hears of a version only once it is unpacked; a failing call here
                    // also ends the run through the outer catch.
                    using (var ws = new AppServiceClientWrapper())
                        ws.SetAppVersion(new SetAppVersionRequestVM { VersionNumber = item.VersionInfo.VersionNumber });
                }
                // A cancel that arrives after the last version still keeps the app from being
                // started.
                if (!cancelled)
                    callerContext.Post(state => ExecuteAppExe(), null);
            }
            catch (Exception ex)
            {
                // Only the message is passed on; the run stops at the first version that fails.
                ErrorReceived?.Invoke(this, new UpdaterProcessErrorReceivedEventArgs { ErrorMessage = ex.Message });
            }
        }

        private void Download(VersionItem item, int updatedCount, int totalCount)
        {
            item.TempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            var request = WebRequest.Create(item.VersionInfo.DownloadURL);
            using (var response = request.GetResponse())
            using (var input = response.GetResponseStream())
            using (var output = File.Create(item.TempFilePath))
            {
                item.TotalBytesToReceive = response.ContentLength;
                var buffer = new byte[64 * 1024];
                int read;
                // Cancel is seen between 64 KB chunks, so a Read that blocks delays it.
                while (!cancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    item.BytesReceived += read;
                    // ContentLength is -1 without a length header, so no percentage is set;
                    // otherwise e.g. 32768 of 131072 bytes gives 25, multiplying first so integer
                    // division keeps precision.
                    if (item.TotalBytesToReceive > 0)
                        item.DownloadedPercentage = (int)(item.BytesReceived * 100 / item.TotalBytesToReceive);
                    OnProcessChange(UpdaterProcessActionEnum.Downloading, item, updatedCount, totalCount);
                }
            }
            item.IsDownloaded = !cancelled;
        }

        private void OnProcessChange(UpdaterProcessActionEnum action, VersionItem item, int updatedCount, int totalCount)
        {
            // UpdatingPercentage counts only finished versions, e.g. index 1 of 4 gives 25.
            ProcessChange?.Invoke(this, new UpdaterProcessProgressChangeEventArgs
            {
                ProcessAction = action,
                CurrentVersion = item,
                UpdatedCount = updatedCount,
                TotalToUpdateCount = totalCount,
                UpdatingPercentage = updatedCount * 100 / totalCount
            });
        }

        /// <summary>
        /// Copia el actualizador (y su .config) junto a si mismo como Nombre.copy.exe, la inicia y cierra este, de modo que
        /// la instalacion pueda reemplazar el actualizador original.
        /// </summary>
        public static void ExecuteUpdaterCopy()
        {
            var original = Assembly.GetEntryAssembly().Location;
            // E.g. Updater.exe becomes Updater.copy.exe in the same folder.
            var copy = Path.ChangeExtension(original, UPDATER_COPY_EXTENSION);
            File.Copy(original, copy, true);
            // The .config must exist next to the exe, or File.Copy throws and the copy is never
            // started.
            File.Copy(original + ".config", copy + ".config", true);
            Start(copy);
            CloseApp();
        }

        /// <summary>Inicia la aplicacion (ExeFileName) y cierra el actualizador</summary>
        public static void ExecuteAppExe()
        {
            Start(UpdaterApplicationContext.Instance.ExeFileName);
            CloseApp();
        }

        public static void CloseApp()
        {
            // Ends the process at once, background update thread included.
            Environment.Exit(0);
        }

        private static void Start(string fileName)
        {
            // Without the shell, fileName must be an executable; the working directory is set to
            // its own folder.
            Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(fileName) });
        }
    }
}
