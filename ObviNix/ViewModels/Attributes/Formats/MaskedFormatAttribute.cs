/*
 * Marks a property for masked formatting, with the mask text held in Masked.
 */
namespace ObviNix.ViewModels.Attributes.Formats
{
    public class MaskedFormatAttribute : FieldFormatAttribute
    {
        public string Masked
        {
            get;
            set;
        }

        public MaskedFormatAttribute()
        {

        }
    }
}
