/*
 * Gathers the names used by a queue log table and its stored procedures: seven column names, seven
 * matching parameter names and four schema-qualified procedure names. Each parameter is its column
 * name with a p_ prefix, so adding a column means adding both entries.
 */
namespace ObviNix.Core.Cross
{
    public static class QueueLog
    {

        public static class Columns
        {
            public const string ID_QUEUE_LOG = "id_queue_log";
            public const string ID_QUEUE = "id_queue";
            public const string REQUEST_DATE = "request_date";
            public const string REQUEST = "request";
            public const string RESPONSE_DATE = "response_date";
            public const string RESPONSE = "response";
            /// <summary>
            /// The column text is accion while the constant is ACTION; the parameter p_accion
            /// follows the column text.
            /// </summary>
            public const string ACTION = "accion";
        }

        public static class Log
        {
            /// <summary>
            /// This procedure is in the public schema, while the three in Procedures are in stores,
            /// so the schema prefix must stay part of each name.
            /// </summary>
            public const string CONSOLA_LOGS = "public.sp_log_consola"; //Procedimiento que lee consola de logs
        }

        public static class Params
        {
            public const string ID_QUEUE_LOG = "p_id_queue_log";
            public const string ID_QUEUE = "p_id_queue";
            public const string REQUEST_DATE = "p_request_date";
            public const string REQUEST = "p_request";
            public const string RESPONSE_DATE = "p_response_date";
            public const string RESPONSE = "p_response";
            public const string ACTION = "p_accion";
        }

        public static class Procedures
        {
            public const string SP_INSERT_REQUEST = "stores.sp_queue_log_request";
            public const string SP_INSERT_RESPONSE = "stores.sp_queue_log_response";
            public const string SP_READ_LOG = "stores.sp_queue_log_select";
        }

    }
}
