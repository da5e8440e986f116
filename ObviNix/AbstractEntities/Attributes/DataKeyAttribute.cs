/*
 * Defines a marker attribute that carries no data and can be placed only on properties.
 */
using System;

namespace ObviNix.AbstractEntities.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class DataKeyAttribute : Attribute
    {
        public DataKeyAttribute()
        {
        }
    }
}
