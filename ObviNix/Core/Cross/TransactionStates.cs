/*
 * Numbers the transaction states from 1 to 10 with no gaps and turns a state number into text.
 * GetString returns the constant's name and GetSpanishString a Spanish label, each through its own
 * switch. An id outside 1 to 10 leaves the starting empty string in place, so both methods return
 * empty rather than throwing.
 */
namespace ObviNix.Core.Cross
{
    /// <summary>
    /// Lista de los estados de las transacciones
    /// </summary>
    public static class TransactionStates
    {
        /// <summary>
        /// A Procesar
        /// </summary>
        public const int TO_PROCESS = 1;

        /// <summary>
        /// En Proceso
        /// </summary>
        public const int PROCESSING = 2;

        /// <summary>
        /// Aprobado
        /// </summary>
        public const int APPROVED = 3;

        /// <summary>
        /// Rechazado
        /// </summary>
        public const int REJECTED = 4;

        /// <summary>
        /// Consultar
        /// </summary>
        public const int CHECK = 5;

        /// <summary>
        /// Indeterminado
        /// </summary>
        public const int UNDEFINED = 6;

        /// <summary>
        /// Reversa
        /// </summary>
        public const int REVERSE = 7;

        public const int TIMED_OUT = 8;

        /// <summary>
        /// Auditar
        /// </summary>
        public const int AUDIT = 9;

        /// <summary>
        /// Sin saldo
        /// </summary>
        public const int NO_CREDIT = 10;


        /// <summary>
        /// Example: GetString(3) returns "APPROVED", while GetString(11) returns an empty string
        /// because no case matches.
        /// </summary>
        public static string GetString(int id)
        {
            // Starting from empty means an unmatched id falls through the switch with an empty
            // result instead of null.
            string s = string.Empty;
            // A new state constant needs a case here and in GetSpanishString, or both methods
            // return empty for it; these case labels compile only because the states are const.
            switch (id)
            {
                case TransactionStates.TO_PROCESS:
                    s = "TO_PROCESS";
                    break;
                case TransactionStates.PROCESSING:
                    s = "PROCESSING";
                    break;
                case TransactionStates.APPROVED:
                    s = "APPROVED";
                    break;
                case TransactionStates.REJECTED:
                    s = "REJECTED";
                    break;
                case TransactionStates.CHECK:
                    s = "CHECK";
                    break;
                case TransactionStates.UNDEFINED:
                    s = "UNDEFINED";
                    break;
                case TransactionStates.REVERSE:
                    s = "REVERSE";
                    break;
                case TransactionStates.TIMED_OUT:
                    s = "TIMED_OUT";
                    break;
                case TransactionStates.AUDIT:
                    s = "AUDIT";
                    break;
                case TransactionStates.NO_CREDIT:
                    s = "NO_CREDIT";
                    break;

            }
            // An empty result signals an id that no case matched.
            return s;

        }

        /// <summary>
        /// Example: GetSpanishString(7) returns "Reversa" and GetSpanishString(0) returns an empty
        /// string.
        /// </summary>
        public static string GetSpanishString(int id)
        {
            string s = string.Empty;
            // Handles the same ids as GetString, so the two switches must list the same ten cases
            // for the two methods to stay aligned.
            switch (id)
            {
                case TransactionStates.TO_PROCESS:
                    s = "A Procesar";
                    break;
                case TransactionStates.PROCESSING:
                    s = "En proceso";
                    break;
                case TransactionStates.APPROVED:
                    s = "Aprobado";
                    break;
                case TransactionStates.REJECTED:
                    s = "Rechazado";
                    break;
                case TransactionStates.CHECK:
                    s = "Consultar";
                    break;
                case TransactionStates.UNDEFINED:
                    s = "Indeterminado";
                    break;
                case TransactionStates.REVERSE:
                    s = "Reversa";
                    break;
                case TransactionStates.TIMED_OUT:
                    s = "Timed Out";
                    break;
                case TransactionStates.AUDIT:
                    s = "Auditar";
                    break;
                case TransactionStates.NO_CREDIT:
                    s = "Sin Saldo";
                    break;
            }
            return s;
        }

    }
}
