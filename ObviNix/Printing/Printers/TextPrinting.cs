namespace ObviNix.Printing.Printers
{
    using Base;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Base for printers that send plain text to the spooler as RAW data, with no page layout.
    /// </summary>
    public abstract class TextPrinting<TData> : PrintingBase<TData>
        where TData : class
    {
        /// <summary>
        /// Most characters allowed in one spooler job. A single line longer than this still goes
        /// out whole in its own job.
        /// </summary>
        private const int TOTAL_CHAR_LIMIT = 1000;

        protected override void ExecutePrint(string printerName, TData data)
        {
            var textList = this.GeneratePrintingArea(data);

            var newList = new List<string>();
            foreach (var text in textList)
            {
                // Lines are split only at CRLF, so a lone "\n" stays inside its line.
                var splitted = text.Replace(@"\n", "\n").Replace(@"\r", "\r").Split(new string[] { "\r\n" }, StringSplitOptions.None);

                newList.AddRange(splitted);
            }

            List<StringBuilder> items = new List<StringBuilder>();

            for (int i = 0; i < newList.Count; i++)
            {
                var text = newList[i];

                var isFirst = i == 0;
                var isLast = i >= newList.Count - 1;

                if (items.Count == 0)
                {
                    items.Add(new StringBuilder());
                }

                var currentSb = items.Last();

                var parsedText = text;

                if (isFirst)
                {
                    // The first line of the whole ticket starts with a carriage return.
                    parsedText = $@"{(char)13}{parsedText}";
                }

                if (!isLast)
                {
                    // Appends the literal text backslash-r backslash-n, which the Replace just
                    // below turns into a real CRLF; the last line gets no terminator.
                    parsedText = $@"{parsedText}\r\n";
                }

                parsedText = parsedText.Replace(@"\n", "\n").Replace(@"\r", "\r");

                // Starts a new job when this line would go past the limit, so a line is never
                // split across two jobs; an empty job takes the line whatever its length.
                if (currentSb.Length > 0 && currentSb.Length + parsedText.Length > TOTAL_CHAR_LIMIT)
                {
                    items.Add(new StringBuilder());

                    currentSb = items.Last();
                }

                currentSb.Append(parsedText);
            }

            for (int j = 0; j < items.Count; j++)
            {
                var builder = items[j];

                // Counts characters, which equals the byte count only while every character
                // converts to one ANSI byte.
                var bytes = builder.Length;

                IntPtr pBytes = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAnsi(builder.ToString());

                try
                {
                    // A job that fails throws, and the jobs after it are not sent.
                    SendBytesToPrinter(printerName, pBytes, bytes);
                }
                finally
                {
                    // Free the unmanaged memory that you allocated earlier.
                    Marshal.FreeCoTaskMem(pBytes);
                }
            }
        }

        /// <summary>
        /// This function will send a string to the specified SPOOLER printer.
        /// </summary>
        /// <param name="szPrinterName">Name of the printer.</param>
        /// <param name="pBytes">Bites to print.</param>
        /// <param name="dwCount">Bites count.</param>
        /// <returns></returns>
        private bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {
            Int32 dwError = 0, dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            NativePrinterMethods.DOCINFOA di = new NativePrinterMethods.DOCINFOA();
            bool bSuccess = false; // Assume failure unless you specifically succeed.

            // RAW data skips the printer driver's rendering, so control characters reach the
            // device as they are.
            di.pDocName = "TicketPrint";
            di.pDataType = "RAW";

            // Open the printer.
            if (NativePrinterMethods.OpenTextPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Start a document.
                if (NativePrinterMethods.StartDocTextPrinter(hPrinter, 1, di))
                {
                    // Start a page.
                    if (NativePrinterMethods.StartPagePrinter(hPrinter))
                    {
                        // Write your bytes.
                        bSuccess = NativePrinterMethods.WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        // The page, the document and the handle are closed on every path where
                        // they were opened, even when the write fails.
                        NativePrinterMethods.EndPagePrinter(hPrinter);
                    }
                    NativePrinterMethods.EndDocPrinter(hPrinter);
                }
                NativePrinterMethods.ClosePrinter(hPrinter);
            }
            // If you did not succeed, GetLastError may give more information
            // about why not.
            if (bSuccess == false)
            {
                dwError = Marshal.GetLastWin32Error();
                throw new Win32Exception(dwError);
            }
            return bSuccess;
        }

        protected abstract List<string> GeneratePrintingArea(TData data);
    }
}
