using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Filter;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ObviNix.Common.Log
{
    /// <summary>
    /// Clase que contiene los metodos para insertar en los logs de Sydeno
    /// </summary>
    public abstract class Log4NetBase
    {
        protected object lockobject = new object();
        /// <summary>
        /// GetCurrentMethod runs in the static initializer, so the logger is named after
        /// Log4NetBase and every subclass shares it.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Path donde se depositan los logs
        /// </summary>
        protected static string logPath;

        /// <summary>
        /// Tamaño limite para un archivo de log en bytes. (5 Megas)
        /// </summary>
        protected const long size = 5242880;

        /// <summary>
        /// Tamaño limite para rotar archivo de log en bytes.
        /// </summary>
        protected const long sizeReached = 5142880;

        /// <summary>
        /// Cadena usada para calcular el nombre real del archivo de log
        /// </summary>
        protected const string StringToken = "#_#";

        /// <summary>
        /// Clave usada para guardar el objeto por el cual fue generado un mensaje cuando el tipo devuelto no es string.
        /// </summary>
        protected const string Entity = "Entity";

        /// <summary>
        /// Clave usada para guardar el nombre del objeto por el cual fue generado un mensaje cuando el tipo devuelto no es string.
        /// </summary>
        protected const string NameConstant = "Name";

        /// <summary>
        /// Extenxion de los archivos con extencion .cs
        /// </summary>
        protected const string ClassFileExtension = ".cs";

        /// <summary>
        /// Nombre de la cadena de conexión de la base de datos de logs
        /// </summary>
        protected const string LogDatabaseName = "LogConnection";

        /// <summary>
        /// Nombre del procedimiento almacenado que inserta a la base de datos de logs
        /// </summary>
        protected const string LogStoreProcedure = "public.sp_log_insert";

        /// <summary>
        /// Tamaño máximo de los campos del modelo de datos
        /// </summary>
        protected const int MAX_MESSAGE_FIELD_LENGHT = 9000;

        /// <summary>
        /// Propiedad para indicar si ya se ha configurado el log
        /// </summary>
        public static bool MustBeProvideLogPath
        {
            get
            {
                // True while logPath is null or empty, meaning the log file path still has to be
                // supplied.
                return string.IsNullOrEmpty(logPath);
            }
        }

        /// <summary>
        /// Clave usada para guardar el nombre del usuario que ejecuta la operación.
        /// </summary>
        private const string USER_NAME_CONTEXT_KEY = "User";

        /// <summary>
        /// Clave usada para guardar el identificador del terminal en donde se lleva a cabo la operación actual.
        /// </summary>
        private const string TERMINAL_ID_CONTEXT_KEY = "IdTerminal";

        /// <summary>
        /// Metodo para indicarle al log el nombre del usuario actual en el contexto
        /// </summary>
        /// <param name="userName"></param>
        protected void SetUserName(string userName)
        {
            // LogicalThreadContext values follow the logical call across async continuations.
            // UserPatternConverter accepts either a string or an object with a Name property.
            log4net.LogicalThreadContext.Properties[USER_NAME_CONTEXT_KEY] = userName;
        }

        /// <summary>
        /// Metodo para indicarle al log la identificacion del terminal actual en el contexto
        /// </summary>
        /// <param name="terminalID"></param>
        protected void SetTerminal(long terminalID)
        {
            // Read back by IdTerminalPatternConverter under the same "IdTerminal" key.
            log4net.LogicalThreadContext.Properties[TERMINAL_ID_CONTEXT_KEY] = terminalID;
        }

        /// <summary>
        /// Metodo para configurar el logger con el appender de archivo
        /// </summary>
        protected void SetLoggerConfiguration(string path)
        {
            // BasicConfigurator also attaches a console appender to the root logger, so entries
            // reach the console as well as the rolling file.
            BasicConfigurator.Configure();

            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            var roller = AddRollerConfig(path);

            // AcceptOnMatch = false makes a match deny the event. LoggerMatchFilter matches by
            // name prefix, so "NHibernate" already covers "NHibernate.SQL". Events that match
            // neither filter are still written.
            LoggerMatchFilter neHibernateFilter = new LoggerMatchFilter();
            neHibernateFilter.AcceptOnMatch = false;
            neHibernateFilter.LoggerToMatch = "NHibernate";
            neHibernateFilter.ActivateOptions();

            LoggerMatchFilter neHibernateSqlFilter = new LoggerMatchFilter();
            neHibernateSqlFilter.AcceptOnMatch = false;
            neHibernateSqlFilter.LoggerToMatch = "NHibernate.SQL";
            neHibernateSqlFilter.ActivateOptions();

            //Filtramos los logs
            roller.AddFilter(neHibernateFilter);
            roller.AddFilter(neHibernateSqlFilter);

            hierarchy.Root.AddAppender(roller);
            // Every level reaches the appenders, and only the NHibernate filters drop entries.
            hierarchy.Root.Level = log4net.Core.Level.All;
            // The repository must be flagged as configured, or log4net does not emit through it.
            hierarchy.Configured = true;
        }

        /// <summary>
        /// Cofigura layaout  para rotar archivos de log
        /// </summary>
        /// <returns></returns>
        protected RollingFileAppender AddRollerConfig( string path )
        {
            RollingFileAppender roller = new RollingFileAppender();
            roller.AppendToFile = true;
            roller.File = path;

            log4net.Layout.PatternLayout patternLayout = new SydenoPatternLayout();
            // %terminal, %machinename, %source and %usersession are custom converters registered
            // in SydenoPatternLayout. The remaining tokens are standard log4net.
            patternLayout.ConversionPattern = "%terminal - %machinename - %date [%thread] %-5level - %source - %usersession - %message%newline";
            // ActivateOptions must run after ConversionPattern is set, because it parses the
            // pattern.
            patternLayout.ActivateOptions();

            roller.Layout = patternLayout;
            // At most five size-based backups are kept (.1 to .5), and older ones are deleted.
            roller.MaxSizeRollBackups = 5;
            roller.MaximumFileSize = "5MB";
            roller.RollingStyle = RollingFileAppender.RollingMode.Size;
            // This sets the same limit as "5MB": 5 × 1024 × 1024 = 5242880 bytes.
            roller.MaxFileSize = size; //5 MB
            roller.StaticLogFileName = true;
            roller.ActivateOptions();

            return roller;
        }

        /// <summary>
        /// Write Log
        /// </summary>
        /// <param name="message"></param>
        /// <param name="type"></param>
        protected async Task WriteLog(string message, LogType type)
        {
            // The static lockObj serializes the size check, any rotation and the write across all
            // instances, so no entry goes to an appender being replaced. The method has no await,
            // so it runs synchronously.
            lock (lockObj)
            {
                CheckLogFileSize();

                // Any other LogType value writes nothing.
                switch (type)
                {
                    case LogType.Info:
                        log.Info(message);
                        break;
                    case LogType.Warn:
                        log.Warn(message);
                        break;
                    case LogType.Error:
                        log.Error(message);
                        break;
                    case LogType.Fatal:
                        log.Fatal(message);
                        break;
                }
            }
        }

        /// <summary>
        /// Crea el el mensaje a introducir en el log
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        private async void WriteLog(string message, Exception ex)
        {
            CheckLogFileSize();
            log.Error(message, ex);
        }

        /// <summary>
        /// Chequeamos el tamaño actual del log
        /// </summary>
        private void CheckLogFileSize()
        {
            // When no file exists at logPath, no rotation check is made.
            if (File.Exists(logPath))
            {
                FileInfo fileInfo = new FileInfo(logPath);

                //Si se alcanza el tamaño maximo del rotar archivo de Log se genera un nuevo archivo
                if ( fileInfo.Length > sizeReached)
                {
                    // Only the text before the first "#_#" is kept, so timestamps never stack. For
                    // example, both "sydeno.log" and "sydeno.log#_#<stamp>.txt" become
                    // "sydeno.log#_#<new stamp>.txt". The stamp's hour "HH" is on the
                    // 24-hour clock, so rotations twelve hours apart get different names.
                    logPath = logPath.Split(new string[] { StringToken }, StringSplitOptions.None).FirstOrDefault()
                             + StringToken
                             + DateTime.Now.ToString("yyyyMMddHHmmss")
                             + ".txt";

                    Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

                    // The first RollingFileAppender on the root is the one replaced.
                    RollingFileAppender fileAppender = hierarchy.GetAppenders().FirstOrDefault(a => a is log4net.Appender.RollingFileAppender) as RollingFileAppender;

                    // Closing before removal releases the old file before the new appender opens
                    // its own.
                    fileAppender.Close();
                    hierarchy.Root.RemoveAppender(fileAppender);

                    // The new appender keeps the old one's filters, such as the NHibernate ones.
                    RollingFileAppender newAppender = AddRollerConfig(logPath);
                    if (fileAppender.FilterHead != null)
                    {
                        newAppender.AddFilter(fileAppender.FilterHead);
                    }
                    hierarchy.Root.AddAppender(newAppender);
                }
            }
        }

        /// <summary>
        /// Método para construir el mensaje de error
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="extraInfo"></param>
        /// <param name="callerMethod"></param>
        /// <param name="callerName"></param>
        /// <param name="sourceLineNumber"></param>
        /// <returns></returns>
        protected virtual string BuildErrorMessage(Exception ex, string extraInfo, string callerMethod, string callerName, int sourceLineNumber)
        {
            StringBuilder errorMessageBuilder = new StringBuilder();

            errorMessageBuilder.AppendFormat("Error Message: {0}{1}", ex.Message, Environment.NewLine);
            errorMessageBuilder.AppendFormat("Error Type: {0}{1}", ex.GetType().ToString(), Environment.NewLine);
            // Only the first inner exception's message is recorded. Deeper ones and the inner
            // stack trace are not.
            errorMessageBuilder.AppendFormat("InnerError: {0}{1}", ex.InnerException != null ? ex.InnerException.Message : string.Empty, Environment.NewLine);
            errorMessageBuilder.AppendFormat("ExtraInfo: {0}{1}", extraInfo, Environment.NewLine);
            errorMessageBuilder.AppendFormat("CallerMethod: {0}{1}", callerMethod, Environment.NewLine);
            errorMessageBuilder.AppendFormat("CallerName: {0}{1}", callerName, Environment.NewLine);
            errorMessageBuilder.AppendFormat("SourceLineNumber: {0}{1}", sourceLineNumber, Environment.NewLine);
            errorMessageBuilder.AppendFormat("StackTrace: {0}{1}", ex.StackTrace, Environment.NewLine);

            var message = errorMessageBuilder.ToString();
            // The text is cut to the 9000-character data field size. For example, a
            // 12000-character message keeps its first 9000, dropping the end of the stack trace.
            return message.Substring(0, Math.Min(MAX_MESSAGE_FIELD_LENGHT, message.Length));
        }
        /// <summary>
        ///  Atributo que sirve de candado para escribir en el archivo de log
        /// </summary>
        protected static object lockObj = new object();

        /// <summary>
        /// llave usada para guardar el nombre del metodo que ejecuta la operación
        /// </summary>
        private const string CALLER_METHOD_CONTEXT_KEY = "callerMethod";

        /// <summary>
        /// Llave usada para guardar el nombre de la clase a la cual pertenece el método que ejecuta la operación
        /// </summary>
        private const string CALLER_NAME_CONTEXT_KEY = "callerName";

        /// <summary>
        /// Metodo para setear el callermethod y caller name en el contexto
        /// </summary>
        /// <param name="callerMethod"></param>
        /// <param name="callerNamespace"></param>
        protected void SetCallerMembers(string callerMethod, string callerNamespace)
        {
            // SydenoPatternConverter reads these values back to render %source.
            log4net.LogicalThreadContext.Properties[CALLER_METHOD_CONTEXT_KEY] = callerMethod;
            log4net.LogicalThreadContext.Properties[CALLER_NAME_CONTEXT_KEY] = callerNamespace;
        }
    }
}
