namespace ObviNix.Core.Cross
{
    /// <summary>
    /// Lista de empresas receptoras
    /// </summary>
    public static class Empresas
    {
        /// <summary>
        /// ObviNix.Validator para testing
        /// </summary>
        public const long SYDENO_VALIDATOR = 0;

        /// <summary>
        /// Assist NetWorks - Prepago
        /// </summary>
        public const long ASSIST_PREPAGO = 1;

        /// <summary>
        /// Claro Argentina
        /// </summary>
        public const long CLARO = 2;

        /// <summary>
        /// Claro Argentina ELIOT
        /// </summary>
        public const long CLARO_ELIOT = 3;

        /// <summary>
        /// Infinito Mobile
        /// </summary>
        public const long INFINITO = 4;

        /// <summary>
        /// LanveNix
        /// </summary>
        public const long LANVENIX = 13;

        /// <summary>
        /// Cobro Express
        /// </summary>
        public const long COBROEXPRESS = 12;

        /// <summary>
        /// Movistar Argentina
        /// </summary>
        public const long MOVISTAR = 28;

        /// <summary>
        /// DirecTV
        /// </summary>
        public const long DirecTV = 16;

        /// <summary>
        /// Hub - Consultora
        /// </summary>
        public const long HUB_CONSULTORA = 18;

        /// <summary>
        /// Hub - GSM Movil
        /// </summary>
        public const long HUB_GSM_MOVIL = 21;

        /// <summary>
        /// Hub - Bragado
        /// </summary>
        public const long HUB_BRAGADO = 17;

        public const long HUB_CELTA = 22;
        /// <summary>
        /// Paysafecard
        /// </summary>
        public const long Paysafecard = 30;

        public const long EDENOR = 40;

        /// <summary>
        /// Nextel
        /// </summary>
        public const long NEXTEL = 29;

        /// <summary>
        /// Fullcarga - Nextel
        /// </summary>
        public const long FULLCARGA_NEXTEL = 25;

        /// <summary>
        /// Fullcarga - Nuestro
        /// </summary>
        public const long FULLCARGA_NUESTRO = 26;
        public const long FULLCARGA_TUENTI = 27;

        /// <summary>
        /// Infinito Cash
        /// </summary>
        public const long INFINITO_CASH = 44;

        /// <summary>
        /// TordeliaPIM
        /// </summary>
        public const long TordeliaPIM = 45L;

        /// <summary>
        /// The L suffix does not change the value; these are long like the rest.
        /// </summary>
        public const long ANTINA = 47L;

        public const long CARDLINE = 48L;

        /// <summary>
        /// A separate id from CARDLINE (48), not derived from it.
        /// </summary>
        public const long CARDLINE2 = 66L;

        public const long INFINITO_PER_AMBA = 50L;

        public const long CARGA_AL_TOQUE = 51L;

        public const long SOLUPARKING = 52L;

        /// <summary>
        /// Ids are declared out of numeric order and with gaps. Scan the whole class before picking
        /// a new id, because two constants with the same value compile without error.
        /// </summary>
        public const long PERSONAL_NROLL_AUX = 55L;
    }
}
