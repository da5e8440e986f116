namespace ObviNix.Core.Presentation.Adapter
{
    /// <summary>
    /// Clase con constantes y demás configuraciones para el adaptador
    /// </summary>
    public static class AdapterCommon
    {
        /// <summary>
        /// Timeouts in seconds, for example 120 is two minutes.
        /// </summary>
        public const int TWO_MINUTES_TOUT=120;
        public const int FIVE_MINUTES_TOUT=300;
        public const int TEN_MINUTES_TOUT=600;
    }

}
