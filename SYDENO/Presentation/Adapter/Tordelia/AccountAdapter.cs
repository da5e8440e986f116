/*
 * Binds AccountVM to the Account entity and AccountLogic via the generic adapter, adding nothing.
 */
namespace SYDENO.Presentation.Adapter.Tordelia
{
    using ObviNix.Core.Presentation.Adapter.Base;
    using SYDENO.Entities.Tordelia;
    using SYDENO.Service.Logic.Tordelia;
    using SYDENO.ViewModels.Tordelia;

	public class AccountAdapter : GenericAdapter<AccountVM, Account, AccountLogic>
	{
	}
}
