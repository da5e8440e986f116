/*
 * List response whose ListResult holds returned VM items and starts null; Alerts comes from the
 * application context via ResponseBaseVM.
 */
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Core.ViewModels.Base;
using System.Collections.Generic;
using ObviNix.ViewModels;



namespace ObviNix.Core.ViewModels
{
    public class MultipleDataResponseVM<VM> : ResponseBaseVM, IMultipleDataResponseVM<VM>
        where VM : IViewModelBase
    {

        // ReSharper disable once MemberCanBeProtected.Global
        public List<VM> ListResult { get; set; }
    }
}
