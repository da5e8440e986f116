/*
 * Marks a property for date formatting, carrying no settings.
 */
namespace ObviNix.ViewModels.Attributes.Formats
{
    public class DateFormatAttribute : FieldFormatAttribute
    {
        public DateFormatAttribute()
        {

        }
    }
}
