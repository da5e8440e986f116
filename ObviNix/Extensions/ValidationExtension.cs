/*
 * Runs the non-public instance validation methods of a logic object that match an enum target
 * against an entity, returning false at the first one that fails.
 */
using System;
using System.Linq;
using System.Reflection;

namespace ObviNix.Extensions
{
    public static class ValidationExtension
    {
        public static bool Validate<TEnum>(this object logic, object entity, TEnum target)
        {
            Type logicType = logic.GetType();
            // Attributes match by name in any namespace, and one with no constructor arguments
            // matches every target. Each method must take the entity and return bool.
            foreach (MethodInfo m in logicType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.CustomAttributes.Count() > 0 && m.CustomAttributes.Any(c => c.AttributeType.Name.Equals("ValidationAttribute") && c.ConstructorArguments.All(a => HasFlag<TEnum>((TEnum)a.Value, target)))).ToList())
            {
                if (!(bool)m.Invoke(logic, new object[] { entity }))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool HasFlag<TEnum>(TEnum source, TEnum target)
        {
            Enum s = (Enum)Enum.Parse(typeof(TEnum), source.ToString());
            Enum t = (Enum)Enum.Parse(typeof(TEnum), target.ToString());

            return s.HasFlag(t);
        }
    }
}
