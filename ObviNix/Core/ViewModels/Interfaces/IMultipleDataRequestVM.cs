/*
 * List request contract: a predicate over VM plus nullable Count and Offset.
 */
using ObviNix.Common.ViewModels;
using ObviNix.ViewModels;
using System;
using System.Linq.Expressions;


namespace ObviNix.Core.ViewModels.Interfaces
{
    public interface IMultipleDataRequestVM<VM> : IViewModelContainer
        where VM : IViewModelBase
    {
        /// <summary>
        /// Expression tree, so a query provider can translate it.
        /// </summary>
        Expression<Func<VM, bool>> Criteria { get; set; }

        int? Count { get; set; }

        int? Offset { get; set; }
    }
}
