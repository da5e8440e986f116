/*
 * Binds UserVM to the User entity and UserLogic via the generic adapter, adding nothing.
 */
namespace SYDENO.Presentation.Adapter.Tordelia
{
    using ObviNix.Core.Presentation.Adapter.Base;
    using SYDENO.Entities.Tordelia;
    using SYDENO.Service.Logic.Tordelia;
    using SYDENO.ViewModels.Tordelia;

	public class UserAdapter : GenericAdapter<UserVM, User, UserLogic>
	{
	}
}
