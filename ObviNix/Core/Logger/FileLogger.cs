/*
 * Writes log entries as text lines to daily files in a configured folder, starting a new numbered
 * file once the current one grows past the base class's size limit. AddLog filters by the
 * configured level, while AddErrorLog writes whatever the level. Both fill missing user and
 * terminal values with RefreshVars and format one record with BuildLogMessage on a task started
 * with Task.Factory.StartNew. They then hand the record to WriteLog. SetConfiguracion must run
 * first, because without a LogPath the write throws.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using ObviNix.Common.Log;
using System.Runtime.CompilerServices;
using ObviNix.Core.Common.Context;

namespace ObviNix.Core.Logger
{
    public class FileLogger :Log4NetBase, ILogger
    {
        /// <summary>
        /// Holds the folder only; the file name is chosen on each write by GetLogFilePath.
        /// </summary>
        private string LogPath { get; set; }
        /// <summary>
        /// Evaluated on every write, so the day in the file name is the day of writing, which can
        /// differ from the entry's own timestamp around midnight.
        /// </summary>
        private string FileNameWithoutExtension => "log_" + DateTime.Now.ToString("yyyyMMdd");
        private string FileExtension => ".txt";

        private const string LOG_LEVEL_KEY = "LogLevel";
        private const string DATETIME_FORMAT = "dd/MM/yyyy HH:mm:ss.fff";
        private const string FIELD_SEPARATOR = "///";
        private long? currentLogLevel;

        /// <summary>
        /// Same lazy read as in DBLogger: once per instance, 3 when unset, and a non-numeric value
        /// throws inside the task and faults it.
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
        /// Returns the started task without awaiting it, so any exception inside, including one
        /// from RefreshVars, faults that task rather than reaching the caller directly. The level
        /// setting is not consulted, so errors are written even at level 0.
        /// </summary>
        public Task AddErrorLog(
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
            return Task.Factory.StartNew(() =>
            {
                this.RefreshVars(ref userName, ref terminalID);

                string errorMessage = this.BuildErrorMessage(ex, extraInfo,
                    callerMethod, callerName, sourceLineNumber);

                // Caller method, file and line go to BuildErrorMessage, so here they keep their
                // defaults and BuildLogMessage leaves those fields out.
                string logMessage = this.BuildLogMessage(timeStamp, errorMessage, LogType.Error, 
                    userName, terminalID.Value, queueID, operationType, pIsRequest);

                this.WriteLog(logMessage);
            }
            );
        }

        public Task AddLog(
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
            DateTime timeStamp = DateTime.Now;

            return Task.Factory.StartNew(() =>
            {
                bool isInf = true;
                // Level 0 disables AddLog entirely, errors included. Otherwise, with the default
                // 3, an entry passes if it is an error or if its LogLevel converts to 3 or less.
                if (CurrentLogLevel == 0)
                    isInf = false;

                if (isInf)
                {
                    // Si es error mostrar sin importar el nivel configurado o si el mensaje debe mostrarse según el nivel configurado
                    if (logType == LogType.Error || (int)CurrentLogLevel >= (int)logLvl)
                    {
                        // Defaults are filled only for entries that pass the filter, so filtered
                        // calls never touch the application context.
                        this.RefreshVars(ref userName, ref terminalID);

                        string logMessage = this.BuildLogMessage(timeStamp, message, logType, userName, 
                            terminalID.Value, queueID, operationType, pIsRequest, 
                            callerMethod, callerName, sourceLineNumber);

                        this.WriteLog(logMessage);
                    }
                }
            }
            );
        }

        #region ILogDBHelper Members

        public void CloseConnection()
        {
        }

        #endregion

        public void SetConfiguracion(ILogConfig logConfig)
        {
            if (string.IsNullOrEmpty(logConfig.LogPath))
                throw new ArgumentNullException("Se debe proporcionar una ruta para almacenar archivos de Logs");

            LogPath = logConfig.LogPath;
            if (!Directory.Exists(LogPath))
                Directory.CreateDirectory(LogPath);
        }

        /// <summary>
        /// Same defaults as in DBLogger, but Instance is read with ?., so a null container leaves
        /// the user name empty instead of throwing.
        /// </summary>
        private void RefreshVars(ref string userName, ref long? terminalID)
        {
            if (!terminalID.HasValue)
                terminalID = 0;

            if (userName == null)
            {
                var entorno = ObviNix.Core.Common.Context.ApplicationContextCoreContainer.Instance?.User;
                if (entorno != null)
                    userName = entorno.Name;
            }

            if (userName == null)
                userName = string.Empty;
        }
        
        /// <summary>
        /// Builds one record of label: value fields joined by ///, with two separators after the
        /// message. Optional fields appear only when set, and the terminal only when above 0, so
        /// the 0 default from RefreshVars is left out. For message hello, type Info, no user and
        /// terminal 0, the result is Date: &lt;time&gt;///Message: hello//////LogType: Info///.
        /// </summary>
        private string BuildLogMessage(DateTime dateTime, string message, LogType logType,
            string userName, long terminalID, long? queueID = null, RequestType? operationType = null, bool? pIsRequest = null,
            string callerMethod = "", string callerName = "", int sourceLineNumber = 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Date: {0}" + FIELD_SEPARATOR, dateTime.ToString(DATETIME_FORMAT));
            sb.AppendFormat("Message: {0}" + FIELD_SEPARATOR + FIELD_SEPARATOR, message);
            sb.AppendFormat("LogType: {0}" + FIELD_SEPARATOR, logType.ToString());

            if (!string.IsNullOrEmpty(userName))
                sb.AppendFormat("UserName: {0}" + FIELD_SEPARATOR, userName);

            if(terminalID > 0)
                sb.AppendFormat("TerminalID: {0}" + FIELD_SEPARATOR, terminalID);

            if (queueID.HasValue)
                sb.AppendFormat("QueueID: {0}" + FIELD_SEPARATOR, queueID.Value);

            if (operationType.HasValue)
                sb.AppendFormat("OperationType: {0}" + FIELD_SEPARATOR, operationType.Value.ToString());

            if (pIsRequest.HasValue)
                sb.AppendFormat("IsRequest: {0}" + FIELD_SEPARATOR, pIsRequest.Value.ToString());

            if (!string.IsNullOrEmpty(callerMethod))
                sb.AppendFormat("CallerMethod: {0}" + FIELD_SEPARATOR, callerMethod);

            if (!string.IsNullOrEmpty(callerName))
                sb.AppendFormat("CallerName: {0}" + FIELD_SEPARATOR, callerName);

            if (sourceLineNumber > 0)
                sb.AppendFormat("SourceLineNumber: {0}" + FIELD_SEPARATOR, sourceLineNumber);

            return sb.ToString();
        }

        /// <summary>
        /// Tries log_&lt;day&gt;_0.txt, then _1.txt and so on, and returns the first file that does
        /// not exist or is no larger than sizeReached. For example, if _0 is over the limit and _1
        /// is under it, _1 is returned.
        /// </summary>
        private string GetLogFilePath()
        {
            // Recreated here in case the folder was removed after SetConfiguracion.
            if (!Directory.Exists(LogPath))
                Directory.CreateDirectory(LogPath);

            string filePath = string.Empty;
            int logFileIndex = 0;

            while(string.IsNullOrEmpty(filePath))
            {
                string logFileName = this.FileNameWithoutExtension + "_" + logFileIndex.ToString() + this.FileExtension;
                filePath = Path.Combine(this.LogPath, logFileName);
                var logFile = new FileInfo(filePath);

                if(logFile.Exists && logFile.Length > sizeReached)
                {
                    filePath = string.Empty;
                }

                logFileIndex++;
            }

            return filePath;
        }

        private void WriteLog(string logMessage)
        {
            // Choosing the file and appending to it happen under one lock, so each writer in this
            // process checks the size only after the previous append has finished.
            lock (lockobject)
            {
                string logPath = this.GetLogFilePath();
                // AppendAllLines adds a newline after each line, so a multi-line message keeps its
                // breaks and every record ends on a line of its own.
                var lines = logMessage.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                File.AppendAllLines(logPath, lines);
            }
        }
    }
}
