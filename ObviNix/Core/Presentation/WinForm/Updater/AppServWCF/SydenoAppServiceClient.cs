using System.ServiceModel;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    /// <summary>Cliente WCF del servicio de la aplicacion; toma el endpoint del app.config</summary>
    public class SydenoAppServiceClient : ClientBase<ISydenoAppService>, ISydenoAppService
    {
        public SydenoAppServiceClient()
        {
        }

        public GetAppUpdateInfoResponseVM GetAppUpdateInfo(GetAppUpdateInfoRequestVM requestVM)
        {
            return Channel.GetAppUpdateInfo(requestVM);
        }

        public SetAppVersionResponseVM SetAppVersion(SetAppVersionRequestVM requestVM)
        {
            return Channel.SetAppVersion(requestVM);
        }
    }
}
