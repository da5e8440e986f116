/*
 * Request wrapper carrying a single value-type Value.
 */
using ObviNix.Core.Entities.Interfaces.Business;
namespace ObviNix.Core.Entities.Entities
{
    public class GeneralRequest<RIn> : IGeneralRequest<RIn>
        where RIn : struct
    {
        public RIn Value { get; set; }
    }
}
