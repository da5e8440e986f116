using log4net;

namespace ObviNix.Common.Resources
{
    /// <summary>
    /// Manejador de mensajes de la libreria
    /// </summary>
    public abstract class CustomResourceManager : IResourceManager
    {
        /// <summary>
        /// Implementations return the message for the key. This base class adds no lookup or
        /// fallback of its own.
        /// </summary>
        public abstract string GetString(string key);
    }
}
