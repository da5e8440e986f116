/*
 * Decides whether a named printer can take a job right now. In pool-only mode it only asks whether
 * the name is an installed printer. Otherwise it reads the printer's WMI record to reject offline
 * printers and to learn whether it is local or on a server, then finds its print queue there and
 * requires that queue to report no status flags. Each branch is logged at debug level, and any
 * exception makes the answer false.
 */
using ObviNix.Common.Log;
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Printing;

namespace ObviNix.Printing
{
    public class PrintingHelper
    {
        private const int PRINTER_LEVEL = 1;
        private const int PRINTER_POINT_HANDLER = 0;

        private const string DOC_DATA_TYPE = "RAW";
        private const string DOC_NAME = "TicketTordelia";

        private const string WMI_LOCAL_KEY = "Local";
        private const string WMI_NAME_KEY = "Name";
        private const string WMI_SERVER_NAME_KEY = "ServerName";
        private const string WMI_SHARE_KEY = "Shared";
        private const string WMI_SHARE_NAME_KEY = "ShareName";

        private const string WMI_WORK_OFFLINE = "WorkOffline";
        private const string WMI_PRINTER_QUERY = "Select * from Win32_Printer";


        /// <summary>
        /// printerName must match the WMI Name ignoring case, but must equal the queue's FullName
        /// exactly.
        /// </summary>
        public static bool IsPrinterReady(string printerName, bool checkOnlyPrinterPool)
        {
            bool result = false;

            try
            {
                if (checkOnlyPrinterPool)
                {
                    LoggerContainer.Instance.AddLog("Printing antes PrinterSettings", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                    // IsValid is true when the name set on PrinterSettings matches an installed
                    // printer.
                    PrinterSettings objPrinter = new PrinterSettings();
                    objPrinter.PrinterName = printerName;
                    result = objPrinter.IsValid;
                    LoggerContainer.Instance.AddLog("Printing dps PrinterSettings.IsValid", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                    return result;
                }

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMI_PRINTER_QUERY))
                {
                    using (ManagementObjectCollection collection = searcher.Get())
                    {
                        string serverName = string.Empty;

                        bool isLocal = false;
                        string shareName = string.Empty;
                        bool isShared = false, isWorkOffline = false;

                        // When several records match, the last one's values are kept; when none
                        // matches, isLocal stays false and serverName stays empty, so the network
                        // branch below runs with an empty server name.
                        foreach (ManagementBaseObject mo in collection)
                        {

                            // A record with no Name value throws here, and the catch below turns
                            // that into false.
                            if (mo[WMI_NAME_KEY].ToString().ToLower() == printerName.ToLower())
                            {
                                serverName = (mo[WMI_SERVER_NAME_KEY] ?? string.Empty).ToString();
                                // A missing WMI value defaults to false or empty, and each value
                                // is converted through its string form.
                                isLocal = Convert.ToBoolean((mo[WMI_LOCAL_KEY] ?? false).ToString());
                                isShared = Convert.ToBoolean((mo[WMI_SHARE_KEY] ?? false).ToString());
                                shareName = (mo[WMI_SHARE_NAME_KEY] ?? string.Empty).ToString();
                                isWorkOffline = Convert.ToBoolean((mo[WMI_WORK_OFFLINE] ?? false).ToString());
                                // An offline printer is rejected at once, without looking at its
                                // queue.
                                if (isWorkOffline)
                                {
                                    LoggerContainer.Instance.AddLog("Esta trabajando offline? : " + isWorkOffline.ToString(), LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                                    return false;
                                }
                            }
                        }

                        PrintQueueCollection queues = null;
                        if (!isLocal)
                        {
                            LoggerContainer.Instance.AddLog("Printing: Impresora de red", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                            PrintServer server = new PrintServer(serverName);
                            queues = server.GetPrintQueues();
                        }
                        else
                        {
                            LoggerContainer.Instance.AddLog("Printing: Impresora local", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                            LocalPrintServer localServer = new LocalPrintServer();
                            queues = localServer.GetPrintQueues();
                        }


                        // FullName is compared case-sensitively, and a missing queue leaves the
                        // result false.
                        PrintQueue queue = queues.Where(q => q.FullName == printerName).FirstOrDefault();
                        if (queue != null)
                        {
                            // Refresh reloads the queue's properties so the status read next is
                            // current.
                            queue.Refresh();

                            // PrintQueueStatus is a set of flags; None means no condition such as
                            // paused, error or paper out is reported, and any flag that is set
                            // makes the result false.
                            result = (queue.QueueStatus == PrintQueueStatus.None);
                            LoggerContainer.Instance.AddLog($"Printing: 1)Queue lista?: {result}. Estado queue: {queue.QueueStatus.ToString()}. QueueOffline?: {queue.IsOffline}. QueueIsNotAvailable: {queue.IsNotAvailable}", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                            result = (queue.QueueStatus == PrintQueueStatus.None);
                        }
                        else
                        {
                            LoggerContainer.Instance.AddLog("Printing: No se encontro el Queue de impresion", LogType.Printing, null, null, null, null, null, "", "", 0, LogLevel.Debug);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including WMI or print server errors, is logged and reported as not
                // ready.
                result = false;
                LoggerContainer.Instance.AddErrorLog(ex);
            }

            return result;
        }
    }
}
