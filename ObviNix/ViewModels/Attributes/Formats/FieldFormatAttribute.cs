/*
 * Abstract base for property format attributes; subclasses inherit its property-only, repeatable
 * usage.
 */
using System;

namespace ObviNix.ViewModels.Attributes.Formats
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public abstract class FieldFormatAttribute : Attribute
    {
        protected FieldFormatAttribute()
        {
        }
    }
}
