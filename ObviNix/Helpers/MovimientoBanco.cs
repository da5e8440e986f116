/*
 * One schema-qualified routine name, used for the filtered MovimientoBanco read.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class MovimientoBanco
        {
            public const string GET_FILTERED = "movimientobanco.get_movimientos_by_filter";
        }
    }
}
