/*
 * Lists CUIT/CUIL kinds as enum members, each tagged through AdditionalEnumValue with a two-digit
 * string. The integer value and the tagged string are independent: for example, Male is 0 but is
 * tagged "20".
 */
using ObviNix.Common.Helpers;
using ObviNix.Core.Entities.Interfaces;

namespace ObviNix.Core.Entities.Entities
{
    public enum CuitCuilTypesEnum
    {
        [AdditionalEnumValue("20")]
        Male = 0,

        [AdditionalEnumValue("23")]
        PersonNew = 1,

        [AdditionalEnumValue("24")]
        PersonRepeated = 2,

        [AdditionalEnumValue("27")]
        Female = 3,

        [AdditionalEnumValue("30")]
        Commerce = 4,

        [AdditionalEnumValue("33")]
        CommerceNew = 5,

        [AdditionalEnumValue("34")]
        CommerceRepeated = 6,

    }
}
