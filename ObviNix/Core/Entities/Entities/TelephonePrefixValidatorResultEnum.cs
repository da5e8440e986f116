/*
 * Outcomes of validating a telephone prefix, each member tagged with a Spanish user message.
 */
using ObviNix.Core.Entities.Interfaces;
using ObviNix.Common.Helpers;

namespace ObviNix.Core.Entities.Entities
{
    public enum TelephonePrefixValidatorResultEnum
    {
        [AdditionalEnumValue("El teléfono debe ser un número")]
        NotANumber = 0,

        [AdditionalEnumValue("El formato del teléfono es incorrecto")]
        WrongPattern = 1,

        /// <summary>
        /// Its message says a prefix must not begin with 0.
        /// </summary>
        [AdditionalEnumValue("El prefijo del teléfono no debe comenzar con 0")]
        WrongPrefixBegin = 2,

        [AdditionalEnumValue("Exito")]
        Success = 3,
    }
}
