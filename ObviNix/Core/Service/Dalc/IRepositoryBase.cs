namespace ObviNix.Core.Service.Dalc
{
    /// <summary>
    /// Any repository, whatever entity it stores.
    /// </summary>
    public interface IRepository
    {
    }
}
