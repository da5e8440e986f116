/*
 * Tests the updater against an update server run as a separate process, fed by a temporary package
 * folder, and against an idle TCP listener. UpdateServerFixture builds that folder, starts the
 * server once for the whole class, and restarts it after the test that stops it. The tests share
 * the process-wide UpdaterApplicationContext.Instance. Building frmUpdateAccept fills its AppInfo
 * from the server, so U2 refills it and the second U2 test replaces it outright. RunWith installs
 * a PostedContext so the posted start of the application can be detected without running it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ObviNix.Common;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;
using ObviNix.Core.Presentation.WinForm.Updater.Context;
using ObviNix.Core.Presentation.WinForm.Updater.Processes;
using ObviNix.Core.Presentation.WinForm.Updater.Server;
using ObviNix.Core.Presentation.WinForm.Updater.UI;
using ObviNix.Exceptions;
using Xunit;

namespace ObviNix.Tests.Updater
{
    /// <summary>
    /// The stand-in update server (its own process) on the port of tests/App.config, with packages for application 1
    /// (three newer than the installed 1.0.0.0, one older), application 2 (only older) and application 3 (a broken package).
    /// </summary>
    public class UpdateServerFixture : IDisposable
    {
        public const string URL = "http://127.0.0.1:8743/SydenoAppService";
        public const string PACKAGES_URL = "http://127.0.0.1:8744/packages/";
        /// <summary>
        /// A fresh GUID per fixture keeps package folders of separate runs apart; Dispose deletes
        /// it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "updater-tests-" + Guid.NewGuid());
        /// <summary>
        /// Fixed path under the test binaries, so the constructor wipes any leftover copy before
        /// use.
        /// </summary>
        public readonly string AppFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdaterApp");
        private Process server;

        public UpdateServerFixture()
        {
            // The forms must not leave their synchronization context on xunit's threads, where other tests run next.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            // Written out of version order on purpose: a plain string sort would put 1.10.0 before
            // 1.9.0, and U1 expects 1.1.0, 1.9.0, 1.10.0. Each zip holds a version.txt with its
            // own version, which U2 reads back to see which package was unpacked last.
            foreach (var version in new[] { "0.9.0", "1.1.0", "1.10.0", "1.9.0" })
                AddPackage(1, version, ZipHelper.ZipFile(new Dictionary<string, byte[]> { { "version.txt", System.Text.Encoding.UTF8.GetBytes(version) } }));
            // An empty archive is enough for application 2, since 0.9.0 is below the installed
            // version and U1 expects nothing to be installed.
            AddPackage(2, "0.9.0", ZipHelper.ZipFile(new Dictionary<string, byte[]>()));
            // Three raw bytes rather than ZipHelper output, so this package downloads but cannot
            // be unpacked.
            AddPackage(3, "1.1.0", new byte[] { 1, 2, 3 });

            if (Directory.Exists(AppFolder))
                Directory.Delete(AppFolder, true);
            Directory.CreateDirectory(AppFolder);
            // U1 reads started.log and U2 reads version.txt from this folder, so the application
            // must be there before any test runs.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.exe"), Path.Combine(AppFolder, "App.exe"));
            Start();
        }

        private void AddPackage(long appID, string version, byte[] bytes)
        {
            Directory.CreateDirectory(Path.Combine(Folder, appID.ToString()));
            File.WriteAllBytes(Path.Combine(Folder, appID.ToString(), version + ".zip"), bytes);
        }

        /// <summary>Each SetAppVersion the server recorded, as "terminal T, application A, version V".</summary>
        public string[] Installed
        {
            get
            {
                var log = Path.Combine(Folder, "installed.log");
                // Returns an empty array until the server has recorded its first SetAppVersion, so
                // DoesNotContain checks pass on a fresh fixture.
                return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
            }
        }

        public void Start()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe");
            // The server gets the package folder and service URL as arguments. Standard output is
            // redirected so the next line can read from it.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", exe, Folder, URL)) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so Start returns only after that
            // first output.
            server.StandardOutput.ReadLine();
        }

        public void Stop()
        {
            // WaitForExit after Kill makes Stop return only once the process has ended, before U3
            // calls Start again.
            server.Kill();
            server.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// U1-U3 against the stand-in server. The forms need a display (xvfb-run where there is none).
    /// </summary>
    public class UpdaterTests : IClassFixture<UpdateServerFixture>
    {
        private readonly UpdateServerFixture fixture;

        public UpdaterTests(UpdateServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Keeps what UpdaterProcess posts to its caller's thread (starting the application) without running it.</summary>
        private class PostedContext : SynchronizationContext
        {
            public readonly ManualResetEventSlim Posted = new ManualResetEventSlim();

            /// <summary>
            /// The callback is dropped, so the application is never started. Setting the event lets
            /// a test wait for the post with a timeout.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Set();
            }
        }

        [Fact]
        public void U1_AcceptFormOffersTheNewestOfTheNewerVersionsInVersionOrder()
        {
            using (var form = new frmUpdateAccept())
            {
                Assert.Equal(new[] { "1.1.0", "1.9.0", "1.10.0" }, UpdaterApplicationContext.Instance.AppInfo.Select(v => v.VersionInfo.VersionNumber));
                Assert.Contains("1.10.0", form.Controls["lblNewVersion"].Text);
            }
        }

        [Fact]
        public void U1_WithNothingNewerTheUpdaterStartsTheApplicationAndEnds()
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Turns the test config into the updater's own config with AppID 2, which has only an
            // older package on the server.
            var config = File.ReadAllText(Path.Combine(baseDirectory, "ObviNix.Tests.dll.config")).Replace("\"AppID\" value=\"1\"", "\"AppID\" value=\"2\"");
            File.WriteAllText(Path.Combine(baseDirectory, "Updater.exe.config"), config);
            var log = Path.Combine(fixture.AppFolder, "started.log");
            File.Delete(log);

            using (var updater = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(baseDirectory, "Updater.exe") + "\"") { UseShellExecute = false }))
                Assert.True(updater.WaitForExit(60000));
            // Polls for up to 10 seconds (50 tries of 200 ms) because the log may appear after the
            // updater process has exited.
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                Thread.Sleep(200);

            Assert.Equal("1.0.0.0", File.ReadAllText(log).Trim());
            Assert.DoesNotContain(fixture.Installed, r => r.Contains("application 2,"));
        }

        [Fact]
        public void U2_DownloadsAndInstallsEachVersionReportsItAndStartsTheApplication()
        {
            // Building the form refills the shared AppInfo with the three newer versions that the
            // second U2 test may have replaced.
            new frmUpdateAccept().Dispose();
            var changes = new List<UpdaterProcessProgressChangeEventArgs>();
            var context = new PostedContext();
            var process = new UpdaterProcess();
            process.ProcessChange += (s, e) => changes.Add((UpdaterProcessProgressChangeEventArgs)e);
            process.ErrorReceived += (s, e) => Assert.Fail(((UpdaterProcessErrorReceivedEventArgs)e).ErrorMessage);

            RunWith(context, process.Execute);

            Assert.True(context.Posted.Wait(60000));
            Assert.True(UpdaterApplicationContext.Instance.AppInfo.All(v => v.IsUpdateFinished && v.DownloadedPercentage == 100 && !File.Exists(v.TempFilePath)));
            Assert.Equal("1.10.0", File.ReadAllText(Path.Combine(fixture.AppFolder, "version.txt")));
            Assert.Equal(new[] { "1.1.0", "1.9.0", "1.10.0" }.Select(v => "terminal 7, application 1, version " + v), fixture.Installed);
            // One Updating event per install, reporting 0, 1 and then 2 versions already done.
            Assert.Equal(new[] { 0, 1, 2 }, changes.Where(c => c.ProcessAction == UpdaterProcessActionEnum.Updating).Select(c => c.UpdatedCount));
            // 66 fits two of three versions, 200 divided by 3 truncated.
            Assert.Contains(changes, c => c.ProcessAction == UpdaterProcessActionEnum.Downloading && c.UpdatingPercentage == 66);
        }

        [Fact]
        public void U2_AnInstallThatFailsIsTriedUpdateVersionMaxErrorCountTimesThenReported()
        {
            // Only the DownloadURL of application 3's broken package is set, so the download
            // succeeds and the install fails.
            var item = new VersionItem { VersionInfo = new AppVersionVM { VersionNumber = "1.1.0", DownloadURL = UpdateServerFixture.PACKAGES_URL + "3/1.1.0.zip" } };
            UpdaterApplicationContext.Instance.AppInfo = new List<VersionItem> { item };
            var context = new PostedContext();
            var error = new ManualResetEventSlim();
            var process = new UpdaterProcess();
            process.ErrorReceived += (s, e) => error.Set();

            RunWith(context, process.Execute);

            Assert.True(error.Wait(60000));
            // Three failed tries are expected before ErrorReceived fires.
            Assert.Equal(3, item.UpdateErrorCount);
            Assert.True(item.IsDownloaded);
            Assert.False(item.IsInstalled);
            // No post means the application was not started after the failure.
            Assert.False(context.Posted.IsSet);
            Assert.DoesNotContain(fixture.Installed, r => r.Contains("application 3,"));
        }

        [Fact]
        public void U3_WithTheServerDownTheAcceptFormThrowsServiceDownForMainToShow()
        {
            fixture.Stop();
            try
            {
                var ex = Assert.Throws<GenericException>(() => new frmUpdateAccept());
                Assert.Equal("SERVICE_DOWN", ex.Code);
            }
            finally
            {
                fixture.Start();
            }
        }

        [Fact]
        public void U3_ConsecutiveServerErrorsThrowOnTheMaxServerErrorCountAndRestartTheCount_AndDisposeClosesTheClient()
        {
            // AppID 99 has no package folder, so each call gets a 404 error back.
            var request = new GetAppUpdateInfoRequestVM { AppID = 99, CurrentApplicationVersion = "1.0.0.0" };
            SydenoAppServiceClient client;
            using (var ws = new CurrentClientWrapper())
            {
                client = ws.CurrentClient;
                Assert.Equal("404", ws.GetAppUpdateInfo(request).Response.Errors.Single().Code);
                Assert.Equal("404", ws.GetAppUpdateInfo(request).Response.Errors.Single().Code);
                // The third consecutive error throws instead of returning, and the count goes back
                // to 0.
                var ex = Assert.Throws<GenericException>(() => ws.GetAppUpdateInfo(request));
                Assert.Equal("TECHNICAL_ERROR", ex.Code);
                Assert.Equal(0, UpdaterApplicationContext.Instance.ServerErrorCount);
            }
            // Client is kept from inside the using block, so its state can be checked after
            // Dispose.
            Assert.Equal(System.ServiceModel.CommunicationState.Closed, client.State);
        }

        [Fact]
        public void U3_TimeoutsAreRetriedUntilMaxRetry()
        {
            // The listener accepts connections but never answers, so each call hits the 300 ms
            // send timeout. Port 8748 is apart from the fixture's ports.
            var silent = new TcpListener(System.Net.IPAddress.Loopback, 8748);
            silent.Start();
            try
            {
                using (var ws = new AppServiceClientWrapper { URL = "http://127.0.0.1:8748/SydenoAppService", SendTimeout = TimeSpan.FromMilliseconds(300) })
                {
                    var result = ws.GetAppUpdateInfo(new GetAppUpdateInfoRequestVM { CurrentApplicationVersion = "1.0.0.0" });
                    Assert.Equal(new[] { "MAX_RETRY", "SYNC_SOCKET_CLIENT_TIMEOUT" }, result.Response.Errors.Select(e => e.Code));
                    // Five tries in all before MAX_RETRY is reported together with the timeout
                    // error.
                    Assert.Equal(5, result.RetryNumber);
                }
            }
            finally
            {
                silent.Stop();
            }
        }

        private class CurrentClientWrapper : AppServiceClientWrapper
        {
            /// <summary>
            /// Exposes the wrapper's Client member so the test can look at the WCF client after
            /// Dispose.
            /// </summary>
            public SydenoAppServiceClient CurrentClient => Client;
        }

        private static void RunWith(SynchronizationContext context, Action action)
        {
            // The previous context is restored afterwards so the xunit thread does not keep the
            // PostedContext for later tests.
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try { action(); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }
    }
}
