/*
 * Binds ParamVM to the Param entity and ParamLogic via the generic adapter, adding two calls that
 * forward to the logic layer.
 */
namespace SYDENO.Presentation.Adapter.Tordelia
{
	using ObviNix.Core.Entities;
	using ObviNix.Core.Entities.Interfaces.Business;
	using ObviNix.Core.Presentation.Adapter.Base;
	using ObviNix.Core.ViewModels;
	using ObviNix.Core.ViewModels.Interfaces;
	using SYDENO.Entities.Tordelia;
	using SYDENO.Service.Dalc.Logic.Tordelia;
	using SYDENO.ViewModels.Tordelia;
	using Param = SYDENO.Entities.Tordelia.Param;

	public class ParamAdapter : GenericAdapter<ParamVM, Param, ParamLogic>
	{
		/// <summary>
		/// Hands Logic.GenerateEntityID to the base ExecuteAction, which returns the long result as
		/// a ResponseVM.
		/// </summary>
		public IResponseVM<long> GenerateEntityID()
		{
			return ExecuteAction<IEntityResponse<long>, EntityResponse<long>, ResponseVM<long>>(Logic.GenerateEntityID, true, 60);
		}

		/// <summary>
		/// Bypasses ExecuteAction, so no response is returned.
		/// </summary>
		public void UpdateRepositorySchema()
		{
			Logic.UpdateRepositorySchema();
		}
	}
}
