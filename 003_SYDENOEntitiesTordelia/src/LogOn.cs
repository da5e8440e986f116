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

    }
}
