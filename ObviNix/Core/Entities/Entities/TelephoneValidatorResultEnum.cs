/*
 * Outcomes of validating a telephone number, each tagged with a Spanish message. NotANumber and
 * WrongPattern share their values and texts with the prefix result enum.
 */
using ObviNix.Core.Entities.Interfaces;
using ObviNix.Common.Helpers;

namespace ObviNix.Core.Entities.Entities
{
    public enum TelephoneValidatorResultEnum
    {
        [AdditionalEnumValue("El teléfono debe ser un número")]
        NotANumber = 0,

        [AdditionalEnumValue("El formato del teléfono es incorrecto")]
        WrongPattern = 1,

        /// <summary>
        /// Its message says a number must not start with 15.
        /// </summary>
        [AdditionalEnumValue("El teléfono no debe iniciar con 15")]
        WrongBegin = 2,

        [AdditionalEnumValue("Exito")]
        Success = 3,
    }
}
