/*
 * Extension methods that read or write an object's instance fields and properties by name through
 * reflection, whether public or not. Every method first rejects a null object or an empty name.
 * The setters then do nothing when no member has that name, while the getters throw when the
 * member is missing or its type is not exactly T.
 */
using System;
using System.Reflection;


namespace ObviNix.Extensions
{
    public static class Reflect
    {
        public static void AssingFieldValue(this object sourceObject, string fieldName, object value)
        {
            ValidateAssignable(sourceObject, fieldName);
            // Only members found from the runtime type count, so private fields declared in a base
            // class are not found.
            sourceObject.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(sourceObject, value);
        }

        public static void AssingPropertyValue(this object sourceObject, string propertyName, object value)
        {
            ValidateAssignable(sourceObject, propertyName);
            // SetValue throws ArgumentException when value does not fit the property type.
            sourceObject.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(sourceObject, value);
        }

        public static T GetFieldValue<T>(this object sourceObject, string fieldName)
        {
            ValidateAssignable(sourceObject, fieldName);
            var field = sourceObject.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // The match is exact: reading an int field as long, or as object, throws
            // InvalidCastException.
            ValidateField(field, typeof(T));
            return (T)field?.GetValue(sourceObject);
        }

        public static T GetPropertyValue<T>(this object sourceObject, string propertyName)
        {
            ValidateAssignable(sourceObject, propertyName);
            var property = sourceObject.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ValidateProperty(property, typeof(T));
            return (T)property?.GetValue(sourceObject);
        }

        private static void ValidateAssignable(object source, string property)
        {
            if (source == null)
                throw new NullReferenceException("El objeto no puede ser null");

            if (string.IsNullOrEmpty(property))
                throw new ArgumentException("se debe proporcionar el nombre de la propiedad");
        }

        private static void ValidateProperty(this PropertyInfo property, Type t)
        {
            if (property == null)
                throw new NullReferenceException("No existe la Propiedad");


            // Compares with !=, so reading a string property as GetPropertyValue<object> throws.
            if (property.PropertyType != t)
                throw new InvalidCastException("No se puede castear");
        }
        private static void ValidateField(this FieldInfo field, Type t)
        {
            if (field == null)
                throw new NullReferenceException("No existe la Propiedad");


            if (field.FieldType != t)
                throw new InvalidCastException("No se puede castear");
        }
    }
}
