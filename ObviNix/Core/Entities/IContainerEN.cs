/*
 * Contract for any object that exposes one settable IEntityBase Entity.
 */
namespace ObviNix.Core.Entities
{
    public interface IContainerEN
    {
        Base.IEntityBase Entity { get; set; }
    }
}
