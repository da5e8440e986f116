using System;

namespace ObviNix.Exceptions
{
    /// <summary>
    /// Failure that carries one of the ErrorCodes values next to its message.
    /// </summary>
    public class GenericException : Exception
    {
        public string Code { get; private set; }

        public GenericException(string code, string message) : base(message)
        {
            Code = code;
        }

        public GenericException(string code, string message, Exception innerException) : base(message, innerException)
        {
            Code = code;
        }
    }
}
