using ObviNix.Common.DependencyInjection;

namespace ObviNix.Common.Context
{
    /// <summary>
    /// Container for the application context
    /// </summary>
    public static class ApplicationContextContainerGeneric
    {
        private static IApplicationContextGeneric instance;

        /// <summary>
        /// Resolved from the DI container on first access and reused afterwards.
        /// </summary>
        public static IApplicationContextGeneric Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = DIResolverEngine.Instance.Resolve<IApplicationContextGeneric>();
                }
                return instance;
            }
        }
    }
}
