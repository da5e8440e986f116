using ObviNix.Common.Validations;
using ObviNix.Common.ViewModels;

namespace ObviNix.Core.ViewModels.Interfaces
{
	/// <summary>
	/// ViewModel interface to implement in classes associated with responses.
	/// </summary>
	public interface IResponseBaseVM : IViewModelContainer
	{
		/// <summary>
		/// Alerts
		/// </summary>
		BusinessValidationCollection Alerts { get; }
	}
}
