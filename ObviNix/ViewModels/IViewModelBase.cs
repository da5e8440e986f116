/*
 * Minimal view model contract exposing a settable long entity identifier.
 */
namespace ObviNix.ViewModels
{
    public interface IViewModelBase
    {
        long EntityID
        {
            get;
            set;
        }
    }
}
