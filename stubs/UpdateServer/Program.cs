// Stand-in for the update server that the updater calls (ISydenoAppService over WCF, on 127.0.0.1): it answers from
// a folder of version packages, <folder>/<AppID>/<version>.zip, serves them for download and records each SetAppVersion
// in <folder>/installed.log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;

namespace UpdateServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class UpdateServer : ISydenoAppService
    {
        private readonly string folder;
        private readonly Uri url;
        private readonly string downloadURL;
        private ServiceHost host;
        private HttpListener listener;

        /// <summary>Packages are downloaded from the next port up, under /packages/.</summary>
        UpdateServer(string folder, string url)
        {
            this.folder = Path.GetFullPath(folder);
            this.url = new Uri(url);
            downloadURL = string.Format("http://{0}:{1}/packages/", this.url.Host, this.url.Port + 1);
        }

        void Start()
        {
            host = new ServiceHost(this, url);
            host.AddServiceEndpoint(typeof(ISydenoAppService), new WSHttpBinding(SecurityMode.None), "");
            host.Open();
            listener = new HttpListener();
            listener.Prefixes.Add(downloadURL);
            listener.Start();
            new Thread(ServePackages) { IsBackground = true }.Start();
        }

        private void ServePackages()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                using (var response = context.Response)
                {
                    var file = Path.Combine(folder, context.Request.Url.AbsolutePath.Substring("/packages/".Length));
                    if (!File.Exists(file))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    var bytes = File.ReadAllBytes(file);
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>The versions of the application newer than the one installed, in folder order; 404 for an unknown application.</summary>
        public GetAppUpdateInfoResponseVM GetAppUpdateInfo(GetAppUpdateInfoRequestVM requestVM)
        {
            var response = new GetAppUpdateInfoResponseVM { Errors = new List<ServiceErrorVM>(), AppVersionList = new List<AppVersionVM>() };
            var appFolder = Path.Combine(folder, requestVM.AppID.ToString());
            if (!Directory.Exists(appFolder))
            {
                var message = "No packages for application " + requestVM.AppID;
                response.Errors.Add(new ServiceErrorVM { Code = "404", Message = message, UserMessage = message });
                return response;
            }
            var installed = Version.Parse(requestVM.CurrentApplicationVersion);
            foreach (var file in Directory.GetFiles(appFolder, "*.zip"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (Version.TryParse(name, out var version) && version > installed)
                    response.AppVersionList.Add(new AppVersionVM { VersionNumber = name, DownloadURL = downloadURL + requestVM.AppID + "/" + Path.GetFileName(file) });
            }
            return response;
        }

        public SetAppVersionResponseVM SetAppVersion(SetAppVersionRequestVM requestVM)
        {
            var record = string.Format("terminal {0}, application {1}, version {2}", requestVM.TerminalID, requestVM.AppID, requestVM.VersionNumber);
            File.AppendAllText(Path.Combine(folder, "installed.log"), record + Environment.NewLine);
            Console.WriteLine("SetAppVersion: " + record);
            return new SetAppVersionResponseVM { Errors = new List<ServiceErrorVM>() };
        }

        /// <summary>UpdateServer.exe [packages folder] [service URL]</summary>
        static void Main(string[] args)
        {
            var server = new UpdateServer(args.Length > 0 ? args[0] : "versions", args.Length > 1 ? args[1] : "http://127.0.0.1:8733/SydenoAppService");
            server.Start();
            Console.WriteLine("Update server on {0}, packages from {1}", server.url, server.folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
