namespace ObviNix.Core.Cross.Constantes
{
    public static class OperacionesSeries
    {
        /// <summary>
        /// A static field, not a constant, so callers read it at run time.
        /// </summary>
        public static int Imprimir = 1;//la serie para imprimir es la numero 1 en donde ir
    }
}
