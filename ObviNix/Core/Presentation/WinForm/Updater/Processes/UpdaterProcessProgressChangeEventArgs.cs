/*
 * Progress snapshot for each downloaded chunk and each install try; UpdatingPercentage is
 * UpdatedCount times 100 over TotalToUpdateCount, rounded down.
 */
using System;
using ObviNix.Core.Presentation.WinForm.Updater.Context;

namespace ObviNix.Core.Presentation.WinForm.Updater.Processes
{
    public class UpdaterProcessProgressChangeEventArgs : EventArgs
    {
        public UpdaterProcessActionEnum ProcessAction { get; set; }

        public VersionItem CurrentVersion { get; set; }

        /// <summary>Versiones ya instaladas</summary>
        public int UpdatedCount { get; set; }

        public int TotalToUpdateCount { get; set; }

        public int UpdatingPercentage { get; set; }
    }
}
