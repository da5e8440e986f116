/*
 * Adds a long entity ID and an active flag to IEntityGeneric.
 */
using ObviNix.Entities;

namespace ObviNix.Core.Entities.Base
{
    public interface IEntityBase : IEntityGeneric
    {
        long EntityID { get; set; }
        bool Active { get; set; }
    }
}
