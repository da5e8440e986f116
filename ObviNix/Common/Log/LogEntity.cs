using System;

namespace ObviNix.Common.Log
{
    /// <summary>
    /// Clase que contiene las propiedades de un log
    /// </summary>
    public class LogEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// This is the same long terminal id that SetTerminal places in the log context.
        /// </summary>
        public long IdTerminal { get; set; }
        public string MachineName { get; set; }
        /// <summary>
        /// Fecha de inserción del log en la BD
        /// </summary>
        public DateTime Date { get; set; }
        public int ThreadId { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// CallerClass and CallerMethod correspond to the callerName and callerMethod context
        /// values set by SetCallerMembers.
        /// </summary>
        public string CallerClass { get; set; }
        public string CallerMethod { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// BuildErrorMessage truncates error text to 9000 characters, the field size declared in
        /// Log4NetBase.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Id de la cola
        /// </summary>
        public long? IdQueue { get; set; }
        /// <summary>
        /// Tipo de la cola
        /// </summary>
        public RequestType? RequestType { get; set; }
        /// <summary>
        /// Indica si el evento fue de una Solicitud SAT o no
        /// </summary>
        public bool? IsRequest { get; set; }
    }
}
