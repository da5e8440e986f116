/*
 * Checks that a combined prefix and telephone string is exactly ten characters long. Null, empty
 * and non-string values pass, so this attribute does not make a field required. Only the length is
 * checked, not whether the characters are digits.
 */
using ObviNix.Common.Helpers;
using System.ComponentModel.DataAnnotations;

namespace ObviNix.Core.Entities.Entities
{
    public class PrefixAndTelephoneValidatorAttribute : ValidationAttribute
    {
        private const int FULL_TELEPHONE_LENGTH = 10;

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is string)
            {
                var result = Validate((value as string));
                if (result != PrefixAndTelephoneValidatorResultEnum.Success)
                {
                    // The failure message is the result enum's additional string value.
                    return new ValidationResult(result.GetAdditionalStringValue());
                }
                else
                {
                    return ValidationResult.Success;
                }
            }
            else
            {
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// For example, 1145678901 passes, while 114567890 returns WrongLength.
        /// </summary>
        public static PrefixAndTelephoneValidatorResultEnum Validate(string prefixAndTelephone)
        {
            if (!string.IsNullOrEmpty(prefixAndTelephone))
            {
                if (prefixAndTelephone.Length != FULL_TELEPHONE_LENGTH)
                {
                    return PrefixAndTelephoneValidatorResultEnum.WrongLength;
                }
                else
                {
                    return PrefixAndTelephoneValidatorResultEnum.Success;
                }
            }
            else
            {
                return PrefixAndTelephoneValidatorResultEnum.Success;
            }
        }
    }
}
