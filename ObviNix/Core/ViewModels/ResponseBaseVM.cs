/*
 * Base for response view models, exposing Alerts from the application context instead of storing
 * them per response.
 */
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Common.Context;
using ObviNix.Common.Validations;




namespace ObviNix.Core.ViewModels
{
    public abstract class ResponseBaseVM : IResponseBaseVM
    {
        #region IResponseBaseVM Members

        public BusinessValidationCollection Alerts { get { return ApplicationContextContainerGeneric.Instance.Alerts; } }

        #endregion

    }


}
