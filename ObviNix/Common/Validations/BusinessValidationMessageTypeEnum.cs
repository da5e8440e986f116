/*
 * Flag values for message kinds; All combines all three, and Success equals Succcess (4).
 */
using System;

namespace ObviNix.Common.Validations
{
    [Flags]
    public enum BusinessValidationMessageTypeEnum
    {
        Error = 1,
        Warning = 2,
        Succcess = 4,
        All = Error | Warning | Succcess,
        Success = Succcess
    }
}
