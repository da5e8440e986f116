/*
 * Tracks one version's update state: the service's version record, download byte counts and
 * percentage, the temporary file path, an error count, and downloaded and installed flags.
 */
using System;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;

namespace ObviNix.Core.Presentation.WinForm.Updater.Context
{
    public class VersionItem
    {
        public AppVersionVM VersionInfo { get; set; }

        public long BytesReceived { get; set; }

        public long TotalBytesToReceive { get; set; }

        public int DownloadedPercentage { get; set; }

        public Boolean IsDownloaded { get; set; }
        public Boolean IsInstalled { get; set; }
        /// <summary>
        /// Computed rather than stored, so it becomes true only after both IsDownloaded and
        /// IsInstalled are set.
        /// </summary>
        public Boolean IsUpdateFinished { get { return IsDownloaded && IsInstalled; } }

        public String TempFilePath { get; set; }

        /// <summary>
        /// 更新出錯的次數。
        /// </summary>
        public int UpdateErrorCount { get; set; }
    }
}
