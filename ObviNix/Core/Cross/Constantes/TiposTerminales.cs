/*
 * Terminal-type identifiers held as long constants; the values are not consecutive, so no simple
 * range check fits them.
 */
namespace ObviNix.Core.Cross.Constantes
{
    public static class TiposTerminales
    {
        public const long AdministracionCentral = 1;
        public const long Cadena = 7;
        public const long Android = 5;
        public const long DTE = 4;
        public const long VERIFONE =11;
    }

}
