namespace ObviNix.Core.Common
{
    /// <summary>
    /// Guarda la instancia concreta de IORMManager contra la que va a trabajar el sistema
    /// </summary>
    public static class ORMManagerContainer
    {
        /// <summary>
        /// Cached for the process lifetime once resolved; the check-then-set is unsynchronized, so
        /// two threads racing the first access may each resolve an instance and the last write
        /// wins.
        /// </summary>
        private static IORMManager instance;
        /// <summary>
        /// Instancia que obtiene el IORMManager concreto que debe utilizar el sistema.
        /// </summary>
        public static IORMManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // Requires the DI engine to have an IORMManager registered before first use.
                    instance = ObviNix.Common.DependencyInjection.DIResolverEngine.Instance.Resolve<IORMManager>();
                }
                return instance;
            }
        }
    }
}
