/*
 * Plain implementation of the list request; it stores Criteria, Count and Offset as given, with no
 * defaults or checks.
 */
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Common.ViewModels;
using ObviNix.ViewModels;
using System;
using System.Linq.Expressions;


namespace ObviNix.Core.ViewModels
{
    public class MultipleDataRequestVM<VM> : IMultipleDataRequestVM<VM>
        where VM : IViewModelBase
    {

        public Expression<Func<VM, bool>> Criteria { get; set; }

        public int? Count { get; set; }

        public int? Offset { get; set; }

    }
}
