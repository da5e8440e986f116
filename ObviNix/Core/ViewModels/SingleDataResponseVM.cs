/*
 * Response carrying one VM entity, default until set, with Alerts read from the application
 * context.
 */
using ObviNix.Core.ViewModels.Base;
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.ViewModels;
using ObviNix.Common.Validations;




namespace ObviNix.Core.ViewModels
{
    public class SingleDataResponseVM<VM> : ResponseBaseVM, ISingleDataResponseVM<VM>
        where VM : IViewModelBase
    {

        public VM Entity { get; set; }

    }
}
