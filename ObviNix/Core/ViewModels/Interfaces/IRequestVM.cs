/*
 * Request contract carrying a single VM entity inside a view-model container.
 */
using ObviNix.Common.ViewModels;
using ObviNix.ViewModels;



namespace ObviNix.Core.ViewModels.Interfaces
{
    public interface IRequestVM<VM> : IViewModelContainer where VM : IViewModelBase
    {
        VM Entity { get; set; }
    }
}
