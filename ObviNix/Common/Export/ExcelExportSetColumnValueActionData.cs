/*
 * Pairs a row index and a column index into a cell position, and wraps one such position in a data
 * class.
 */
namespace ObviNix.Common.Export
{
    public class ExcelExportSetColumnValueActionData
    {
        public ExcelPosition Position { get; set; }
    }

    public class ExcelPosition
    {
        public int RowIndex { get; set; }
        public int ColIndex { get; set; }

        public ExcelPosition()
        {
            
        }
        public ExcelPosition(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }
}
