/*
 * An immutable message with its kind. The constructor rejects blank text and kind values that are
 * not named members.
 */
using System;

namespace ObviNix.Common.Validations
{
    public class BusinessValidationMessage
    {
        public string Message { get; private set; }
        public BusinessValidationMessageTypeEnum MessageType { get; private set; }

        public BusinessValidationMessage(string message, BusinessValidationMessageTypeEnum messageType)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException("message", @"El mensaje no puede estar vacío.");
            }

            // IsDefined accepts named values only: All (7) passes, but Error | Warning (3) is
            // rejected.
            if (Enum.IsDefined(typeof(BusinessValidationMessageTypeEnum), messageType) == false)
            {
                throw new ArgumentNullException("messageType", @"El tipo de mensaje no pertenece a la enumeración.");
            }

            Message = message;
            MessageType = messageType;
        }
    }
}
