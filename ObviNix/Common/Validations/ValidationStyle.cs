/*
 * Lower-case style text per severity; Information is 'info', not the full word.
 */
namespace ObviNix.Common.Validations
{
    public static class ValidationStyle
    {
        public const string Success = "success";
        public const string Information = "info";
        public const string Warning = "warning";
        public const string Error = "error";
    }
}
