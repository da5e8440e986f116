/*
 * Marks a property for table export with its column order, header name and column type, which
 * defaults to string.
 */
using System;

namespace ObviNix.Common.Export.EntityToDT
{
    public class EntityToDTAttribute : Attribute
    {
        public EntityToDTAttribute()
        {
            Type = typeof(string);
        }

        public int Order { get; set; }
        public string Name { get; set; }
        public Type Type { get; set; }
    }
}
