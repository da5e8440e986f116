/*
 * Stores log entries in a PostgreSQL table through a stored procedure, and writes them with the
 * Log4NetBase file logger when the insert reports failure. AddLog and AddErrorLog fill in missing
 * user and terminal values with RefreshVars and capture the time of the call. They then build a
 * LogEntity on a thread-pool task and pass it to InsertLog. AddLog first filters by the configured
 * level, while AddErrorLog writes whatever the level. SetConfiguracion sets the file path that the
 * base class uses for those fallback writes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Threading.Tasks;
using ObviNix.Common.Log;
using Npgsql;
using System.Runtime.CompilerServices;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Cross;

namespace ObviNix.Core.Logger
{
    public class DBLogger:Log4NetBase, ILogger
    {
        private const string LOG_LEVEL_KEY = "LogLevel";

        /// <summary>
        /// Cached level read from configuration; it stays null until CurrentLogLevel is first read.
        /// </summary>
        private long? currentLogLevel;

        /// <summary>
        /// Reads the LogLevel app setting once and keeps it for the life of the object, so a
        /// changed setting only takes effect in a new instance. A missing or empty setting gives 3.
        /// A non-numeric one makes long.Parse throw, and inside AddLog that faults the returned
        /// task.
        /// </summary>
        protected virtual long CurrentLogLevel
        {
            get
            {
                if (!currentLogLevel.HasValue) {
                    string strLvl = ConfigurationManager.AppSettings[LOG_LEVEL_KEY];
                    if (!string.IsNullOrEmpty(strLvl))
                        this.currentLogLevel = long.Parse(strLvl); //Modificado para que el log levela sea configurable
                    else
                        this.currentLogLevel = 3;
                }

                return currentLogLevel.Value;
            }
        }
        
        /// <summary>
        /// The background work is awaited, so the returned task completes when the entry is
        /// stored and carries any failure of that work.
        /// </summary>
        public async Task AddLog(
            string message, 
            LogType logType = LogType.Info, 
            string userName = null, 
            long? terminalID = null,
            long? queueID = null, 
            RequestType? operationType = null, 
            bool? pIsRequest = null, 
            [CallerMemberName] string callerMethod = "",
            [CallerFilePath] string callerName = "",
            [CallerLineNumber] int sourceLineNumber = 0,
            LogLevel logLvl = LogLevel.Main)
        {
            // Taken before the task starts, so the entry carries the time of the call rather than
            // the time a pool thread picks it up.
            DateTime timeStamp = DateTime.Now;

            try
            {
                // RefreshVars sets terminalID before it looks up the user, so if the lookup throws
                // and is swallowed here, terminalID still has a value for terminalID.Value below.
                // userName may then stay null, and InsertLog stores that as an empty string.
                this.RefreshVars(ref userName, ref terminalID);
            }
            catch
            {
            }

            await Task.Run(() =>
            {
                bool isInf = true;
                // A configured level of 0 turns AddLog off completely, errors included.
                if (CurrentLogLevel == 0)
                    isInf = false;

                // With the default level 3, an entry passes if it is an error or if its LogLevel
                // converts to 3 or less.
                if (isInf)
                {
                    // Si es error mostrar sin importar el nivel configurado o si el mensaje debe mostrarse según el nivel configurado
                    if (logType == LogType.Error || (int)CurrentLogLevel >= (int)logLvl)
                    {
                        // Cuts the text to the base class's field limit so it fits the message
                        // column; a shorter message is kept whole.
                        message = message.Substring(0, Math.Min(MAX_MESSAGE_FIELD_LENGHT, message.Length));
                        // InsertLog has no await, so it runs to its end on this pool thread before
                        // returning, and reading Result below does not block. Its catch turns any
                        // database failure into false. ThreadId therefore records the pool thread,
                        // not the caller's thread.
                        Task<bool> result = InsertLog(
                            new LogEntity
                            {

                                IdTerminal = terminalID.Value,
                                MachineName = Environment.MachineName,
                                Date = timeStamp,
                                ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId,
                                Level = (int)logType,
                                CallerClass = callerName,
                                CallerMethod = callerMethod,
                                Username = userName,
                                Message = message,
                                IdQueue = queueID,
                                RequestType = operationType,
                                IsRequest = pIsRequest
                            });


                        // Si tuvo problemas el log de DB, escribe en log del archivo por si llega a ocurrir el problema de que no se cierra la 
                        // conexión a PG por su aplicación principal de PG.
                        if (result.IsFaulted || !result.Result)
                        {
                            // The base logger keeps caller context in shared state, so these
                            // setters and the write share the lock.
                            lock (lockObj)
                            {
                                // The fallback reuses the same user, terminal and caller values,
                                // so the file line carries what the table row would have held.
                                base.SetUserName(userName);
                                base.SetTerminal(terminalID.Value);
                                base.SetCallerMembers(callerMethod, callerName);
                                base.WriteLog(message, logType);
                            }
                        }

                    }
                }
            }
            );
        }

        /// <summary>
        /// Writes an exception as an Error entry whatever the configured level, even 0. The message
        /// text comes from BuildErrorMessage in the base class, which receives the caller method,
        /// file and line.
        /// </summary>
        public async Task AddErrorLog(
            Exception ex, 
            string extraInfo = "", 
            string userName = null, 
            long? terminalID = null,
            long? queueID = null,
            RequestType? operationType = null, 
            bool? pIsRequest = null, 
            [CallerMemberName] string callerMethod = "",
            [CallerFilePath] string callerName = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            DateTime timeStamp = DateTime.Now;

            try
            {
                this.RefreshVars(ref userName, ref terminalID);
            }
            catch
            {
            }

            // As in AddLog, the work runs on a pool thread and is awaited, so a failure inside it
            // surfaces through the returned task.
            await Task.Run(() =>
            {
                LogType logType = LogType.Error;

                string errorMessage = this.BuildErrorMessage(ex, extraInfo, callerMethod, callerName, sourceLineNumber);

                Task<bool> result = this.InsertLog(
                        new LogEntity
                        {
                            IdTerminal = terminalID.Value,
                            MachineName = System.Environment.MachineName,
                            Date = timeStamp,
                            ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId,
                            Level = (int)logType,
                            CallerClass = callerName,
                            CallerMethod = callerMethod,
                            Username = userName,
                            Message = errorMessage,
                            IdQueue = queueID,
                            RequestType = operationType,
                            IsRequest = pIsRequest
                        });

                // Hubo problemas al guardar el log en base de datos, guardar en log del archivo
                if (result.IsFaulted || !result.Result)
                {
                    // Same lock as the fallback in AddLog, so concurrent fallbacks cannot mix one
                    // entry's user or caller with another entry's message.
                    lock (lockObj)
                    {
                        base.SetUserName(userName);
                        base.SetTerminal(terminalID.Value);
                        base.SetCallerMembers(callerMethod, callerName);
                        base.WriteLog(errorMessage, logType);
                    }
                }
            }
            );
        }

        /// <summary>
        /// Sets the static Log4NetBase.logPath, which every instance shares, so the last call sets
        /// it for all of them. A null or empty LogPath throws before anything changes.
        /// </summary>
        public void SetConfiguracion(ILogConfig logConfig)
        {
            if (string.IsNullOrEmpty(logConfig.LogPath))
                throw new ArgumentNullException("Se debe proporcionar una ruta para almacenar archivos de Logs, Asignar propiedad LogHelper.LogPath");

            Log4NetBase.logPath = logConfig.LogPath;

            // The folder is created before the file name is appended, because after that the field
            // holds a file path rather than a directory.
            if (!System.IO.Directory.Exists(Log4NetBase.logPath))
                System.IO.Directory.CreateDirectory(Log4NetBase.logPath);

            // The HH format is the 24-hour clock, so configurations made twelve hours apart get
            // different names, for example 01:05:00 gives 010500 and 13:05:00 gives 130500.
            Log4NetBase.logPath = Log4NetBase.logPath + @"\log#_#" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";

            // For a LogPath of D:\logs, the base class receives D:\logs\log#_# followed by the
            // fourteen-digit timestamp and .txt.
            base.SetLoggerConfiguration(Log4NetBase.logPath);
        }
        
        #region ILogDBHelper Members

        /// <summary>
        /// Nothing to release, since InsertLog opens and disposes its own connection for each
        /// entry.
        /// </summary>
        public void CloseConnection()
        {
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fills defaults in place: a missing terminal becomes 0, and a missing user name comes
        /// from the application context's current user, or is the empty string when there is none.
        /// Instance is read with plain member access here, so a null container makes the lookup
        /// throw; both callers catch that.
        /// </summary>
        private void RefreshVars(ref string userName, ref long? terminalID)
        {
            if (!terminalID.HasValue)
                terminalID = 0;

            if (userName == null)
            {
                var entorno = ObviNix.Core.Common.Context.ApplicationContextCoreContainer.Instance.User;
                if(entorno != null)
                    userName = entorno.Name;
            }

            if (userName == null)
                userName = string.Empty;
        }

        #endregion

        #region propiedades

        private string conString;
        private string ConString
        {
            get
            {
                // An empty result is not cached, so each access asks ConnectionStringManager again
                // until it returns a non-empty string.
                if (this.conString == null || this.conString == string.Empty)
                    this.conString = ConnectionStringManager.GetLogConnectionString();

                return this.conString;
            }
        }

        #endregion

        /// <summary>
        /// Calls public.sp_log_insert with one named parameter per LogEntity field and returns true
        /// when the call completes. Any exception, from opening the connection onward, yields false
        /// instead of propagating.
        /// </summary>
        private async Task<bool> InsertLog(LogEntity logEntity)
        {
            try
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand())
                {
                    using (cmd.Connection = new NpgsqlConnection(ConString))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "public.sp_log_insert";

                        cmd.Parameters.AddWithValue("pid_terminal", logEntity.IdTerminal);
                        cmd.Parameters.AddWithValue("pmachine_name", logEntity.MachineName);
                        cmd.Parameters.AddWithValue("pdate", logEntity.Date);
                        cmd.Parameters.AddWithValue("pthreadid", logEntity.ThreadId);
                        cmd.Parameters.AddWithValue("plevel", logEntity.Level);
                        cmd.Parameters.AddWithValue("pcallerclass", logEntity.CallerClass);
                        cmd.Parameters.AddWithValue("pcallermethod", logEntity.CallerMethod);
                        cmd.Parameters.AddWithValue("pusername", logEntity.Username ?? string.Empty);
                        cmd.Parameters.AddWithValue("pmessage", logEntity.Message);
                        // Empty nullable fields go in as DBNull so the procedure receives SQL
                        // NULL; RequestType is sent as its integer value.
                        cmd.Parameters.AddWithValue("pidqueue", logEntity.IdQueue.HasValue ? (object)logEntity.IdQueue.Value : (object)DBNull.Value);
                        cmd.Parameters.AddWithValue("prequesttype", logEntity.RequestType.HasValue ? (object)((int)logEntity.RequestType.Value) : (object)DBNull.Value);
                        cmd.Parameters.AddWithValue("pisrequest", logEntity.IsRequest.HasValue ? (object)logEntity.IsRequest.Value : (object)DBNull.Value);

                        // The scalar the procedure returns is ignored; reaching the next line is
                        // what counts as success.
                        cmd.ExecuteScalar();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
