/*
 * Runs an entity's own public IsValid method by reflection and reads back its dictionary of
 * errors, keyed by property. Only objects whose type name appears among the exported types of
 * their own assembly are checked. Any other object, and null, counts as valid with no errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObviNix.Common.Helpers
{
    public static class ValidationManager
    {
        public const string methodName = "IsValid";

        public static bool IsEntityValid(object value)
        {
            if (value != null)
            {
                // Matching is by simple name only. A type that is not exported is skipped unless
                // an exported type in the same assembly has the same name.
                var names = Assembly.GetAssembly(value.GetType())
                                    .GetExportedTypes()
                                    .Select(p => p.Name);
                if (names.Contains(value.GetType().Name))
                {
                    // GetMethod finds public methods only. IsValid must take no arguments and
                    // return Dictionary<string, string>, or the invoke or the cast throws.
                    var method = value.GetType().GetMethod(methodName);
                    if (method == null)
                        return true;
                    // IsValid returns the failures by property; none means valid.
                    return ((Dictionary<string, string>)method.Invoke(value, null)).Count == 0;
                }
            }
            return true;
        }

        public static Dictionary<string, string> GetErrorsCount(object value)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (value != null)
            {
                var names = Assembly.GetAssembly(value.GetType())
                                    .GetExportedTypes()
                                    .Select(p => p.Name);
                if (names.Contains(value.GetType().Name))
                {
                    // Here the lookup result is invoked directly with no null check, so IsValid
                    // must exist. The entries are copied into a new dictionary owned by the
                    // caller.
                    Dictionary<string, string> entityErrors = (Dictionary<string, string>)value.GetType().GetMethod(methodName).Invoke(value, null);
                    if (entityErrors.Count > 0)
                        foreach (var item in entityErrors)
                            result.Add(item.Key, item.Value);
                }
            }

            return result;
        }
    }
}
