/*
 * Gives functional errors their own exception type, holding a code and message that both
 * constructors pass unchanged to GenericException.
 */
using System;

namespace ObviNix.Exceptions
{
    public class FunctionalException : GenericException
    {
        public FunctionalException(string code, string message) : base(code, message)
        {
        }

        public FunctionalException(string code, string message, Exception innerException) : base(code, message, innerException)
        {
        }
    }
}
