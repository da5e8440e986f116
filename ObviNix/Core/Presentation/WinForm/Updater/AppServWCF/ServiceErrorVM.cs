using System.Runtime.Serialization;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    [DataContract(Name = "ServiceErrorVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class ServiceErrorVM
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string UserMessage { get; set; }

        [DataMember]
        public bool ThrowException { get; set; }
    }
}
