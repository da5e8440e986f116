/*
 * Exposes the ExceptionTypesEnum members as long constants 1, 2 and 3; because each is a cast of
 * its member, the two stay equal.
 */
namespace ObviNix.Core.Cross
{
    public abstract class ExceptionTypes
    {
        public const long ValidationException = (long)ExceptionTypesEnum.ValidationException;
        public const long Alert = (long)ExceptionTypesEnum.Alert;
        public const long UnhandledException = (long)ExceptionTypesEnum.UnhandledException;
    }
}
