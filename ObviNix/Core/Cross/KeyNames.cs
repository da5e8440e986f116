/*
 * Holds the names used to look up configuration: ConnectionName values index the connectionStrings
 * section and Smtp values index appSettings. Lookups match by exact name, so changing a value here
 * without changing the config file makes ConnectionStringManager throw, or leaves the SydenoSmtp
 * fields at their defaults.
 */
using System.Linq;

namespace ObviNix.Core.Cross
{
    public class KeyNames
    {
        public const string Retry = "retry";

        public class ConnectionName
        {
            public const string PostgreSQL = "con";
            public const string Transactional = "transactionalConnection";
            public const string Log = "LogConnection";
        }

        /// <summary>
        /// appSettings keys read once by SydenoSmtp.
        /// </summary>
        public static class Smtp
        {
            public const string Host = "host";
            public const string Port = "port";
            public const string From = "from";
            public const string EnableSsl = "enableSsl";
            public const string Username = "username";
            public const string Password = "password";
        }
    }
}
