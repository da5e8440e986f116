/*
 * DataAnnotations validator that checks a value's text as a full CUIT by running it through
 * CuitCuil.LoadData. Null and every failing result give the generic incorrect-CUIT message, except
 * a wrong length, whose message comes from the result's additional string value.
 */
using ObviNix.Common.Helpers;
using System.ComponentModel.DataAnnotations;

namespace ObviNix.Core.Entities.Entities
{
    public class CuitValidatorAttribute : ValidationAttribute
    {
        private const int CUIT_CUIL_LENGTH = 11;

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return new ValidationResult("El CUIT ingresado es incorrecto.");
            }

            var result = ValidaCuit(value.ToString());

            if (result == CuitCuilValidationResultEnum.Success)
            {
                return ValidationResult.Success;
            }

            if (result == CuitCuilValidationResultEnum.WrongCUITCUILLength)
            {
                return new ValidationResult(result.GetAdditionalStringValue());
            }

            return new ValidationResult("El CUIT ingresado es incorrecto.");
        }

        /// <summary>
        /// Static entry point that returns the specific CuitCuil result instead of a
        /// ValidationResult; null maps to NoDataToLoad.
        /// </summary>
        public static CuitCuilValidationResultEnum ValidaCuit(string cuil)
        {
            if (cuil == null)
            {
                return CuitCuilValidationResultEnum.NoDataToLoad;
            }
            var cuit = new CuitCuil();
            return cuit.LoadData(cuil);
        }
    }
}
