/*
 * Reads appSettings entries: Get returns the raw string, while Get<T> converts it with
 * Convert.ChangeType, yields default(T) for a missing key and throws if the conversion fails.
 */
using System;
using System.Configuration;

namespace ObviNix.Core.Cross
{
    public static class ConfigReader
    {
        public static string Get(string pKey)
        {
            return ConfigurationManager.AppSettings.Get(pKey);
        }

        public static T Get<T>(string pKey)
        {
            object setting = ConfigurationManager.AppSettings.Get(pKey);
            if (setting != null)
                return (T)Convert.ChangeType(setting, typeof(T));
            else
                return default(T);
        }
    }
}
