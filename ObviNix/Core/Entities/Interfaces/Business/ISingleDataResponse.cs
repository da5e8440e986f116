/*
 * Declares a response holding one entity of type E, which must implement IEntityBase.
 */
using ObviNix.Entities;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface ISingleDataResponse<E> : IEntityResponseGeneric, IEntityContainerGeneric where E : IEntityBase
    {
        #region Properties

        E Entity
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
