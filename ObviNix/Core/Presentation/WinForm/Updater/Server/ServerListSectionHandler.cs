/*
 * Defines a configuration section whose default collection, stored under the name Servers, is read
 * as a ServerConfigCollection.
 */
using System.Configuration;

namespace ObviNix.Core.Presentation.WinForm.Updater.Server
{
    public class ServerListSectionHandler : ConfigurationSection
    {
        private const string ServersRootNodeName = "Servers";

        [ConfigurationProperty(ServersRootNodeName, IsDefaultCollection = true)]
        public ServerConfigCollection Servers
        {
            get { return (ServerConfigCollection)base[ServersRootNodeName]; }
        }
    }
}
