using ObviNix.Common.ViewModels;

namespace ObviNix.Core.ViewModels.Interfaces
{
	/// <summary>
	/// ViewModel interface to implement in classes associated to requests
	/// </summary>
	public interface IGeneralRequestVM<RIn> : IViewModelContainer
        where RIn : struct
    {
        /// <summary>
        /// The struct constraint means Value always holds a value and is never null.
        /// </summary>
        RIn Value { get; set; }
    }
}
