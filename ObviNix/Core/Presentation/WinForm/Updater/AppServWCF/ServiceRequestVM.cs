using System.Runtime.Serialization;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    [DataContract(Name = "ServiceRequestVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class ServiceRequestVM : ViewModelBase
    {
    }

    [DataContract(Name = "AppServiceRequestVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class AppServiceRequestVM : ServiceRequestVM
    {
        [DataMember]
        public long TerminalID { get; set; }

        [DataMember]
        public long AppID { get; set; }
    }

    [DataContract(Name = "GetAppUpdateInfoRequestVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class GetAppUpdateInfoRequestVM : AppServiceRequestVM
    {
        [DataMember]
        public string CurrentApplicationVersion { get; set; }
    }

    [DataContract(Name = "SetAppVersionRequestVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class SetAppVersionRequestVM : AppServiceRequestVM
    {
        /// <summary>Version instalada en la terminal</summary>
        [DataMember]
        public string VersionNumber { get; set; }
    }
}
