/*
 * Holds a logon record bound to the "LogOn" name passed to EntityBase, with the terminal, user and
 * account each kept as a plain ID plus name strings.
 */
using ObviNix.Core.Entities.Base;
using System.Data.OleDb;

namespace SYDENO.Entities.Tordelia
{
    public class LogOn : EntityBase
    {
        /// <summary>
        /// Base name matches the class name, but the two are set separately.
        /// </summary>
        public LogOn()
            : base("LogOn")
        {
        }

        public virtual bool ShouldPersistTerminal { get; set; }
        /// <summary>
        /// These are raw long IDs and copied names, not references to the Terminal, User or Account
        /// entities.
        /// </summary>
        public virtual long TerminalID { get; set; }
        public virtual string TerminalName { get; set; }
        public virtual string TerminalCode { get; set; }
        public virtual long UserID { get; set; }
        public virtual string UserName { get; set; }
        public virtual long AccountID { get; set; }
        public virtual string AccountName { get; set; }
    }
}
