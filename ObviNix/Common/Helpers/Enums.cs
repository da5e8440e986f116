/*
 * Reflection helpers that map enum values to and from text declared with EnumMemberAttribute,
 * DisplayAttribute or AdditionalEnumValueAttribute. The two reverse lookups scan every value of
 * the enum and convert each with the matching forward method. They return the first value whose
 * text equals the input, or null. The forward methods differ when the attribute is missing:
 * ToEnumValueString and GetAdditionalStringValue fall back to the member name, while ToEnumString
 * throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ObviNix.Common.Helpers
{
    public static class Enums
    {
        public static string ToEnumString<T>(T type)
        {
            var enumType = typeof(T);
            var name = Enum.GetName(enumType, type);
            // Single throws InvalidOperationException when the member carries no
            // EnumMemberAttribute, so every member passed here must have one.
            var enumMemberAttribute = ((EnumMemberAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(EnumMemberAttribute), true)).Single();
            return enumMemberAttribute.Value;
        }

        public static TEnum? GetEnumValueByEnumMemberString<TEnum>(string valueStr) where TEnum : struct, IConvertible
        {
            TEnum? result = null;
            // Linear scan with ordinal, case-sensitive comparison. When two members share a text,
            // the one Enum.GetValues yields first wins.
            foreach (var enumValue in Enum.GetValues(typeof(TEnum)))
            {
                if (ToEnumValueString(enumValue as Enum) == valueStr)
                {
                    result = (TEnum)enumValue;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Verify if an enum has the attribute EnumMemberAttribute
        /// Then return the string represented by the EnumMemberAttribute
        /// </summary>
        /// <param name="genericEnum"></param>
        /// <returns></returns>
        public static string ToEnumValueString(Enum genericEnum)
        {
            if (genericEnum != null)
            {
                // For a named member, ToString gives its name. For an undefined number or a flags
                // combination, no member matches and the method falls back below.
                var memberInfos = genericEnum.GetType().GetMember(genericEnum.ToString());

                if (memberInfos != null && memberInfos.Length > 0)
                {
                    var enumValueMemberInfo = memberInfos[0];

                    object[] valueAttributes = enumValueMemberInfo.GetCustomAttributes(typeof(EnumMemberAttribute), false);

                    var valueAttribute = valueAttributes.FirstOrDefault();

                    if (valueAttribute != null)
                    {
                        return (valueAttribute as EnumMemberAttribute).Value;
                    }
                }
            }

            // A null input gives null; otherwise the value's own ToString is the fallback.
            return genericEnum == null ? null : genericEnum.ToString();
        }

        public static T ToEnum<T>(this string value)
        {
            // Enum.Parse is case-sensitive here, accepts numeric strings, and throws on unknown
            // names.
            return (T)Enum.Parse(typeof(T), value);
        }

        public static TEnum GetEnumValue<TEnum>(int value)
        {
            // Enum.ToObject does not check that the number is defined, so an unmatched value comes
            // back as an enum with no named member.
            return (TEnum)Enum.ToObject(typeof(TEnum), value);
        }

        public static String GetDisplayValue<T>(T value)
        {
            var fieldInfo = value.GetType().GetField(value.ToString());
            // GetField needs a field with that name, so only named enum members work. With no
            // DisplayAttribute present, the fallback is the value's ToString.
            var descriptionAttributes = fieldInfo.GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];

            if (descriptionAttributes == null)
                return string.Empty;

            return (descriptionAttributes.Length > 0) ? descriptionAttributes[0].Name : value.ToString();
        }

        public static string GetAdditionalStringValue(this Enum e)
        {
            // Takes the field member of that name and reads its single
            // AdditionalEnumValueAttribute. It returns the StringValue, or the member name when
            // the attribute or its StringValue is null.
            return (e.GetType()
                    .GetTypeInfo()
                    .GetMember(e.ToString()).FirstOrDefault(member => member.MemberType == System.Reflection.MemberTypes.Field)
                    .GetCustomAttributes(typeof(AdditionalEnumValueAttribute),
                      false).SingleOrDefault() as AdditionalEnumValueAttribute)?.StringValue ?? e.ToString();
        }

        public static TEnum? GetAdditionalEnumValue<TEnum>(string valueStr) where TEnum : struct, IConvertible
        {
            TEnum? result = null;
            // Same first-match scan as GetEnumValueByEnumMemberString, but it compares against
            // GetAdditionalStringValue, so members without the attribute match on their name.
            foreach (var enumValue in Enum.GetValues(typeof(TEnum)))
            {
                if (GetAdditionalStringValue(enumValue as Enum) == valueStr)
                {
                    result = (TEnum)enumValue;
                    break;
                }
            }
            return result;
        }
    }
}
