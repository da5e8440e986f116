/*
 * Two outcomes of checking a prefix and telephone together. Here Success is 1, not 3 as in the
 * other telephone result enums.
 */
using ObviNix.Common.Helpers;

namespace ObviNix.Core.Entities.Entities
{
    public enum PrefixAndTelephoneValidatorResultEnum
    {
        [AdditionalEnumValue("El prefijo más el teléfono debe tener 10 números")]
        WrongLength = 0,

        [AdditionalEnumValue("Exito")]
        Success = 1,
    }
}
