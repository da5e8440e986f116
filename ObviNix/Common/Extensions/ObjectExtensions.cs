/*
 * Renders an object's public instance properties as a JSON-like string by reflection, recursing
 * into nested objects and enumerable values. The public overload starts a visited list that the
 * private overload shares across the whole walk, so an object met again is not expanded a second
 * time and cycles end. TypesHelper decides which values print as plain text and which are walked
 * as lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ObviNix.Common.Extensions
{
    public static class ObjectExtensions
    {
        private static string NULL_STR = "\"NULL\"";
        private static string FIELD_SEPARATOR = ",";

        public static string GetPropertiesDetails(this object obj)
        {
            return ObjectExtensions.GetPropertiesDetails(obj, new List<Object>());
        }

        /// <summary>
        /// Membership uses List.Contains, so any object equal to one already written prints as the
        /// "Object Already Parsed" marker instead of its properties. This covers cycles and also an
        /// object shared by two properties.
        /// </summary>
        private static string GetPropertiesDetails(object obj, List<Object> parsedObjects)
        {
            if (!parsedObjects.Contains(obj))
            {
                parsedObjects.Add(obj);

                PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);

                var stBuilder = new StringBuilder();
                stBuilder.Append("{");

                foreach (PropertyInfo property in properties)
                {
                    // Properties marked NotToJson keep their name in the output but get the fixed
                    // text NotToJsonProperty in place of their value, so their getter is never
                    // called.
                    if (Attribute.GetCustomAttribute(property, typeof(Attributes.NotToJsonAttribute)) == null)
                    {
                        string formattedName = property.Name;
                        string formattedValue = string.Empty;

                        try
                        {
                            object value = null;

                            value = property.GetValue(obj, null);

                            // Simple values are quoted and null becomes NULL_STR. Any exception
                            // from the getter or from nested formatting is caught and written as a
                            // quoted Error message, so one failing property does not stop the
                            // rest.
                            if (value != null)
                            {
                                if (Common.Helpers.TypesHelper.IsSimpleType(value.GetType()))
                                {
                                    formattedValue = "\"" + value.ToString() + "\"";
                                }
                                else if (Common.Helpers.TypesHelper.IsListType(value.GetType()))
                                {
                                    var list = (IEnumerable)value;

                                    var listStr = new StringBuilder();

                                    listStr.Append("[");

                                    foreach (object listObj in list)
                                    {
                                        if (listObj != null)
                                        {
                                            // Simple list elements are written with ToString and
                                            // no quotes, unlike simple property values. Complex
                                            // elements recurse with the same visited list.
                                            if (Common.Helpers.TypesHelper.IsSimpleType(listObj.GetType()))
                                            {
                                                listStr.AppendFormat("{0}{1}", listObj.ToString(), ObjectExtensions.FIELD_SEPARATOR);
                                            }
                                            else
                                            {
                                                listStr.AppendFormat("{0}{1}", ObjectExtensions.GetPropertiesDetails(listObj, parsedObjects), ObjectExtensions.FIELD_SEPARATOR);
                                            }
                                        }
                                        else
                                        {
                                            listStr.AppendFormat("{0}{1}", ObjectExtensions.NULL_STR, ObjectExtensions.FIELD_SEPARATOR);
                                        }
                                    }

                                    // Drops the trailing separator only when the last character is
                                    // one, so an empty list stays "[" and closes as "[]".
                                    listStr.Replace(ObjectExtensions.FIELD_SEPARATOR, string.Empty, listStr.Length - 1, 1);

                                    listStr.Append("]");

                                    formattedValue = listStr.ToString();
                                }
                                else
                                {
                                    formattedValue = ObjectExtensions.GetPropertiesDetails(value, parsedObjects);
                                }
                            }
                            else
                            {
                                formattedValue = ObjectExtensions.NULL_STR;
                            }
                        }
                        catch (Exception ex)
                        {
                            formattedValue = string.Format("\"Error: {0}\"", ex.Message);
                        }

                        stBuilder.AppendFormat("\"{0}\" : {1}{2}", formattedName, formattedValue, ObjectExtensions.FIELD_SEPARATOR);
                    }
                    else
                    {
                        stBuilder.AppendFormat("\"{0}\" : \"{1}\"{2}", property.Name, "NotToJsonProperty", ObjectExtensions.FIELD_SEPARATOR);
                    }
                }

                // This is the same trailing-separator trim as for lists, so an object with no
                // public properties ends as "{}". Example: if A's type counts as simple, a
                // property A holding 1 and a null property B give {"A" : "1","B" : "NULL"}.
                stBuilder.Replace(ObjectExtensions.FIELD_SEPARATOR, string.Empty, stBuilder.Length - 1, 1);

                stBuilder.Append("}");

                return stBuilder.ToString();
            }
            else
            {
                return "\"Object Already Parsed\"";
            }
        }
    }
}
