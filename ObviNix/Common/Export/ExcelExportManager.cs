/*
 * Exports a list of entities to a new Excel workbook through Office interop, with one column per
 * registered field, and can read a sheet back as delimited text. Callers register columns with
 * BuildField and then call Export, which writes a title row, writes one row per entity and saves
 * to the given path. The workbook and worksheet fields are set only while Export runs, so
 * SetColumnRangeNumberFormat is meant to be called from a field's before or after action during
 * that run. GetExcelString is static and opens its own Excel instance.
 */
namespace ObviNix.Common.Export
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Excel导出管理类
    /// </summary>
    public class ExcelExportManager<TItem> where TItem : class
    {
        #region <<属性>>

        /// <summary>
        /// Assigned by Export and released at its end; null before the first Export.
        /// </summary>
        private Workbook xlWorkBook;

        private Worksheet xlWorkSheet;

        /// <summary>
        /// 代表Excel列序号的字母
        /// </summary>
        private const string COL_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// 属性字典项
        /// </summary>
        private Dictionary<string, IExcelTableField> fields;

        /// <summary>
        /// 属性字典项
        /// </summary>
        public Dictionary<string, IExcelTableField> Fields
        {
            get
            {
                // Created on first access, so BuildField and Export never see a null dictionary.
                if (fields == null)
                {
                    fields = new Dictionary<string, IExcelTableField>();
                }

                return fields;
            }
        }
        #endregion

        #region <<方法>>

        /// <summary>
        /// 构建字段项
        /// </summary>
        public void BuildField(string fieldName, string columnTitle, System.Linq.Expressions.Expression<Func<TItem, object>> dataProp, Action<ExcelExportSetColumnValueActionData> beforeSetValueAction = null, Action<ExcelExportSetColumnValueActionData> afterSetValueAction = null)
        {
            ExcelTableField<TItem, object> item = new ExcelTableField<TItem, object>(columnTitle, dataProp, beforeSetValueAction, afterSetValueAction);
            // fieldName is only the dictionary key and the sheet shows columnTitle; Dictionary.Add
            // throws on a duplicate fieldName.
            this.Fields.Add(fieldName, item);
        }

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        /// <param name="fileFullPath">文件导出到的路径</param>
        /// <param name="entityList">数据列表</param>
        public void Export(string fileFullPath, List<TItem> entityList)
        {
            // Missing.Value fills the optional COM parameters of Workbooks.Add and Close.
            object misValue = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            xlApp.DisplayAlerts = false; // 不弹出确认保存的要求

            this.xlWorkBook = xlApp.Workbooks.Add(misValue);
            // Interop collections are 1-based, so Item[1] is the first worksheet of the new
            // workbook.
            this.xlWorkSheet = this.xlWorkBook.Worksheets.Item[1];

            #region 添加字段列标题
            int rowIndex = 1, colIndex = 1;
            // The title row and the data rows both walk Fields.Values, so each title lines up with
            // its values.
            foreach (IExcelTableField field in this.Fields.Values)
            {
                this.xlWorkSheet.Cells[rowIndex, colIndex] = field.ColumnTitle;
                colIndex += 1;
            }
            #endregion

            rowIndex += 1; //添加标题后  进入数据行
            // An empty entityList still produces a file holding only the title row.
            foreach (TItem entity in entityList)
            {
                colIndex = 1;
                /*对应属性列*/
                foreach (IExcelTableField field in this.Fields.Values)
                {
                    // A fresh position object per cell tells the callbacks which cell is being
                    // written, e.g. the second field of the first entity is row 2, column 2.
                    ExcelExportSetColumnValueActionData actionData = new ExcelExportSetColumnValueActionData()
                    {
                        Position = new ExcelPosition()
                        {
                            RowIndex = rowIndex,
                            ColIndex = colIndex
                        }
                    };

                    if (field.BeforeSetValueAction != null)
                    {
                        // Runs before the value is written, while xlWorkSheet is set, so it can
                        // call SetColumnRangeNumberFormat for this cell.
                        field.BeforeSetValueAction(actionData);
                    }

                    this.xlWorkSheet.Cells[rowIndex, colIndex] = field.GetObjectValue(entity);

                    if (field.AfterSetValueAction != null)
                    {
                        field.AfterSetValueAction(actionData);
                    }

                    colIndex += 1;
                }
                rowIndex += 1;
            }

            // Saves under fileFullPath, and Type.Missing leaves every other SaveAs option at
            // Excel's default.
            xlWorkBook.SaveAs(fileFullPath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
            xlWorkBook.Close(true, misValue, misValue);
            xlApp.Quit();

            // Releases the worksheet, then the workbook, then the application COM reference.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.xlWorkSheet);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.xlWorkBook);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
        }

        /// <summary>
        /// 设置单元格范围的区域格式
        /// </summary>
        /// <param name="positionFrom">区域的左上角单元格</param>
        /// <param name="positionTo">区域的右下角单元格</param>
        /// <param name="format">单元格格式规范：例如日期格式即为：yyyy-MM-dd</param>
        public void SetColumnRangeNumberFormat(ExcelPosition positionFrom, ExcelPosition positionTo, string format)
        {
            // Turns 1-based indexes into an A1 range, e.g. from (row 2, col 3) to (row 10, col 3)
            // gives C2:C10.
            string cellColLetterFrom = this.GetLettersIndexColumn(positionFrom.ColIndex);
            string cellColLetterTo = this.GetLettersIndexColumn(positionTo.ColIndex);

            this.xlWorkSheet.Range[cellColLetterFrom + positionFrom.RowIndex,
                cellColLetterTo + positionTo.RowIndex].NumberFormat = format;
        }

        /// <summary>
        /// 获取列字母顺序
        /// </summary>
        /// <param name="colIndex">列下标</param>
        public string GetLettersIndexColumn(int colIndex)
        {
            string letter = string.Empty;

            // Columns 1 to 26 map to a single letter, e.g. 3 gives C.
            if (colIndex <= COL_LETTERS.Length)  //小于等于26列时只需26个字母
            {
                letter = COL_LETTERS[colIndex - 1].ToString();
            }
            else // 大于26列时需要用两个字母表示列名，如27列时为AA，第30列时为AD
            {
                // Splits the zero-based index into a first and a second letter, e.g. 30 gives div
                // 29/26 = 1 and mod 29%26+1 = 4, hence A and D. The two-letter form reaches column
                // 702, which gives ZZ.
                int div = Convert.ToInt32((colIndex - 1) / COL_LETTERS.Length);
                int mod = (colIndex - 1) % COL_LETTERS.Length + 1;

                string div_str = COL_LETTERS[div - 1].ToString();
                string mod_str = COL_LETTERS[mod - 1].ToString();

                letter = div_str + mod_str;
            }

            return letter;
        }

        /// <summary>
        /// 导出Excel string格式
        /// </summary>
        /// <param name="Path">路径</param>
        /// <param name="SheetNumber">Sheet编号</param>
        /// <param name="columnSeparator">ColumnSeparator</param>
        public static string GetExcelString(string Path, int SheetNumber = 1, char columnSeparator = '|')
        {
            // Row and column numbers below are relative to the sheet's used range, not to cell A1.
            var excel = new Microsoft.Office.Interop.Excel.Application();
            var wb = excel.Workbooks.Open(Path);
            var ws = (Microsoft.Office.Interop.Excel._Worksheet)wb.Sheets[SheetNumber];
            var xlRange = ws.UsedRange;
            var sb = new System.Text.StringBuilder();

            for (int i = 1; i <= xlRange.Rows.Count; i++)
            {
                // A line break goes before every row except the first, so the text has no trailing
                // newline.
                if (i > 1) { sb.AppendLine(); }

                for (int j = 1; j <= xlRange.Columns.Count; j++)
                {
                    dynamic cell = xlRange.Cells[i, j];
                    // Value2 returns the raw cell value, so dates arrive as serial numbers.
                    dynamic cellValue = cell != null ? ((dynamic)xlRange.Cells[i, j]).Value2 : null;
                    // Empty cells are skipped without a separator, so later values shift left, and
                    // each written value is followed by the separator, e.g. cells "a", empty, 5
                    // give "a|5|".
                    if (cell != null && cellValue != null)
                    {
                        sb.Append(cellValue.ToString());
                        sb.Append(columnSeparator);
                    }
                }
            }

            // Closes the workbook unsaved and quits, so the Excel process exits.
            wb.Close(false);
            excel.Quit();

            return sb.ToString();
        }
        #endregion //end <<方法>>
    }
}
