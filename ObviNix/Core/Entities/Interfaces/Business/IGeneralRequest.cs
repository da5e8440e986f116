/*
 * Declares a request carrying a single value-type input of type RIn rather than an entity.
 */
using ObviNix.Entities;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface IGeneralRequest<RIn> : IEntityRequestGeneric, IEntityContainerGeneric where RIn : struct
    {
        #region Properties

        RIn Value
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
