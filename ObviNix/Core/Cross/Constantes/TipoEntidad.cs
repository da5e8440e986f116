namespace ObviNix.Core.Cross.Constantes
{
    /// <summary>
    /// Entity type ids are long, matching id columns in long form.
    /// </summary>
    public static class TipoEntidad
    {
        public const long ARTICULO = 1;
        public const long CUENTABANCARIA = 2; //Transferencia cuentas bancarias
        public const long RUBRO = 3;
        public const long ARTICULOCOBROEXPRESS = 4; //La idEntidad de la articulo de Cobro Express
        public const long ARTICULOPIN = 5;
    }

}
