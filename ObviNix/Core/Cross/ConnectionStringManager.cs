/*
 * Looks up connectionStrings entries by the names in KeyNames.ConnectionName; an absent entry
 * makes the indexer return null, so reading ConnectionString then throws NullReferenceException.
 */
using System.Configuration;

namespace ObviNix.Core.Cross
{
    public static class ConnectionStringManager
    {
        public static string GetPostgreSQL()
        {
            return ConfigurationManager.ConnectionStrings[KeyNames.ConnectionName.PostgreSQL].ConnectionString;
        }

        public static string GetLogConnectionString()
        {
            return ConfigurationManager.ConnectionStrings[KeyNames.ConnectionName.Log].ConnectionString;
        }

    }
}
