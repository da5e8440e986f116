/*
 * Binds QueueVM to the Queue entity and QueueLogic via the generic adapter, adding two decimal
 * charge-amount queries.
 */
namespace SYDENO.Presentation.Adapter.Tordelia
{
	using ObviNix.Core.Entities;
	using ObviNix.Core.Entities.Interfaces.Business;
	using ObviNix.Core.Presentation.Adapter.Base;
	using ObviNix.Core.ViewModels;
	using ObviNix.Core.ViewModels.Interfaces;
    using SYDENO.Entities.Tordelia;
    using SYDENO.Service.Logic.Tordelia;
    using SYDENO.ViewModels.Tordelia;

	public class QueueAdapter : GenericAdapter<QueueVM, Queue, QueueLogic>
	{
		/// <summary>
		/// Hands Logic.GetAnnuledChargeAmount to ExecuteAction; the type arguments name the logic's
		/// response interface, its concrete class and the returned ResponseVM.
		/// </summary>
		public IResponseVM<decimal> GetAnnuledChargeAmount()
		{
			return ExecuteAction<IEntityResponse<decimal>, EntityResponse<decimal>, ResponseVM<decimal>>(Logic.GetAnnuledChargeAmount, true, 60);
		}


		/// <summary>
		/// Same wrapping and arguments as GetAnnuledChargeAmount, applied to GetChargeAmount.
		/// </summary>
		public IResponseVM<decimal> GetChargeAmount()
		{
			return ExecuteAction<IEntityResponse<decimal>, EntityResponse<decimal>, ResponseVM<decimal>>(Logic.GetChargeAmount, true, 60);
		}
	}
}
