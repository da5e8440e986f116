/*
 * Converts a list of objects into a DataTable by reflection. Only properties carrying
 * EntityToDTAttribute become columns, named and typed by the attribute and ordered by its Order,
 * and each list item becomes one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ObviNix.Common.Export.EntityToDT
{
    public static class EntityToDTProcessor
    {
        public static DataTable Process<T>(List<T> list, string name)
        {
            var table = new DataTable(name);

            // Unmarked properties sort with a null key ahead of all marked ones, but GetAttribute
            // filters them out in both loops.
            var propertiesOrdered = typeof(T).GetProperties().OrderBy(p => p.GetCustomAttributes<EntityToDTAttribute>().FirstOrDefault()?.Order);

            foreach (var property in propertiesOrdered)
            {
                var att = GetAttribute(property);

                if (att == null) continue;
                // Two properties with the same attribute Name would add a duplicate column, which
                // DataTable rejects.
                table.Columns.Add(att.Name, att.Type);
            }

            foreach (var item in list)
            {
                var row = table.NewRow();

                // This re-runs the deferred ordered query, so the reflection sort repeats for
                // every item.
                foreach (var property in propertiesOrdered)
                {
                    var att = GetAttribute(property);

                    if (att == null) continue;
                    var value = property.GetValue(item);

                    row[att.Name] = value;
                }

                table.Rows.Add(row);
            }

            return table;
        }

        private static EntityToDTAttribute GetAttribute(PropertyInfo property)
        {
            object[] attributes = property.GetCustomAttributes(typeof(EntityToDTAttribute), false);
            if (attributes == null || !attributes.Any()) return null;
            return attributes[0] as EntityToDTAttribute;
        }
    }

    /// <summary>
    /// Sample entity: BirthDate has no attribute, so only its dd/MM/yyyy text in BirthDateStr is
    /// exported, giving four columns.
    /// </summary>
    public class EntityToDTTestEntity
    {
        [EntityToDTAttribute(Name = "Nombre", Order = 1)]
        public string Name { get; set; }

        [EntityToDTAttribute(Name = "Apellido", Order = 2)]
        public string Surname { get; set; }

        [EntityToDTAttribute(Name = "Importe", Order = 3, Type = typeof(decimal))]
        public decimal Amount { get; set; }

        [EntityToDTAttribute(Name = "Fecha nacimiento", Order = 4)]
        public string BirthDateStr { get { return this.BirthDate.ToString("dd/MM/yyyy"); } }

        public DateTime BirthDate { get; set; }
    }
}
