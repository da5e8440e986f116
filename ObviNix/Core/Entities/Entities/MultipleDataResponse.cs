/*
 * Response holding the list of entities found, typed to any IEntityBase.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
using System.Collections.Generic;

namespace ObviNix.Core.Entities.Entities
{
    public class MultipleDataResponse<EN> : IMultipleDataResponse<EN>
        where EN : IEntityBase
    {
        public IList<EN> ListResult { get; set; }
    }
}
