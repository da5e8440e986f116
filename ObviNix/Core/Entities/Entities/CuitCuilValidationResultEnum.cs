/*
 * Enumerates outcomes of a CUIT/CUIL check, from NoDataToLoad through Success.
 */
using ObviNix.Core.Entities.Interfaces;
using ObviNix.Common.Helpers;

namespace ObviNix.Core.Entities.Entities
{
    public enum CuitCuilValidationResultEnum
    {
        NoDataToLoad = 0,

        NotDocumentNumber = 1,

        /// <summary>
        /// Only IsNotNumber and WrongCUITCUILLength carry a message string; the other five members
        /// have none attached.
        /// </summary>
        [AdditionalEnumValue("El CUIT debe ser númerico")]
        IsNotNumber = 2,

        [AdditionalEnumValue("El CUIT debe tener 11 números")]
        WrongCUITCUILLength = 3,

        WrongCheckDigit = 4,

        WrongCUITCUILType = 5,

        Success = 6,
    }
}
