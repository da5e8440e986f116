/*
 * Holds business validation messages tagged by a Style string, with a list type that reports
 * whether any item is an error or a warning. AddValidation builds each item, taking its text from
 * the businessMessages resources when only a resource key is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ObviNix.Common.Resources;

namespace ObviNix.Common.Validations
{
    [Serializable]
    public class BusinessValidation
    {
        public BusinessValidation()
        {
            this.Style = "error";
            // Every instance gets its own new Guid, including those built by AddValidation.
            this.Guid = global::System.Guid.NewGuid().ToString();
        }

        public BusinessValidation(string mensaje)
        {
            this.Style = "error";
            this.Guid = global::System.Guid.NewGuid().ToString();
            this.Message = mensaje;
        }

        public string Guid { get; private set; }
        public int ErrorCode { get; set; }
        public string Message { get; set; }
        public string Style { get; set; }
        public bool Dismissable { get; set; }
    }

    [Serializable]
    public class BusinessValidationCollection : List<BusinessValidation>
    {
        /// <summary>
        /// Style is compared exactly, so "Error" or any other value counts as neither an error nor
        /// a warning.
        /// </summary>
        public bool HasErrors => this.Count(v => v.Style == "error") > 0;
        public bool HasWarnings => this.Count(v => v.Style == "warning") > 0;

        public void AddValidation(string message, int code = 0, string resourceKey = null, string style= "error")
        {
            if(string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(resourceKey))
            {
                // An unknown key makes GetString return null, which leaves Message null.
                message = GetMessageFromResources(resourceKey);
            }

            this.Add(new BusinessValidation
            {
                Message = message,
                ErrorCode = code,
                Style = style
            });
        }
        public void AddRange(BusinessValidationCollection validationList)
        {
            // ToList takes a snapshot of the items before they are added.
            base.AddRange(validationList.ToList());
        }
        private string GetMessageFromResources(string code)
        {
            return businessMessages.ResourceManager.GetString(code);
        }
    }
}
