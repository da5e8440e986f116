using System;
using System.Security.Cryptography;

namespace ObviNix.Core.Cross
{
    /// <summary>
    /// Values are const, so referencing assemblies copy them in at compile time; changing one means
    /// rebuilding every caller. IDs are not contiguous or in order, and nothing enforces
    /// uniqueness, so check the whole list before adding one.
    /// </summary>
    public static class Operadores
    {
        // ID Operador 1
        public const Int64 ASSIST_PREPAGO = 1;
        // ID Operador 2
        public const Int64 CLARO = 2;
        // ID Operador 3
        public const Int64 CLARO_ELIOT = 3;
        // ID Operador 4
        public const Int64 INFINITO = 4;
        // ID Operador 6
        public const Int64 TELEFE_PIN = 6;
        // ID Operador 7
        public const Int64 HUB_STARCELL = 7;
        // ID Operador 8
        public const Int64 HUB_PINES_VIRTUALES = 8;
        // ID Operador 12
        public const Int64 COBROEXPRESS = 12;
        // ID Operador 13
        public const Int64 LANVENIX = 13;
        // ID Operador 16
        public const Int64 DirecTV = 16;
        // ID Operador 17
        public const Int64 HUB_BRAGADO = 17;
        // ID Operador 18
        public const Int64 HUB_CONSULTORA = 18;
        // ID Operador 21
        public const Int64 HUB_GSM_MOVIL = 21;
        // ID Operador 22
        public const Int64 HUB_CELTA = 22;
        // ID Operador 25
        public const Int64 FULLCARGA_NEXTEL = 25;
        // ID Operador 26
        public const Int64 FULLCARGA_NUESTRO = 26;
        // ID Operador 27
        public const Int64 FULLCARGA_TUENTI = 27;
        // ID Operador 28
        public const Int64 MOVISTAR = 28;
        // ID Operador 29
        public const Int64 NEXTEL = 29;
        // ID Operador 31
        public const Int64 PERSONAL_NROLL = 31;
        // ID Operador 32
        public const Int64 TORDELIA = 32;
        // ID Operador 34
        public const Int64 MOVISTAR_H2H = 34;
        // ID Operador 40
        public const Int64 EDENOR = 40;
        // ID Operador 44
        public const Int64 INFINITO_CASH = 44;
        // ID Operador 45
        public const Int64 TordeliaPIM = 45;
        // ID Operador 47
        public const Int64 ANTINA = 47;
        // ID Operador 48
        public const Int64 CARDLINE = 48;

        // ID Operador 66
        public const Int64 CARDLINE2 = 66;
        


        // ID Operador 54
        public const Int64 ClaroVirtual = 54;
        // ID Operador 51
        public const Int64 CARGA_AL_TOQ = 51;
        // ID Operador 53
        public const Int64 MIST = 53;

       

        // ID Operador 50
        public const Int64 INFINITO_PER_AMBA = 50;

       
        /// <summary>
        /// ID 14 is its own operator, distinct from PERSONAL_NROLL's 31.
        /// </summary>
        public const Int64 PERSONAL_NROLL_AUX = 14;

      

        /// <summary>
        /// IDs 56 to 59 run consecutively here.
        /// </summary>
        public const Int64 CLARO_CUATRO_NORTES = 56;
        public const Int64 CLARO_VOTTERO_CELTA = 57;
        public const Int64 HUB_SANTIAGO_VIRTUAL = 58;
        public const Int64 HUB_DISTROCARD = 59;
        /// <summary>
        /// ID 60 is separate from INFINITO (4), INFINITO_CASH (44) and INFINITO_PER_AMBA (50).
        /// </summary>
        public const Int64 INFINITO_AUX = 60;

    }
}
