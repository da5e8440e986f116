using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace ObviNix.Core.Presentation.WinForm.Updater.AppServWCF
{
    /// <summary>
    /// 應用程式服務接口。
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "AppServWCF.ISydenoAppService")]
    public interface ISydenoAppService
    {
        [OperationContractAttribute(
            Action = "http://tempuri.org/ISydenoAppService/GetAppUpdateInfo",
            ReplyAction = "http://tempuri.org/ISydenoAppService/GetAppUpdateInfoResponse"
        )]
        GetAppUpdateInfoResponseVM GetAppUpdateInfo(GetAppUpdateInfoRequestVM requestVM);

        [OperationContractAttribute(
            Action = "http://tempuri.org/ISydenoAppService/SetAppVersion",
            ReplyAction = "http://tempuri.org/ISydenoAppService/SetAppVersionResponse"
        )]
        SetAppVersionResponseVM SetAppVersion(SetAppVersionRequestVM requestVM);
    }
}
