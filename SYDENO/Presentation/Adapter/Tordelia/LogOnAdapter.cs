/*
 * Binds LogOnVM to the LogOn entity and LogOnLogic via the generic adapter; every member comes
 * from the base.
 */
namespace SYDENO.Presentation.Adapter.Tordelia
{
	using ObviNix.Core.Presentation.Adapter.Base;
	using ObviNix.Core.ViewModels.Interfaces;
	using SYDENO.Entities.Tordelia;
	using SYDENO.Service.Logic.Tordelia;
	using SYDENO.ViewModels.Tordelia;

	public class LogOnAdapter : GenericAdapter<LogOnVM, LogOn, LogOnLogic>
	{
	}
}
