/*
 * Plain containers that AdapterBase fills with a single mapped view model or a list of them, plus
 * the alert collection from the shared context.
 */
using ObviNix.Common.Validations;
using ObviNix.Core.ViewModels.Interfaces;
using System.Collections.Generic;

namespace ObviNix.Core.Presentation.Adapter.Base
{
    public class AdapterResponseVM<TResVM> : IAdapterResponseVM<TResVM>
        where TResVM : IBasicViewModels
    {
        /// <summary>
        /// Filled by PackResponse with the context's alert collection.
        /// </summary>
        public BusinessValidationCollection Alerts { get; set; }

        public TResVM ResponseVM { get; set; }
    }

    public class AdapterListResponseVM<TResVM> : IAdapterResponseListVM<TResVM>
        where TResVM : IBasicViewModels
    {
        public BusinessValidationCollection Alerts { get; set; }

        public List<TResVM> ResponseVM { get; set; }
    }

}
