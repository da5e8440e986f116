/*
 * Bundles a service call's request, the response it produced and how many retries came before it,
 * as returned by the service wrapper.
 */
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;

namespace ObviNix.Core.Presentation.WinForm.Updater.Server
{
    public class AppServiceEntityContainer<ReqVM, ResVM>
        where ReqVM : AppServiceRequestVM
        where ResVM : AppServiceResponseVM
    {
        /// <summary>Veces que se reintentó enviar al servidor</summary>
        public int RetryNumber { get; set; }
        public ReqVM Request { get; set; }
        public ResVM Response { get; set; }
    }
}
