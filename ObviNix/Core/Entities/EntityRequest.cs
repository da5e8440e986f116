/*
 * Request carrying one entity of a type that implements IEntityBase.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
namespace ObviNix.Core.Entities
{
    public class EntityRequest<EN> : IEntityRequest<EN>
        where EN : IEntityBase
    {
        public EN Entity { get; set; }
    }
}
