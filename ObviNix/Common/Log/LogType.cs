/*
 * Six log categories, implicitly numbered 0 through 5 in declaration order.
 */
namespace ObviNix.Common.Log
{
    public enum LogType
    {
        Info,
        Warn,
        Error,
        Fatal,
        General,
        Printing
    }
}
