/*
 * Response contract returning one VM entity, plus inherited Alerts.
 */
using ObviNix.ViewModels;


namespace ObviNix.Core.ViewModels.Interfaces
{
    public interface ISingleDataResponseVM<VM> : IResponseBaseVM where VM : IViewModelBase
    {

        VM Entity { get; set; }
    }
}
