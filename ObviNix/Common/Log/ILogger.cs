using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ObviNix.Common.Log
{
    /// <summary>
    /// Logging contract. Both Add methods return a Task, so callers await it to be sure the entry
    /// was written.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Método que permite escribir un mensaje en formato custom
        /// </summary>
        /// <param name="message">Mensaje que se va grabar en el archivo</param>
        /// <param name="logType">Tipo de log (Error, Warning, Info, Fatal)</param>
        /// <param name="userName">Id del usuario que quiere guardar la observaciþn en el log</param>
        /// <param name="terminalID">Id de la terminal que quieren guarda la observaciþn en el log</param>
        /// <param name="queueID">Id de la operaciþn que quieren guardar la observaciþn en el log</param>
        /// <param name="operationType">Id del tipo de operaciþn que se quiere guardar en el log</param>
        /// <param name="pIsRequest">Verdadero es request, falso es response</param>
        Task AddLog(string message, LogType logType = LogType.Info, string userName = null, long? terminalID = null, long? queueID = null, RequestType? operationType = null, bool? pIsRequest = null, [CallerMemberName] string callerMethod = "", [CallerFilePath] string callerName = "", [CallerLineNumber] int sourceLineNumber = 0, LogLevel logLvl = LogLevel.Minimum);

        /// <summary>
        /// Método que permite escribir un error en formato custom
        /// </summary>
        /// <param name="ex">Excepción que se va grabar en el archivo</param>
        /// <param name="extraInfo">Información adicional que se va grabar en el archivo</param>
        /// <param name="userName">Id del usuario que quiere guardar la observaciþn en el log</param>
        /// <param name="terminalID">Id de la terminal que quieren guarda la observaciþn en el log</param>
        Task AddErrorLog(Exception ex, string extraInfo = "", string userName = null, long? terminalID = null, long? queueID = null, RequestType? operationType = null, bool? pIsRequest = null, [CallerMemberName] string callerMethod = "", [CallerFilePath] string callerName = "", [CallerLineNumber] int sourceLineNumber = 0);

        /// <summary>
        /// Closes the logger's connection. Calling SetConfiguracion with a new log path is expected
        /// before any further writes.
        /// </summary>
        void CloseConnection();
        void SetConfiguracion(ILogConfig logConfig);
    }
}
