using System;
using System.Collections;

namespace ObviNix.Common.Helpers
{
    public static class TypesHelper
    {
        /// <summary>
        /// Values written as they are: primitives, enums, strings, decimals, dates, GUIDs, and their nullables.
        /// </summary>
        public static bool IsSimpleType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        /// <summary>
        /// Anything enumerable but a string.
        /// </summary>
        public static bool IsListType(Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }
    }
}
