/*
 * Request that wraps one VM entity; Entity is stored as assigned.
 */
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.ViewModels;


namespace ObviNix.Core.ViewModels
{
    public class RequestVM<VM> : IRequestVM<VM>
        where VM : IViewModelBase
    {

        public VM Entity { get; set; }

    }
}
