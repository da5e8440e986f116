/*
 * Response contract returning a list of VM alongside the inherited Alerts collection.
 */
using System.Collections.Generic;
using ObviNix.ViewModels;



namespace ObviNix.Core.ViewModels.Interfaces
{
    public interface IMultipleDataResponseVM<VM> : IResponseBaseVM where VM : IViewModelBase
    {
        List<VM> ListResult { get; set; }
    }
}
