/*
 * Rewraps database errors whose message suggests a timeout as TimeoutDBException, keeping the
 * original as inner exception; other exceptions come back unchanged.
 */
using System;
using System.Data.Common;

namespace ObviNix.Exceptions
{
    public class TimeoutDBException : DbException
    {
        public TimeoutDBException(string message) : base(message)
        {
        }

        public TimeoutDBException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public static Exception ThrowNpgException(Exception ex)
        {
            // Exact base-type test: only direct subclasses of DbException qualify.
            if (ex.GetType().BaseType == typeof(DbException))
            {
                // Contains is case-sensitive here, so "Timeout" alone would not match.
                if (ex.Message.Contains("timeout") || ex.Message.Contains("Exception while reading from stream"))
                {
                    return new TimeoutDBException(ex.Message, ex);
                }
            }

            // Returns rather than throws; the caller must throw the result.
            return ex;
        }
    }
}
