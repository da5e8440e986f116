using System.Configuration;

namespace ObviNix.Core.Presentation.WinForm.Updater.Server
{
    /// <summary>
    /// The server entries of a ServerListSectionHandler, one &lt;add ID="..." URL="..."/&gt; element each, keyed by ID.
    /// </summary>
    public class ServerConfigCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServerConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ServerConfigElement)element).ID;
        }
    }

    /// <summary>The update server of one environment.</summary>
    public class ServerConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("ID", IsRequired = true, IsKey = true)]
        public long ID
        {
            get { return (long)this["ID"]; }
        }

        [ConfigurationProperty("URL", IsRequired = true)]
        public string URL
        {
            get { return (string)this["URL"]; }
        }
    }
}
