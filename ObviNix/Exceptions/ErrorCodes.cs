/*
 * Gathers the error codes shared across the exceptions as string constants, so code that throws
 * and code that catches compare against one value instead of retyping literals.
 */
namespace ObviNix.Exceptions
{
    public abstract class ErrorCodes
    {
        public const string SYNC_SOCKET_CLIENT_TIMEOUT = "SYNC_SOCKET_CLIENT_TIMEOUT";
        /// <summary>
        /// The value differs from the constant's name, so any code matching on the string must use
        /// this value rather than the name text.
        /// </summary>
        public const string SERIAL_PORT_TIMEOUT = "SERIAL_PORT_CLIENT_TIMEOUT";
        public const string SERVICE_DOWN = "SERVICE_DOWN";
        public const string PRINTER_NOT_READY = "PRINTER_NOT_READY";
        public const string NOT_PRINTER_SETTED = "NOT_PRINTER_SETTED";
        public const string NOT_ENOUGH_AMOUNT = "NOT_ENOUGH_AMOUNT";
        public const string MAX_RETRY = "MAX_RETRY";
        public const string PRINT_ERROR = "PRINT_ERROR";
        public const string TECHNICAL_ERROR = "TECHNICAL_ERROR";
        public const string REQUIRED_DATA_ERROR = "REQUIRED_DATA_ERROR";
        public const string INVALID_DATA_ERROR = "INVALID_DATA_ERROR";
        public const string UNAUTHORIZED = "UNAUTHORIZED";
        public const string USER_UNAUTHORIZED = "USER_UNAUTHORIZED";
        public const string FUNCTIONAL = "FUNCTIONAL";
    }
}
