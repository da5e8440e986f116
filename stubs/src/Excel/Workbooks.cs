// Stand-in for Excel's Workbooks collection: new workbooks and .xlsx files opened through EPPlus.
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public Workbook Add(object Template = null)
        {
            var package = new ExcelPackage();
            package.Workbook.Worksheets.Add("Sheet1");
            return Keep(new Workbook(package, null));
        }

        /// <summary>
        /// Ignores the options, such as a password or read-only mode, that Excel honours, and opens
        /// only .xlsx files.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            if (!File.Exists(Filename))
                throw new FileNotFoundException("No se encuentra el libro", Filename);
            return Keep(new Workbook(new ExcelPackage(new FileInfo(Filename)), Filename));
        }

        public void Close()
        {
            foreach (var book in books)
                book.Close(false);
            books.Clear();
        }

        private Workbook Keep(Workbook book)
        {
            books.Add(book);
            return book;
        }
    }
}
