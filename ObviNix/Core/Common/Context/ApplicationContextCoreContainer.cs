/*
 * Exposes the shared generic application context as IApplicationContextCore; the as-cast gives
 * null when that context does not implement it.
 */
using ObviNix.Common.Context;

namespace ObviNix.Core.Common.Context
{
    public static class ApplicationContextCoreContainer
    {
        /// <summary>
        /// Contexto de aplicación actual como IApplicationContextCore.
        /// </summary>
        public static IApplicationContextCore Instance
        {
            get
            {
                return ApplicationContextContainerGeneric.Instance as IApplicationContextCore;
            }
        }
    }
}
