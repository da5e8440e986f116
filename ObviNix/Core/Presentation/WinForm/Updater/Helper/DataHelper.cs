using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace ObviNix.Core.Presentation.WinForm.Updater.Helper
{
    /// <summary>Datos de la terminal y de la aplicacion a actualizar, leidos del appSettings</summary>
    public static class DataHelper
    {
        public static long GetEnvironmentID()
        {
            return long.Parse(ConfigurationManager.AppSettings["EnvironmentID"]);
        }

        public static long GetTerminalID()
        {
            return long.Parse(ConfigurationManager.AppSettings["TerminalID"]);
        }

        public static long GetAppID()
        {
            return long.Parse(ConfigurationManager.AppSettings["AppID"]);
        }

        public static string GetAppName()
        {
            return ConfigurationManager.AppSettings["AppName"];
        }

        /// <summary>Ruta completa del ejecutable de la aplicacion; una ruta relativa parte de la carpeta del actualizador</summary>
        public static string GetExeFileName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ExeFileName"]);
        }

        /// <summary>Version del ejecutable instalado, o 0.0.0.0 si todavia no esta instalado</summary>
        public static string GetInstalledVersion()
        {
            var exeFileName = GetExeFileName();
            return File.Exists(exeFileName) ? AssemblyName.GetAssemblyName(exeFileName).Version.ToString() : "0.0.0.0";
        }

        /// <summary>True cuando corre el actualizador original (UpdaterFileName) y no su copia</summary>
        public static bool GetIsRunningOriginalUpdater()
        {
            var entry = Assembly.GetEntryAssembly();
            return entry != null && string.Equals(Path.GetFileName(entry.Location), ConfigurationManager.AppSettings["UpdaterFileName"], StringComparison.OrdinalIgnoreCase);
        }
    }
}
