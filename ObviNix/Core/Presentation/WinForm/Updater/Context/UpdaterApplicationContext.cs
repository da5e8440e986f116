/*
 * Holds the updater's settings in one shared instance, which is created on first access. The
 * environment ID, server URL and domain are each computed on first read and then cached. The ID
 * comes from DataHelper, and the URL comes from the server list in the application configuration.
 * The domain comes from that URL, so reading Domain also triggers the other two lookups. Fixed
 * limits and a settable error counter are exposed alongside them.
 */
using ObviNix.Common.Helpers;
using ObviNix.Core.Presentation.WinForm.Updater.Helper;
using ObviNix.Core.Presentation.WinForm.Updater.Server;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace ObviNix.Core.Presentation.WinForm.Updater.Context
{
    public class UpdaterApplicationContext
    {
        const string SERVER_LIST_SECTION_KEY = "ServersSection";
        const int RETRY_TO_SERVER_MSWAITTIME_VALUE = 5000;
        const int UPDATE_VERSION_MAX_ERROR_COUNT = 3;
        const int MAX_SERVER_ERROR_COUNT = 3;

        private string environmentServerURL;
        private long? environmentID;
        private string domain;

        private static UpdaterApplicationContext instance;
        public static UpdaterApplicationContext Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UpdaterApplicationContext();
                }
                return instance;
            }

        }
        public List<VersionItem> AppInfo { get; set; }

        public int UpdateVersionMaxErrorCount
        {
            get
            {
                return UPDATE_VERSION_MAX_ERROR_COUNT;
            }
        }

        public long EnvironmentID
        {

            get
            {
                // The ID is cached after the first read, so DataHelper is asked only once per
                // instance.
                if (this.environmentID == null)
                {
                    this.environmentID = DataHelper.GetEnvironmentID();
                }
                return this.environmentID.Value;
            }
        }

        public int RetryToServerMSWaitTime
        {
            get
            {
                return RETRY_TO_SERVER_MSWAITTIME_VALUE;
            }
        }
        /// <summary>
        /// The counter starts at 0, and nothing in this class changes it.
        /// </summary>
        public int ServerErrorCount { get; set; }

        public int MaxServerErrorCount { get; set; } = MAX_SERVER_ERROR_COUNT;

        public string ExeFileName
        {
            get
            {
               // The file name is not cached, so DataHelper is queried on every read.
               return DataHelper.GetExeFileName();
            }
        }

        public string EnvironmentServerURL
        {
            get
            {
                // An empty URL counts as not yet loaded, so a matched entry with an empty URL is
                // looked up again on every read.
                if (string.IsNullOrEmpty(this.environmentServerURL))
                {
                    ServerListSectionHandler section = (ServerListSectionHandler)ConfigurationManager.GetSection(SERVER_LIST_SECTION_KEY);
                    List<ServerConfigElement> servers = new List<ServerConfigElement>();
                    foreach (ServerConfigElement element in section.Servers)
                    {
                        servers.Add(element);
                    }
                    // This picks the entry whose ID equals EnvironmentID. For example, if entries
                    // 1 and 2 are listed and the environment is 2, the second entry's URL is used.
                    var server = servers.Where(e => e.ID == this.EnvironmentID).FirstOrDefault();
                    if (server != null)
                    {
                        this.environmentServerURL = server.URL;
                    }
                    else
                    {
                        // Without a match, the first configured entry is used, so the section must
                        // list at least one server.
                        this.environmentServerURL = servers.FirstOrDefault().URL;
                    }
                }
                return this.environmentServerURL;
            }
        }

        public string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(this.domain))
                {
                    // UrlHelper takes the domain of EnvironmentServerURL and then removes its
                    // subdomain. The result is cached while it is non-empty.
                    this.domain = UrlHelper.GetWithoutSubDomain(UrlHelper.GetDomainFromUrl(this.EnvironmentServerURL));
                }
                return this.domain;
            }
        }
    }
}
