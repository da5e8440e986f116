/*
 * Adds a settable current user and terminal to the generic application context contract.
 */
using ObviNix.Common.Context;
using ObviNix.Core.Entities.Interfaces;

namespace ObviNix.Core.Common.Context
{
    public interface IApplicationContextCore:IApplicationContextGeneric
    {
        IUser User { get; set; }
        ITerminal Terminal { get; set; }
    }
}
