/*
 * Resolves the IResourceManager through DIResolverEngine on first access and caches it in a static
 * field for later calls.
 */
using ObviNix.Common.DependencyInjection;

namespace ObviNix.Common.Resources
{
    /// <summary>
    /// Container for ResourceManager
    /// </summary>
    public static class CustomResourceManagerContainer
    {
        private static IResourceManager instance;
        /// <summary>
        /// Instancia unica de ResourceManager
        /// </summary>
        public static IResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // If the resolver returns null, the next access tries again.
                    instance = DIResolverEngine.Instance.Resolve<IResourceManager>();
                }
                return instance;
            }
        }
    }
}
