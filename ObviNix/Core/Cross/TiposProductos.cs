/*
 * Product-type codes held as int constants: 1 to 6 and 8, with no product type 7.
 */
namespace ObviNix.Core.Cross
{
    public static class TiposProductos
    {
        public const int CARGA_VIRTUAL = 1;
        public const int PINES = 2;
        public const int OTRAS_RECARGAS = 3;
        public const int COBRO_FACTURAS = 4;
        public const int TORDELIA = 5;
        public const int MONEDEROS = 6;
        public const int ESTACIONAMIENTO = 8;
    }
}
