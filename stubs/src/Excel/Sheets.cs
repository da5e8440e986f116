// Stand-in for Excel's Sheets collection: the worksheets of an EPPlus package, numbered from 1.
using System;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly ExcelPackage package;

        internal Sheets(ExcelPackage package)
        {
            this.package = package;
        }

        public Sheets Item => this;

        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public Worksheet this[object Index] => new Worksheet(package.Workbook.Worksheets[Convert.ToInt32(Index)]);
    }
}
