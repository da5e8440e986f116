/*
 * Request for many entities: an expression-tree Criteria over EN, plus nullable Count and Offset
 * values.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
using System;
using System.Linq.Expressions;

namespace ObviNix.Core.Entities.Entities
{
    public class MultipleDataRequest<EN> : IMultipleDataRequest<EN>
        where EN : IEntityBase
    {
        public Expression<Func<EN, Boolean>> Criteria { get; set; }
        public int? Count { get; set; }
        public int? Offset { get; set; }
    }
}
