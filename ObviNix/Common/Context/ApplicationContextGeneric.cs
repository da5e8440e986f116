using ObviNix.Common.Validations;

namespace ObviNix.Common.Context
{
    /// <summary>
    /// Alert handling shared by every application context; where the alerts live is the subclass's choice.
    /// </summary>
    public abstract class ApplicationContextGeneric : IApplicationContextGeneric
    {
        public abstract BusinessValidationCollection Alerts { get; }

        public bool HasAlerts { get { return Alerts.Count > 0; } }

        public void AddWarningValidation(string message, int code = 0, string resourceKey = null)
        {
            Alerts.AddValidation(message, code, resourceKey, ValidationStyle.Warning);
        }

        public void AddSuccessValidation(string message, int code = 0, string resourceKey = null)
        {
            Alerts.AddValidation(message, code, resourceKey, ValidationStyle.Success);
        }

        public void AddErrorValidation(string message, int code = 0, string resourceKey = null)
        {
            Alerts.AddValidation(message, code, resourceKey, ValidationStyle.Error);
        }

        public void AddInformationValidation(string message, int code = 0, string resourceKey = null)
        {
            Alerts.AddValidation(message, code, resourceKey, ValidationStyle.Information);
        }

        public void ClearAlerts()
        {
            Alerts.Clear();
        }
    }
}
