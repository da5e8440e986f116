using System;

namespace ObviNix.Common.Attributes
{
    /// <summary>
    /// Keeps a property's value out of the JSON that ObjectExtensions writes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotToJsonAttribute : Attribute
    {
    }
}
