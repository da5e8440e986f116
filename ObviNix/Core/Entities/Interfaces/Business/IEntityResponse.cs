/*
 * Declares a response whose Result is a value type; the struct constraint rules out reference
 * types but admits enums.
 */
using ObviNix.Entities;

namespace ObviNix.Core.Entities.Interfaces.Business
{
    public interface IEntityResponse<ROut> : IEntityResponseGeneric, IEntityContainerGeneric where ROut : struct
    {
        #region Properties

        ROut Result
        {
            get;
            set;
        }
        #endregion //Properties
    }
}
