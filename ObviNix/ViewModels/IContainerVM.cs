/*
 * Exposes a view model held by a container, readable and replaceable.
 */
namespace ObviNix.ViewModels
{
    public interface IContainerVM
    {
        IViewModelBase VM
        {
            get;
            set;
        }
    }
}
