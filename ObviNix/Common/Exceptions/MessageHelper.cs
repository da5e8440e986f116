/*
 * Builds a one-line message from an exception and its direct inner exception only. For example,
 * "A" with inner "B" gives "A- InnerException: - B".
 */
using System.Runtime.InteropServices;

namespace ObviNix.Common.Exceptions
{
    public static class MessageHelper
    {
        public static string GetMessageFromException(_Exception ex)
        {
            if (ex.InnerException != null)
            {
                return ex.Message + "- InnerException: - " + ex.InnerException.Message;
            }
            return ex.Message;
        }
    }
}
