/*
 * Entity naming a terminal by code and name, with a flag marking it as the default.
 */
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Terminal : EntityBase
    {
        public Terminal()
            : base("Terminal")
        {
        }

        public virtual string TerminalCode { get; set; }
        public virtual string TerminalName { get; set; }
        public virtual bool IsDefault { get; set; }
    }
}
