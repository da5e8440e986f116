using ObviNix.Common.DependencyInjection;

namespace ObviNix.Common.Log
{
    /// <summary>
    /// Contenedor para el administrador de log
    /// </summary>
    public static class LoggerContainer
    {
        private static ILogger instance;
        /// <summary>
        /// Instancia unica del logger
        /// </summary>
        public static ILogger Instance
        {
            get
            {
                // The logger is resolved from the DI container on first access and reused
                // afterwards. Later changes to the registration are not seen.
                if (instance == null)
                {
                    instance = DIResolverEngine.Instance.Resolve<ILogger>();
                }
                return instance;
            }
        }
    }
}
