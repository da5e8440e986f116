/*
 * Root view model carrying a long EntityID and an Active flag; both are data members, so data
 * contract serialization includes them, and both are virtual so subclasses can override them.
 */
using System.Runtime.Serialization;
using ObviNix.Common.Context;
using ObviNix.Core.Entities;
using ObviNix.ViewModels;




namespace ObviNix.Core.ViewModels.Base
{
    /// <summary>
    /// Base generic class for View Model classes
    /// </summary>
    [DataContract]
    public class ViewModelBase : IViewModelBase
    {
        #region IAbstractEntity

        [DataMember]
        public virtual long EntityID { get; set; }
        
        [DataMember]
        public virtual bool Active { get; set; }

        #endregion
        
    }
}
