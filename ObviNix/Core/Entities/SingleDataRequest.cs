/*
 * Request naming one entity by its long ID.
 */
using ObviNix.Core.Entities.Interfaces.Business;
namespace ObviNix.Core.Entities
{
    public class SingleDataRequest : ISingleDataRequest
    {
        public long ID { get; set; }
    }
}
