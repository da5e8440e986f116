/*
 * Marks a property with a number style and digit counts, set through chained constructors.
 */
namespace ObviNix.ViewModels.Attributes.Formats
{
    /// <summary>
    /// Styles a number can take; Decimal is used when none is given.
    /// </summary>
    public enum NumberFormats
    {
        Decimal,
        Currency,
        Percentage
    }

    public class NumberFormatAttribute : FieldFormatAttribute
    {
        /// <summary>
        /// Chains down to Decimal with zero decimal and integer places.
        /// </summary>
        public NumberFormatAttribute()
            : this(NumberFormats.Decimal)
        {
        }

        public NumberFormatAttribute(NumberFormats format)
            : this(format, 0)
        {
        }

        public NumberFormatAttribute(NumberFormats format, int decimalPlaces)
            : this(format, decimalPlaces, 0)
        {
        }

        /// <summary>
        /// All constructor chains end here, so the three properties are assigned only in this one.
        /// </summary>
        public NumberFormatAttribute(NumberFormats format, int decimalPlaces, int integerPlaces)
        {
            Format = format;
            DecimalPlaces = decimalPlaces;
            IntegerPlaces = integerPlaces;
        }

        public NumberFormats Format
        {
            get;
            set;
        }

        public int DecimalPlaces
        {
            get;
            set;
        }

        public int IntegerPlaces
        {
            get;
            set;
        }
    }
}
