using System.Runtime.Serialization;
using ObviNix.Common.Context;
using ObviNix.Core.Entities;



namespace ObviNix.Core.ViewModels.Base
{
    /// <summary>
    /// Base class for all service requests
    /// </summary>
    [DataContract]
    public abstract class ServiceRequestVM : ViewModelBase
    {
    }
}
