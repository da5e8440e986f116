/*
 * Response wrapping a single value-type Result.
 */
using ObviNix.Core.Entities.Interfaces.Business;

namespace ObviNix.Core.Entities
{
    public class EntityResponse<ROut> : IEntityResponse<ROut>
        where ROut : struct
    {
        public ROut Result { get; set; }
    }
}
