/*
 * Response carrying a single value-type Result together with the context-backed Alerts.
 */
using ObviNix.Core.ViewModels.Interfaces;






namespace ObviNix.Core.ViewModels
{
    public class ResponseVM<ROut> : ResponseBaseVM, IResponseVM<ROut>
        where ROut : struct
    {

        public ROut Result { get; set; }

    }
}
