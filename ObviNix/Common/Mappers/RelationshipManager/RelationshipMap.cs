using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using System.Reflection;

namespace ObviNix.Common.Mappers.RelationshipManager
{
    /// <summary>
    /// Clase para mapear las relaciones de las entidades con sus propiedades no mapeadas
    /// </summary>
    public class RelationshipMap
    {
        /// <summary>
        /// Genera un objecto a partir de una tabla
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public T MapEntity<T>(DataTable table) where T : class, new()
        {
            T entity = new T();
            
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                // Properties whose type implements IEntityBase (related entities) are skipped. The
                // column check uses the lowercased property name, which DataColumnCollection also
                // matches against differently cased column names.
                if (propertyInfo.PropertyType.GetInterface("IEntityBase") == null && table.Columns.Contains(propertyInfo.Name.ToLower()
                ))
                {
                    // Only the first row is read, so the table must have at least one row. Values
                    // are assigned without conversion and must already have the property's type;
                    // a database null is assigned as null.
                    propertyInfo.SetValue(entity, table.Rows[0][propertyInfo.Name] is DBNull ? null : table.Rows[0][propertyInfo.Name]);
                }
            }

            return entity;
        }

        /// <summary>
        /// One new T is created per row, in row order. An empty table gives an empty list.
        /// </summary>
        public List<T> MapEntityList<T>(DataTable table) where T : class, new()
        {
            List<T> listEntity = new List<T>();
            
            foreach( DataRow dataRowObject in table.Rows)
            {
                T entity = new T();
                foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
                {
                    if (propertyInfo.PropertyType.GetInterface("IEntityBase") == null && table.Columns.Contains(propertyInfo.Name.ToLower()))
                    {
                        propertyInfo.SetValue(entity, dataRowObject[propertyInfo.Name] is DBNull ? null : dataRowObject[propertyInfo.Name]);
                    }
                }

                listEntity.Add(entity);
            }

            return listEntity;
        }
    }
}
