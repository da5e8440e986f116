using ObviNix.Common.DependencyInjection;

namespace ObviNix.Common.Log
{
    /// <summary>
    /// Configuración personalizada de log
    /// </summary>
    public class LogConfig : ILogConfig
    {
        /// <summary>
        /// Ruta del log
        /// ej: C:\LOGS\sydenoLog.log
        /// </summary>
        public string LogPath { get; set; }
    }
}
