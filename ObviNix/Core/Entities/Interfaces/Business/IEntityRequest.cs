/*
 * Declares a request carrying one entity of type EN, which must implement IEntityBase.
 */
using ObviNix.Entities;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface IEntityRequest<EN> : IEntityRequestGeneric, IEntityContainerGeneric where EN : IEntityBase
    {
        #region Properties

        EN Entity
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
