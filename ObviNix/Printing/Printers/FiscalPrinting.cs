/*
 * Prints plain text as a non-fiscal document on a serial fiscal printer that is driven through a
 * COM object. Subclasses return the whole text from GetRawTextPrintingData. GeneratePrintingArea
 * uses the table built in the constructor to strip accents and a few symbols, then splits the
 * result into lines. ExecutePrint sends those lines one by one inside an open non-fiscal document.
 */
using ObviNix.Printing.Printers.Base;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObviNix.Printing.Printers
{

    public abstract class FiscalPrinting<TData> : PrintingBase<TData> where TData : class
    {
        /// <summary>
        /// Maps each accented or special character to a plain replacement; no replacement value is
        /// itself a key, so the order in which keys are applied does not change the result.
        /// </summary>
        private Dictionary<string, string> ValuesToReplace { get; set; } = new Dictionary<string, string>();
        protected abstract string GetRawTextPrintingData(TData data);

        public FiscalPrinting()
        {
            ValuesToReplace.Add("á", "a");
            ValuesToReplace.Add("à", "a");
            ValuesToReplace.Add("ä", "a");

            ValuesToReplace.Add("é", "e");
            ValuesToReplace.Add("è", "e");
            ValuesToReplace.Add("ë", "e");

            ValuesToReplace.Add("í", "i");
            ValuesToReplace.Add("ì", "i");
            ValuesToReplace.Add("ï", "i");

            ValuesToReplace.Add("ó", "o");
            ValuesToReplace.Add("ò", "o");
            ValuesToReplace.Add("ö", "o");

            ValuesToReplace.Add("ú", "u");
            ValuesToReplace.Add("ù", "u");
            ValuesToReplace.Add("ü", "u");


            ValuesToReplace.Add("Á", "A");
            ValuesToReplace.Add("À", "A");
            ValuesToReplace.Add("Ä", "A");

            ValuesToReplace.Add("É", "E");
            ValuesToReplace.Add("È", "E");
            ValuesToReplace.Add("Ë", "E");

            ValuesToReplace.Add("Í", "I");
            ValuesToReplace.Add("Ì", "I");
            ValuesToReplace.Add("Ï", "I");

            ValuesToReplace.Add("Ó", "O");
            ValuesToReplace.Add("Ò", "O");
            ValuesToReplace.Add("Ö", "O");

            ValuesToReplace.Add("Ú", "U");
            ValuesToReplace.Add("Ù", "U");
            ValuesToReplace.Add("Ü", "U");

            ValuesToReplace.Add("ñ", "n");
            ValuesToReplace.Add("Ñ", "N");

            ValuesToReplace.Add("ç", "c");
            ValuesToReplace.Add("Ç", "C");


            // Ordinal symbols become a space, which keeps the text length unchanged.
            ValuesToReplace.Add("°", " ");
            ValuesToReplace.Add("ª", " ");

            // Removing carriage returns turns CRLF breaks into plain \n, so no line keeps a stray
            // \r after the split below.
            ValuesToReplace.Add("\r", "");

        }

        protected virtual List<string> GeneratePrintingArea(TData data)
        {
            string text = GetRawTextPrintingData(data);
            // Each key is replaced across the whole text in turn, e.g. "Año 1°\r\nTotal" becomes
            // "Ano 1 \nTotal", which then splits into "Ano 1 " and "Total".
            foreach (var key in ValuesToReplace.Keys)
            {
                var nValue = ValuesToReplace[key];
                text = text.Replace(key, nValue);
            }

            List<string> splits = new List<string>();

            if (text.Contains("\n"))
            {
                // StringSplitOptions.None keeps empty entries, so a blank line or a trailing \n
                // produces an empty line that is still sent.
                splits = text.Split(new string[] { "\n" },
                    System.StringSplitOptions.None).ToList();
            }
            else
            {
                splits.Add(text);
            }

            return splits;
        }

        protected override void ExecutePrint(string printerName, TData data)
        {
            // The printer object is created from its registered CLSID and cast to the interop
            // type.
            var fiscalPrinter = (EPSON_Impresora_Fiscal.PrinterFiscal)System.Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(new System.Guid("9B8BEAE9-1DD8-47C0-99F6-E584889C5A89"))
                );

            List<string> documentLines = GeneratePrintingArea(data);

            // The port name is reduced to its number, e.g. "COM3" gives 3; a name that leaves no
            // number makes Convert.ToInt16 throw FormatException before anything is sent.
            printerName = printerName.Replace("COM", "");
            fiscalPrinter.PortNumber = System.Convert.ToInt16(printerName);
            fiscalPrinter.BaudRate = "9600";
            // Lines can only be sent between OpenNoFiscal and CloseNoFiscal. The document is closed
            // even when a line fails partway through.
            fiscalPrinter.OpenNoFiscal();
            try
            {
                for (int i = 0; i < documentLines.Count; i++)
                {
                    // The line is copied to a local because SendNoFiscalText takes it by
                    // reference.
                    string temporalLine = documentLines[i];
                    fiscalPrinter.SendNoFiscalText(ref temporalLine);
                }
            }
            finally
            {
                fiscalPrinter.CloseNoFiscal();
            }
        }
    }

}
