/*
 * Defines an attribute that attaches one string to a field, at most one per field, read back
 * through StringValue.
 */
using System;

namespace ObviNix.Common.Helpers
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class AdditionalEnumValueAttribute : Attribute
    {
        public string StringValue
        {
            get;
            // Private setter: the constructor sets the value once.
            private set;
        }
        public AdditionalEnumValueAttribute(string pValue)
        {
            StringValue = pValue;
        }
    }
}
