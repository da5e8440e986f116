namespace ObviNix.Core.Service.Logic.EntitiesDataProvider
{
    /// <summary>
    /// Any entity data provider, whatever entity it serves.
    /// </summary>
    public interface ISimpleEntityDataProvider
    {
    }
}
