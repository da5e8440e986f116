using System;
using System.IO;

namespace ObviNix.Common.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Moves a path onto the root the application runs from, keeping the rest of it.
        /// </summary>
        public static string ConvertFilePathToCurrentRoot(string filePath)
        {
            var currentRoot = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory);
            var fileRoot = Path.GetPathRoot(filePath) ?? string.Empty;
            return Path.Combine(currentRoot, filePath.Substring(fileRoot.Length));
        }
    }
}
