/*
 * Keeps business validation messages in a private list that callers see only as a read-only
 * collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObviNix.Common.Validations
{
    public class BusinessValidationResponse
    {
        readonly IList<BusinessValidationMessage> businessValidationMessages = new List<BusinessValidationMessage>();

        public ReadOnlyCollection<BusinessValidationMessage> BusinessValidationMessages
        {
            // Each get wraps the same list rather than copying it, so a view also shows later
            // additions.
            get { return new ReadOnlyCollection<BusinessValidationMessage>(businessValidationMessages); }
        }

        public void AddErrorMessage(string messageName, string[] parameters)
        {
        }
    }
}
