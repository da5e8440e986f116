namespace ObviNix.Core.AbstractEntities
{
    /// <summary>
    /// What an entity and its view model share: the ID and the active flag.
    /// </summary>
    public interface IAbstractEntity
    {
        long EntityID { get; set; }
        bool Active { get; set; }
    }
}
