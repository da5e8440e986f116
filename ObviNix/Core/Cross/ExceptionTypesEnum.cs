/*
 * Three exception categories backed by long values 1 to 3.
 */
namespace ObviNix.Core.Cross
{
    public enum ExceptionTypesEnum : long
    {
        ValidationException = 1,

        Alert = 2,

        UnhandledException = 3,
    }
}
