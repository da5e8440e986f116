/*
 * Holds one schema-qualified routine name for the Depositos filtered read.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Depositos
        {
            public const string GET_FILTERED = "depositos.get_depositos_by_fechas";
        }
    }
}
