namespace ObviNix.Core.Common
{
    /// <summary>
    /// Guarda la instancia concreta de IORMAccesor contra la que va a trabajar el sistema
    /// </summary>
    public static class ORMAccesorContainer
    {
        /// <summary>
        /// Cached for the process lifetime once resolved; the check-then-set is unsynchronized, so
        /// concurrent first accesses may each resolve an instance.
        /// </summary>
        private static IORMAccesor instance;
        /// <summary>
        /// Instancia que obtiene el IORMAccesor concreto que debe utilizar el sistema.
        /// </summary>
        public static IORMAccesor Instance
        {
            get
            {
                if (instance == null)
                {
                    // Requires the DI engine to have an IORMAccesor registered before first use.
                    instance = ObviNix.Common.DependencyInjection.DIResolverEngine.Instance.Resolve<IORMAccesor>();
                }
                return instance;
            }
        }
    }
}
