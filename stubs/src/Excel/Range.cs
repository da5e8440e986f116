// Stand-in for an Excel range: a block of cells of an EPPlus worksheet.
using System;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly ExcelWorksheet sheet;
        private readonly int fromRow, fromCol, toRow, toCol;

        internal Range(ExcelWorksheet sheet, int fromRow, int fromCol, int toRow, int toCol)
        {
            this.sheet = sheet;
            this.fromRow = fromRow;
            this.fromCol = fromCol;
            this.toRow = toRow;
            this.toCol = toCol;
        }

        private ExcelRange Block => sheet.Cells[fromRow, fromCol, toRow, toCol];

        public Range Cells => this;

        /// <summary>One cell per row, so Rows.Count is the number of rows.</summary>
        public Range Rows => new Range(sheet, fromRow, fromCol, toRow, fromCol);

        /// <summary>One cell per column, so Columns.Count is the number of columns.</summary>
        public Range Columns => new Range(sheet, fromRow, fromCol, fromRow, toCol);

        public int Count => (toRow - fromRow + 1) * (toCol - fromCol + 1);

        public object Value2
        {
            get { return sheet.Cells[fromRow, fromCol].Value; }
            set { Block.Value = value; }
        }

        public object NumberFormat
        {
            get { return Block.Style.Numberformat.Format; }
            set { Block.Style.Numberformat.Format = (string)value; }
        }

        /// <summary>
        /// [row, column] is one cell counted from the top left of this range (from 1); ["A2", "C10"] is the
        /// block between two A1 references. Setting it writes the value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return At(RowIndex, ColumnIndex); }
            set { At(RowIndex, ColumnIndex).Value2 = value; }
        }

        private Range At(object rowIndex, object columnIndex)
        {
            if (rowIndex is string from)
            {
                var address = new ExcelAddress(from + ":" + (columnIndex as string ?? from));
                return new Range(sheet, address.Start.Row, address.Start.Column, address.End.Row, address.End.Column);
            }
            var row = fromRow + Convert.ToInt32(rowIndex) - 1;
            var col = fromCol + Convert.ToInt32(columnIndex) - 1;
            return new Range(sheet, row, col, row, col);
        }
    }
}
