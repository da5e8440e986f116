/*
 * Exposes one process-wide configuration provider, resolved from the dependency injection engine
 * on the first read of Instance and reused by every later caller.
 */
using ObviNix.Common.DependencyInjection;

namespace ObviNix.Core.ConfigProvider
{
    public static class ConfigProviderCoreContainer
    {
        static IConfigProviderBase instance;

        public static IConfigProviderBase Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = DIResolverEngine.Instance.Resolve<IConfigProviderBase>();
                }
                return instance;
            }
        }
    }
}
