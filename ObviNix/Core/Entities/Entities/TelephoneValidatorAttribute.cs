/*
 * Validates telephone strings as a DataAnnotations attribute. IsValid sends any string to the
 * static Validate and turns a non-Success result into a ValidationResult whose message is that
 * enum value's additional string. Validate checks, in order, emptiness, parsing as a long, then
 * the regex.
 */
using ObviNix.Common.Helpers;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace ObviNix.Core.Entities.Entities
{
    /// <summary>
    /// A telephone number must be numeric and must not start with "15". Null, empty and non-string
    /// values pass.
    /// </summary>
    public class TelephoneValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// The optional prefix group tries "15" first but gives it back when nothing follows. So
        /// "15" alone is matched wholly by telephone and gives Success, while "151" gives
        /// WrongBegin.
        /// </summary>
        private const string REGEX_EXPRESSION = "^(?<prefix>15)?(?<telephone>[0-9]+)$";
        private const string REGEX_PREFIX_GROUP = "prefix";
        private const string REGEX_TELEPHONE_GROUP = "telephone";

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is string)
            {
                var result = Validate((value as string));
                if (result != TelephoneValidatorResultEnum.Success)
                {
                    // The error text is the enum value's additional string, not the attribute's
                    // ErrorMessage.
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

        public static TelephoneValidatorResultEnum Validate(string telephone)
        {
            if (!string.IsNullOrEmpty(telephone))
            {
                long number = 0;
                // Signs and surrounding spaces parse here, but the regex then rejects them as
                // WrongPattern. Digit strings too large for a long, such as 20 nines, fail here
                // and give NotANumber.
                if (long.TryParse(telephone, out number))
                {
                    var r = new Regex(REGEX_EXPRESSION);
                    Match m = r.Match(telephone);
                    if (m.Success)
                    {
                        // The prefix group captures a leading "15". For example, "1544445555"
                        // gives WrongBegin and "44445555" gives Success.
                        if (!string.IsNullOrEmpty(m.Groups[REGEX_PREFIX_GROUP].Value))
                        {
                            return TelephoneValidatorResultEnum.WrongBegin;
                        }
                        else
                        {
                            return TelephoneValidatorResultEnum.Success;
                        }
                    }
                    else
                    {
                        return TelephoneValidatorResultEnum.WrongPattern;
                    }
                }
                else
                {
                    return TelephoneValidatorResultEnum.NotANumber;
                }
            }
            else
            {
                return TelephoneValidatorResultEnum.Success;
            }
        }
    }
}
