/*
 * Response carrying one entity of an IEntityBase type.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;

namespace ObviNix.Core.Entities.Entities
{
    public class SingleDataResponse<T> : ISingleDataResponse<T>
        where T : IEntityBase
    {
        public T Entity { get; set; }
    }
}
