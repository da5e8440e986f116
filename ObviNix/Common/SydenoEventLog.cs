/*
 * Writes entries to a Windows event log on the local machine under a given source. An existing log
 * is looked up by name or display name. If none matches, eventLog stays null and both WriteEntry
 * methods do nothing.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace ObviNix.Common
{
    public class SydenoEventLog
    {
        private EventLog eventLog;
        private string _source = string.Empty;
        private string _logName = string.Empty;

        public SydenoEventLog(string logName, string source)
        {
            if (!EventLog.Exists(logName))
            {
                eventLog = new EventLog(logName, Environment.MachineName, source);
            }
            else
            {
                var logs = EventLog.GetEventLogs(Environment.MachineName);

                // Both comparisons are exact and case-sensitive.
                eventLog = logs.FirstOrDefault(e => e.Log.Equals(logName) || e.LogDisplayName.Equals(logName));
            }
            if (eventLog != null)
            {
                eventLog.Source = source;
            }
        }

        public void WriteEntry(string entry)
        {
            eventLog?.WriteEntry(entry);
        }

        public void WriteEntry(string entry, EventLogEntryType type)
        {
            eventLog?.WriteEntry(entry, type);
        }
    }
}
