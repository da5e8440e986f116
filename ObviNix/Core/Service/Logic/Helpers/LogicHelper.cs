/*
 * Checks request objects against validation attributes by reflection and reports the first failure
 * into the caller's alert collection. Both methods walk the public properties that carry their
 * attribute. They skip a property when its conditional flag says so, and otherwise test its value.
 * On the first failing property they add one message to logic.MyAlerts and return false, so later
 * properties are not examined. True means that no checked property failed.
 */
using ObviNix.Core.Entities.Attributes;
using System;
using System.Linq;
using System.Reflection;

namespace ObviNix.Core.Service.Logic.Helpers
{  
    public static class LogicHelper
    {
        /// <summary>
        /// string.Format puts the attribute's Name in place of {0}.
        /// </summary>
        private const string DEF_MSG_EMPTY_FIELD = "Debe completar el campo {0}!";
        /// <summary>
        /// Takes Name, MinimumLength and MaximumLength as {0}, {1} and {2}.
        /// </summary>
        private const string DEF_MSG_STRING_LENGTH_FIELD = "El campo {0} debe tener entre {1} y {2} caracteres!";

        public static bool VerifyNullOrEmpty<Req>(ILogic logic, Req request)
            where Req : class
        {
            // Only properties carrying SydenoNullOrEmptyAttribute are checked, in the order
            // reflection returns them.
            foreach (var prop in request.GetType().GetProperties().Where(prop => Attribute.IsDefined(prop, typeof(SydenoNullOrEmptyAttribute))))
            {
                // With inherit false, only attributes declared on the property itself are read,
                // and the first one found drives the check.
                object[] attribs = prop.GetCustomAttributes(typeof(SydenoNullOrEmptyAttribute), false);
                if (attribs.Count() != 0)
                {
                    var attribute = attribs[0] as SydenoNullOrEmptyAttribute;

                    // The check runs unless a conditional property is named and also found. A name
                    // that matches no property leaves the check on.
                    bool shouldValidate = true;
                    if (!string.IsNullOrEmpty(attribute.ConditionalValidationPropertyName))
                    {
                        // The conditional property is found by exact, case-sensitive name among
                        // the request's public properties.
                        PropertyInfo conditionalProp = request.GetType().GetProperties().Where(prop2 => prop2.Name == attribute.ConditionalValidationPropertyName).FirstOrDefault();
                        if (conditionalProp != null)
                        {
                            // The conditional property must hold a bool value; the unboxing cast
                            // fails on null or on any other type.
                            bool conditionalValue = (bool)conditionalProp.GetValue(request);

                            // With the negate flag, a true condition turns the check off. For
                            // example, a flag property set to true skips validation.
                            if (attribute.ShouldNegateConditionalValidation)
                                conditionalValue = !conditionalValue;

                            shouldValidate = conditionalValue;
                        }
                    }

                    if (shouldValidate)
                    {
                        string customMessage = attribute.CustomMessage;
                        bool customMessageExists = !string.IsNullOrEmpty(customMessage);

                        // A string counts as empty when it is null or ""; long?, decimal?, bool?,
                        // double? and int? count as empty when they have no value; any other type
                        // counts as empty only when it is null. A value of 0 or false still counts
                        // as filled.
                        bool isEmpty = false;
                        if (prop.PropertyType == typeof(string))
                        {
                            isEmpty = string.IsNullOrEmpty(prop.GetValue(request) as string);
                        }
                        else if (prop.PropertyType == typeof(long?))
                        {
                            isEmpty = !(((long?)prop.GetValue(request)).HasValue);
                        }
                        else if (prop.PropertyType == typeof(decimal?))
                        {
                            isEmpty = !(((decimal?)prop.GetValue(request)).HasValue);
                        }
                        else if (prop.PropertyType == typeof(bool?))
                        {
                            isEmpty = !(((bool?)prop.GetValue(request)).HasValue);
                        }
                        else if (prop.PropertyType == typeof(double?))
                        {
                            isEmpty = !(((double?)prop.GetValue(request)).HasValue);
                        }
                        else if (prop.PropertyType == typeof(int?))
                        {
                            isEmpty = !(((int?)prop.GetValue(request)).HasValue);
                        }
                        else
                        {
                            isEmpty = (prop.GetValue(request) == null);
                        }

                        if (isEmpty)
                        {
                            // A non-empty CustomMessage replaces the default text. With a Name of
                            // Email, the default is the empty-field format with Email in place of
                            // {0}.
                            if (!customMessageExists)
                                customMessage = string.Format(DEF_MSG_EMPTY_FIELD, attribute.Name);

                            logic.MyAlerts.AddValidation(customMessage);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public static bool VerifyStringLength<Req>(ILogic logic, Req request)
            where Req : class
        {
            // Same flow as VerifyNullOrEmpty, driven by StringLengthAttribute and its own
            // conditional fields.
            foreach (var prop in request.GetType().GetProperties().Where(prop => Attribute.IsDefined(prop, typeof(StringLengthAttribute))))
            {
                object[] attribs = prop.GetCustomAttributes(typeof(StringLengthAttribute), false);
                if (attribs.Count() != 0)
                {
                    var attribute = attribs[0] as StringLengthAttribute;

                    bool shouldValidate = true;
                    if (!string.IsNullOrEmpty(attribute.ConditionalValidationPropertyName))
                    {
                        PropertyInfo conditionalProp = request.GetType().GetProperties().Where(prop2 => prop2.Name == attribute.ConditionalValidationPropertyName).FirstOrDefault();
                        if (conditionalProp != null)
                        {
                            // The same precondition applies here: the named conditional property
                            // must hold a bool.
                            bool conditionalValue = (bool)conditionalProp.GetValue(request);

                            if (attribute.ShouldNegateConditionalValidation)
                                conditionalValue = !conditionalValue;

                            shouldValidate = conditionalValue;
                        }
                    }

                    if (shouldValidate)
                    {
                        string customMessage = attribute.CustomMessage;
                        bool customMessageExists = !string.IsNullOrEmpty(customMessage);

                        bool isInvalid = false;
                        if (prop.PropertyType == typeof(string))
                        {
                            object val = prop.GetValue(request) ?? string.Empty;
                            // A null string counts as empty. Length limits are inclusive:
                            // with 3 and 10, lengths 3 to 10 pass.
                            if (val.ToString().Length < attribute.MinimumLength ||
                                val.ToString().Length > attribute.MaximumLength)
                            {
                                isInvalid = true;
                            }
                        }
                        else
                        {
                            isInvalid = (prop.GetValue(request) != null);
                        }

                        if (isInvalid)
                        {
                            // With Name Code, MinimumLength 3 and MaximumLength 10, the default
                            // message is the length format filled with those three values.
                            if (!customMessageExists)
                                customMessage = string.Format(DEF_MSG_STRING_LENGTH_FIELD, attribute.Name, attribute.MinimumLength, attribute.MaximumLength);

                            logic.MyAlerts.AddValidation(customMessage);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

    }

}
