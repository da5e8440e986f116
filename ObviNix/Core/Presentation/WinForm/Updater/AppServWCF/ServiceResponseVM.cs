using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    [DataContract(Name = "ServiceResponseVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class ServiceResponseVM : ViewModelBase
    {
        [DataMember]
        public List<ServiceErrorVM> Errors { get; set; }
    }

    [DataContract(Name = "AppServiceResponseVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class AppServiceResponseVM : ServiceResponseVM
    {
    }

    [DataContract(Name = "GetAppUpdateInfoResponseVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class GetAppUpdateInfoResponseVM : AppServiceResponseVM
    {
        /// <summary>Versiones posteriores a la instalada</summary>
        [DataMember]
        public List<AppVersionVM> AppVersionList { get; set; }
    }

    [DataContract(Name = "SetAppVersionResponseVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class SetAppVersionResponseVM : AppServiceResponseVM
    {
    }
}
