/*
 * Three operation-type codes held as long constants, numbered 1 through 3.
 */
namespace ObviNix.Core.Cross.Constantes
{
    public static class TipoOperacion
    {
        public const long ALTA = 1;

        public const long MODIFICACION = 2;

        public const long BAJA = 3;
    }
}
