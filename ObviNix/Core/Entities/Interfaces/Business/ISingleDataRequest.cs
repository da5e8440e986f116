/*
 * Declares a request that identifies one record by a long ID and has no type parameter.
 */
using ObviNix.Entities;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface ISingleDataRequest : IEntityRequestGeneric, IEntityContainerGeneric
    {
        #region Properties

        long ID
        {
            get;
            set;
        }

        #endregion //Properties
    }
}
