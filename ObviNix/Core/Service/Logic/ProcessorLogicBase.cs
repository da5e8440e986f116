/*
 * Base for scheduled processing logic: derived classes implement Process, and construction points
 * the shared logger at the path stored in the SCHLOG configuration parameter.
 */
using ObviNix.Common.Log;
using ObviNix.Core.ConfigProvider;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Service.Dalc;

namespace ObviNix.Core.Service.Logic
{
    public abstract class ProcessorLogicBase<T, R> : LogicBaseShared<T, R>
        where T : class, IEntityBase
        where R : IRepository<T>, new()
    {


        static string SCHEDULER_LOG_PATH;


        protected abstract void Process();

        protected long ID_ADM_CENTRAL = GlobalProvider.ID_ADMINISTRACION_CENTRAL;

        protected long ID_USER_WSERVICES = GlobalProvider.ID_USR_ADMIN_SERVICIOS;
        protected long ID_TERMINAL_WSERVICES = GlobalProvider.ID_TERMINAL_WINDOWS_SERVICE;
        public ProcessorLogicBase()
        {
            // Runs on every construction, so each new instance reloads the parameter and
            // reconfigures the single shared logger.
            SCHEDULER_LOG_PATH = ConfigProviderCoreContainer.Instance.GetParamValueByText("SCHLOG");

            LogConfig logConfig = new LogConfig()
            {
                LogPath = SCHEDULER_LOG_PATH
            };
            LoggerContainer.Instance.SetConfiguracion(logConfig);
        }
    }
}
