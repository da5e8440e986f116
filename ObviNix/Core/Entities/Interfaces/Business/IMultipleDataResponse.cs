/*
 * Declares a response that returns entities of type E as an IList rather than as a single entity.
 */
using System.Collections.Generic;
using ObviNix.Entities;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface IMultipleDataResponse<E> : IEntityResponseGeneric, IEntityContainerGeneric where E : IEntityBase
    {
        #region Properties

        IList<E> ListResult
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
