// Stand-in for the EPSON fiscal printer COM interop type (EPSON_Impresora_Fiscal.PrinterFiscal): the members
// FiscalPrinting calls. Each non-fiscal document is appended to the text file COM<PortNumber>.txt.
using System.Collections.Generic;
using System.IO;

namespace EPSON_Impresora_Fiscal
{
    public class PrinterFiscal
    {
        private List<string> document;

        public short PortNumber { get; set; }

        public string BaudRate { get; set; }

        public bool OpenNoFiscal()
        {
            document = new List<string>();
            return true;
        }

        public bool SendNoFiscalText(ref string text)
        {
            if (document == null)
            {
                return false;
            }
            document.Add(text);
            return true;
        }

        public bool CloseNoFiscal()
        {
            if (document == null)
            {
                return false;
            }
            File.AppendAllLines("COM" + PortNumber + ".txt", document);
            document = null;
            return true;
        }
    }
}
