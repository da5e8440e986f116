/*
 * Casts untyped print data to TData, lets subclasses prepare it, then hands it to their
 * ExecutePrint. By default, null data is rejected with a GenericException during preparation.
 */
namespace ObviNix.Printing.Printers.Base
{
    using ObviNix.Exceptions;

    public abstract class PrintingBase<TData> : IPrinting
        where TData : class
    {
        public bool IsRePrint { get; set; }

        public void Print(string printerName, object data)
        {
            // A wrong type yields null here, which the default preparation rejects.
            var typedData = data as TData;

            typedData = PreparePrintingData(typedData);

            ExecutePrint(printerName, typedData);
        }

        protected virtual TData PreparePrintingData(TData data)
        {
            if (data == null)
            {
                throw new GenericException("PRINT_ERROR", "No hay datos para imprimir");
            }

            return data;
        }
        protected abstract void ExecutePrint(string printerName, TData data);
    }
}
