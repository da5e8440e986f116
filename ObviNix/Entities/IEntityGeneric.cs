namespace ObviNix.Entities
{
    /// <summary>
    /// Any stored record: a numeric ID and an active flag.
    /// </summary>
    public interface IEntityGeneric
    {
        long EntityID { get; set; }
        bool Active { get; set; }
    }

    /// <summary>
    /// Marks a request or response that wraps entities, so mappers and adapters can take any of them.
    /// </summary>
    public interface IEntityContainerGeneric
    {
    }

    public interface IEntityRequestGeneric : IEntityContainerGeneric
    {
    }

    public interface IEntityResponseGeneric : IEntityContainerGeneric
    {
    }
}
