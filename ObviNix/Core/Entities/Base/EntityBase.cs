using ObviNix.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace ObviNix.Core.Entities.Base
{
    /// <summary>
    /// Common base for entities: a numeric ID and an active flag.
    /// </summary>
    [Serializable]
    public class EntityBase : IEntityBase
    {
        public EntityBase()
        {
        }

        /// <summary>
        /// Names the table the entity is stored in, when it differs from the class name.
        /// </summary>
        public EntityBase(string tableName)
        {
            TableName = tableName;
        }

        public virtual string TableName { get; protected set; }

        public virtual long EntityID { get; set; }
        public virtual bool Active { get; set; }

        /// <summary>
        /// Returns property name to message for each failed DataAnnotations attribute. An empty
        /// dictionary means the entity is valid.
        /// </summary>
        public virtual Dictionary<string, string> IsValid()
        {
            Dictionary<string, string> invalidProperties = new Dictionary<string, string>();

            var props = GetType().GetProperties();
            foreach (var prop in props)
            {
                foreach (var attribute in prop.GetCustomAttributes(typeof(ValidationAttribute), true))
                {
                    var validationAttribute = (attribute as ValidationAttribute);
                    if (!validationAttribute.IsValid(prop.GetValue(this, BindingFlags.GetProperty, null, null, null)))
                    {
                        // A property that fails more than one attribute keeps every message,
                        // separated by a space, under its name.
                        string message = validationAttribute.FormatErrorMessage(prop.Name);
                        invalidProperties[prop.Name] = invalidProperties.ContainsKey(prop.Name)
                            ? invalidProperties[prop.Name] + " " + message
                            : message;
                    }
                }
            }

            return invalidProperties;
        }
    }
}
