using System.Collections.Generic;
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Queue : EntityBase
    {
        /// <summary>
        /// Binds to "WaitCheque", not "Queue"; renaming the class leaves the table unchanged.
        /// </summary>
        public Queue()
            : base("WaitCheque")
        {
        }
    }
}
