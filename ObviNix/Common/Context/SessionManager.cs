using System.Web;

namespace ObviNix.Common.Context
{
    /// <summary>
    /// Reads and writes the web session of the current request.
    /// </summary>
    public static class SessionManager
    {
        public static bool HasSessionContext
        {
            get { return HttpContext.Current != null && HttpContext.Current.Session != null; }
        }

        public static bool KeyIsNull(string key)
        {
            return HttpContext.Current.Session[key] == null;
        }

        public static R Get<R>(string key)
        {
            return (R)HttpContext.Current.Session[key];
        }

        public static void Set(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }
    }
}
