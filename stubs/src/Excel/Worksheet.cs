// Stand-in for an Excel worksheet over an EPPlus worksheet.
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        Range UsedRange { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly ExcelWorksheet sheet;

        internal Worksheet(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range Cells => new Range(sheet, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns);

        /// <summary>Range["A2", "C10"]: the cells between two A1 references.</summary>
        public Range Range => Cells;

        public Range UsedRange
        {
            get
            {
                var used = sheet.Dimension;
                return used == null
                    ? new Range(sheet, 1, 1, 1, 1)
                    : new Range(sheet, used.Start.Row, used.Start.Column, used.End.Row, used.End.Column);
            }
        }
    }
}
