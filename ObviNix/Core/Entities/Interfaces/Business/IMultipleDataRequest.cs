/*
 * Declares a request for many T entities, filtered by Criteria and optionally limited by Count and
 * Offset.
 */
using System;
using System.Linq.Expressions;
using ObviNix.Entities;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface IMultipleDataRequest<T> : IEntityRequestGeneric, IEntityContainerGeneric where T : IEntityBase
    {
        #region Properties

        /// <summary>
        /// This is an expression tree rather than a compiled delegate, so a LINQ provider can
        /// translate it instead of running it in memory.
        /// </summary>
        Expression<Func<T, bool>> Criteria
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an implementer can tell an unset value apart from zero.
        /// </summary>
        int? Count
        {
            get;
            set;
        }

        int? Offset
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
