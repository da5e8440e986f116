/*
 * Contract for collecting alerts. It has four Add methods, one per severity, each taking a message
 * with an optional code and resource key, plus Alerts, HasAlerts and ClearAlerts.
 */
using ObviNix.Common.Validations;

namespace ObviNix.Common.Context
{
    public interface IApplicationContextGeneric
    {
        BusinessValidationCollection Alerts { get; }
        bool HasAlerts { get; }

        void AddWarningValidation(string message, int code = 0, string resourceKey = null);
        void AddSuccessValidation(string message, int code = 0, string resourceKey = null);
        void AddErrorValidation(string message, int code = 0, string resourceKey = null);
        void AddInformationValidation(string message, int code = 0, string resourceKey = null);
        void ClearAlerts();
    }
}
