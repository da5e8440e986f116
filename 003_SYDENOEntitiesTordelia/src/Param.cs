using System.Data.OleDb;
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Param : EntityBase
    {
        /// <summary>
        /// Binds to "Tanimlar"; renaming the class does not change this string.
        /// </summary>
        public Param()
            : base("Tanimlar")
        {
        }
    }
}
