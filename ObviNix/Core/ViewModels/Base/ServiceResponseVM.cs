using System.Collections.Generic;
using System.Runtime.Serialization;
using ObviNix.Common.Context;
using ObviNix.Core.Entities;


namespace ObviNix.Core.ViewModels.Base
{
    /// <summary>
    /// Base abstract class for all service responses
    /// </summary>
    [DataContract]
    public abstract class ServiceResponseVM : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Backing field for Errors, created lazily on first read.
        /// </summary>
        private List<ServiceErrorVM> _errors;

        #endregion
        
        /// <summary>
        /// Gets or sets the collection of errors.
        /// </summary>
        /// <value>The errors.</value>
        [DataMember]
        public virtual List<ServiceErrorVM> Errors
        {
            get
            {
                // Readers never see null: a fresh empty list is made on first read, even after
                // null is assigned.
                if (_errors == null) { _errors = new List<ServiceErrorVM>(); }
                return _errors;
            }
            set
            {
                // Assigning null is allowed; the next read replaces it with an empty list.
                _errors = value;
            }
        }
    }
}
