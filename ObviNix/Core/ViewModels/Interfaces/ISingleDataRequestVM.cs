/*
 * Request contract identifying one record by a long ID.
 */
using ObviNix.Common.ViewModels;

namespace ObviNix.Core.ViewModels.Interfaces
{
	public interface ISingleDataRequestVM : IViewModelContainer
    {
        long ID { get; set; }
    }
}
