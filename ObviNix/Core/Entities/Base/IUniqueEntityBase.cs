/*
 * Extends IEntityBase with a settable string UniqueKey.
 */
namespace ObviNix.Core.Entities.Base
{
    public interface IUniqueEntityBase : IEntityBase
    {
        string UniqueKey { get; set; }
    }
}
