using System.Runtime.Serialization;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    [DataContract(Name = "AppVersionVM", Namespace = "http://schemas.datacontract.org/2004/07/ObviNix.Core.ViewModels.Base")]
    public class AppVersionVM
    {
        [DataMember]
        public string VersionNumber { get; set; }

        /// <summary>URL del paquete de la version, un .zip que se descomprime en la carpeta de la aplicacion</summary>
        [DataMember]
        public string DownloadURL { get; set; }
    }
}
