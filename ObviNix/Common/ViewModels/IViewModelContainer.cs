namespace ObviNix.Common.ViewModels
{
    /// <summary>
    /// Marks a request or response that wraps view models, the screen-side twin of an entity container.
    /// </summary>
    public interface IViewModelContainer
    {
    }
}
