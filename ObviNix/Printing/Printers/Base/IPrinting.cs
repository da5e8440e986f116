/*
 * Contract for sending any object to a named printer, flagging reprints.
 */
namespace ObviNix.Printing.Printers.Base
{
    public interface IPrinting
    {
        bool IsRePrint { get; set; }
        void Print(string printerName, object data);
    }
}
