using ObviNix.ViewModels;

namespace ObviNix.Core.ViewModels.Interfaces
{
    /// <summary>
    /// View models that the view-model adapters take and return.
    /// </summary>
    public interface IBasicViewModels : IViewModelBase
    {
    }
}
