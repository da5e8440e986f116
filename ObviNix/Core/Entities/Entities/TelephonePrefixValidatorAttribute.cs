/*
 * Validates a telephone prefix string: it must parse as a long, match an all-digits pattern and
 * not start with 0. Null, empty and non-string values pass. A failure becomes a ValidationResult
 * whose message is the result enum's additional string value.
 */
using ObviNix.Common.Helpers;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace ObviNix.Core.Entities.Entities
{
    public class TelephonePrefixValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// The optional wrongBegin group captures one leading zero, and goodPrefix takes the
        /// remaining digits. For 011, wrongBegin is 0, so the prefix is rejected; for 11 it is
        /// empty, so the prefix passes. A lone 0 matches with wrongBegin empty, because the
        /// optional group backs off so that goodPrefix can take the digit.
        /// </summary>
        private const string REGEX_EXPRESSION = "^(?<wrongBegin>0)?(?<goodPrefix>[0-9]+)$";
        private const string REGEX_WRONGBEGIN_GROUP = "wrongBegin";
        private const string REGEX_GOODPREFIX_GROUP = "goodPrefix";
        public const string WRONG_BEGIN_NUMBERS = "0";

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is string)
            {
                var result = Validate((value as string));
                if (result != TelephonePrefixValidatorResultEnum.Success)
                {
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

        public static TelephonePrefixValidatorResultEnum Validate(string telephonePrefix)
        {
            if (!string.IsNullOrEmpty(telephonePrefix))
            {
                long number = 0;
                // TryParse also accepts a leading sign or surrounding whitespace, so -11 gets past
                // this step and then returns WrongPattern.
                if (long.TryParse(telephonePrefix, out number))
                {
                    // A new Regex is built on each call.
                    var r = new Regex(REGEX_EXPRESSION);
                    Match m = r.Match(telephonePrefix);
                    if (m.Success)
                    {
                        if (!string.IsNullOrEmpty(m.Groups[REGEX_WRONGBEGIN_GROUP].Value))
                        {
                            return TelephonePrefixValidatorResultEnum.WrongPrefixBegin;
                        }
                        else
                        {
                            return TelephonePrefixValidatorResultEnum.Success;
                        }
                    }
                    else
                    {
                        return TelephonePrefixValidatorResultEnum.WrongPattern;
                    }
                }
                else
                {
                    return TelephonePrefixValidatorResultEnum.NotANumber;
                }
            }
            else
            {
                return TelephonePrefixValidatorResultEnum.Success;
            }
        }
    }
}
