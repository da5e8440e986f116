/*
 * Holds query text, a Top count and long filter values, plus the inherited EntityID and Active.
 */
using ObviNix.Common.Context;
using System.Collections.Generic;
using ObviNix.Core.Entities.Base;


namespace ObviNix.Core.ViewModels.Base
{
    public class QueryByTextVM : ViewModelBase, IQueryByText
    {

        public string Text { get; set; }

        public int Top { get; set; }

        public List<long> Filters { get; set; }
    }
}
