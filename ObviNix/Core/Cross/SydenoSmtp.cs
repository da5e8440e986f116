/*
 * Loads the SMTP settings from appSettings into static fields once, during type initialization, so
 * later changes to the config are not picked up.
 */
using System;
using System.Configuration;

namespace ObviNix.Core.Cross
{
    public static class SydenoSmtp
    {
        /// <summary>
        /// A missing key gives default(T), e.g. Port 0; a value ChangeType cannot convert, such as
        /// "yes" for bool, throws inside the type initializer.
        /// </summary>
        static T Value<T>(string keyName)
        {
            object setting = ConfigurationManager.AppSettings[keyName];
            if (setting != null)
                return (T)Convert.ChangeType(setting, typeof(T));
            else
                return default(T);
        }

        public static int Port = Value<int>(KeyNames.Smtp.Port);
        public static string Host = Value<string>(KeyNames.Smtp.Host);
        public static string From = Value<string>(KeyNames.Smtp.From);
        public static bool EnableSsl = Value<bool>(KeyNames.Smtp.EnableSsl);
        public static string UserName = Value<string>(KeyNames.Smtp.Username);
        public static string Password = Value<string>(KeyNames.Smtp.Password);
    }
}
