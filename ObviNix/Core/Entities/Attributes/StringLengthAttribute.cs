/*
 * Custom attribute that only stores settings: length limits, a display name, a custom message and
 * a conditional-validation property. The constructor sets both limits, with the minimum defaulting
 * to 0.
 */
using System;

namespace ObviNix.Core.Entities.Attributes
{
    public class StringLengthAttribute : Attribute
    {
        public StringLengthAttribute(int maxLength, int minLength = 0)
        {
            MaximumLength = maxLength;
            MinimumLength = minLength;
        }

        public string Name { get; set; }
        public string CustomMessage { get; set; }

        public string ConditionalValidationPropertyName { get; set; }
        public bool ShouldNegateConditionalValidation { get; set; }

        /// <summary>
        /// Read-only after construction, unlike MinimumLength.
        /// </summary>
        public int MaximumLength { get; }
        public int MinimumLength { get; set; }
    }
}
