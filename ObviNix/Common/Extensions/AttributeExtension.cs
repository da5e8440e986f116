using System;
using System.Linq;
using System.Reflection;

namespace ObviNix.Common.Extensions
{
    public static class AttributeExtension
    {
        /// <summary>
        /// Retorna el atributo cuyo type es el indicado por el generico TAttribute del 
        /// enumerado de forma extendida 
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static TAttribute GetAttribute<TAttribute>(this Enum enumValue)
            where TAttribute : Attribute
        {

            return enumValue.GetType()
                            .GetMember(enumValue.ToString())
                            .First()
                            .GetCustomAttribute<TAttribute>();

        }
    }
}
