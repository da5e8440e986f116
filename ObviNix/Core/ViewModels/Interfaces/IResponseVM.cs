using ObviNix.Common.ViewModels;

namespace ObviNix.Core.ViewModels.Interfaces
{
	/// <summary>
	/// Interface to implement in all View Models associated with responses when it is a Response of type Struct
	/// </summary>
	public interface IResponseVM<ROut> : IViewModelContainer, IResponseBaseVM
        where ROut : struct
    {
        /// <summary>
        /// Value-type result, so it always holds a value, defaulting when unset.
        /// </summary>
        ROut Result { get; set; }

    }
}
