using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using DataTable = System.Data.DataTable;

namespace ObviNix.Common.Export
{
    public static partial class ExcelManager
    {
        #region Entity

        private const string fileExtension = FileExtension.XLSX;
        private const string IEntityInterface = "IEntityBase";
        public const string ContentTypeForExcel = @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

        #endregion

        private const string separator = "  |  ";

        #region Metodos publicos

        private const string ENCODING_KEY = "iso-8859-1";

        private const string DATE_FORMAT = "yyyyMMddHHmmssffff";

        private const string NAME_FORMAT = @"_Excel";

        public static string DefaultFileName
        {
            // The timestamp prefix runs to ten-thousandths of a second, so names generated in
            // separate calls rarely collide; e.g. "202401011230450012_Excel" style: 18 digits then
            // the suffix.
            get { return string.Format("{0}{1}", DateTime.Now.ToString(DATE_FORMAT), NAME_FORMAT); }
        }
        
        /// <summary>
        /// Exporta data en un datatable a excel
        /// </summary>
        /// <param name="pDataTable">DataTable a exportar</param>
        /// <param name="pTitle">Titulo a agregar al principio del Excel</param>
        /// <param name="pInfo">Informacion adicional antes de la tabla.Es parecido a un titulo</param>
        /// <param name="pExtraInfo">Informacion extra a agregar en el excel</param>
        /// <returns></returns>
        public static byte[] ExportDataTableToExcelStream(DataTable pDataTable, string pTitle = "", string pInfo = "", string pExtraInfo = "")
        {
            using (var excelPackage = new ExcelPackage())
            {
                var sheet = excelPackage.Workbook.Worksheets.Add(pDataTable.TableName);

                var rows = 0;
                // datos de cabecera
                if (!string.IsNullOrEmpty(pTitle))
                {
                    // Merging spans the table's column count, so a table with no columns gives an
                    // invalid range here.
                    sheet.Cells[1, 1, 1, pDataTable.Columns.Count].Merge = true;
                    sheet.Cells[1, 1].LoadFromText(pTitle);
                    sheet.Cells[1, 1].Style.Font.Bold = true;
                    sheet.Cells[1, 1].Style.Font.Size = 24;
                    sheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    rows++;
                }
                if (!string.IsNullOrEmpty(pInfo))
                {
                    // Filter text built by CreateExcelFilterParam ends with the separator; the
                    // trailing one is dropped so the row does not end in a dangling bar.
                    if (pInfo.EndsWith(separator))
                    {
                        pInfo = pInfo.Substring(0, pInfo.Length - separator.Length);
                    }
                    sheet.Cells[1 + rows, 1, 1 + rows, pDataTable.Columns.Count].Merge = true;
                    sheet.Cells[1 + rows, 1].LoadFromText(pInfo);
                    rows++;
                }

                if (!string.IsNullOrEmpty(pExtraInfo))
                {
                    sheet.Cells[1 + rows, 1, 1 + rows, pDataTable.Columns.Count].Merge = true;
                    sheet.Cells[1 + rows, 1].LoadFromText(pExtraInfo);
                    rows++;
                }

                // The extra increment leaves one empty row between the header block and the table;
                // e.g. title plus info gives rows = 3, so column names land on row 4.
                if (rows > 0)
                {
                    rows++;
                }

                sheet.Cells[1 + rows, 1].LoadFromDataTable(pDataTable, true);

                #region Formateo Final

                // aplico negrita en los titulos
                // aplico autoajuste en todo el ancho necesitado
                var date = DateTime.Now;
                sheet.Cells.Where(c => DateTime.TryParse(c.Value.ToString(), out date));
                // Only the column-name row of the table is bolded, found by its position after the
                // header block.
                foreach (var range in sheet.Cells.Where(c => c.Start.Row == 1 + rows))
                {
                    range.Style.Font.Bold = true;
                    range.AutoFitColumns();
                }

                // Only Int64 columns get the two-decimal number format, and only on data rows
                // below the column-name row.
                for (var i = 0; i < pDataTable.Columns.Count; i++)
                {
                    var type = pDataTable.Columns[i].DataType;
                    if (new[] { typeof(long) }.Contains(type))
                    {
                        // The loop variable is captured by the lambda, but the filter runs inside
                        // the same iteration, so each pass sees its own column index.
                        foreach (var range in sheet.Cells.Where(c => c.Start.Column == i + 1 && c.Start.Row > rows + 1))
                        {
                            range.Style.Numberformat.Format = "0.00";
                            range.AutoFitColumns();
                        }
                    }
                }

                // A final auto-fit over the whole sheet, so widths reflect the headers and formats
                // applied above.
                sheet.Cells.AutoFitColumns();

                #endregion

                // The result is a plain byte array of the finished xlsx package.
                return new MemoryStream(excelPackage.GetAsByteArray()).ToArray();
            }
        }

        /// <summary>
        /// Exporta data en una lista de datatables a excel
        /// </summary>
        /// <param name="pDataTables">Lista de datatables a exportar</param>
        /// <returns>Archivo en bytes</returns>
        public static byte[] ExportDataTableToExcelStream(List<DataTable> pDataTables)
        {
            using (var excelPackage = new ExcelPackage())
            {
                foreach (var dt in pDataTables)
                {
                    var sheet = excelPackage.Workbook.Worksheets.Add(dt.TableName);

                    sheet.Cells[1, 1].LoadFromDataTable(dt, true);

                    #region Formateo final

                    // aplico negrita en los titulos
                    // aplico autoajuste en todo el ancho necesitado
                    var date = DateTime.Now;
                    sheet.Cells.Where(c => DateTime.TryParse(c.Value.ToString(), out date));
                    foreach (var range in sheet.Cells.Where(c => c.Start.Row == 1))
                    {
                        range.Style.Font.Bold = true;
                        range.AutoFitColumns();
                    }

                    sheet.Cells.AutoFitColumns();

                    #endregion
                }
                return new MemoryStream(excelPackage.GetAsByteArray()).ToArray();
            }
        }

        /// <summary>
        /// Crea los encabezados de las columnas
        /// </summary>
        /// <param name="pSheet">Excelsheet</param>
        /// <param name="pExpArray">Array con los datos a exportar</param>
        private static void CreateHeaders<T>(ExcelWorksheet pSheet, T[] pExpArray, bool pInner, string pEntityName)
        {
            // Ordering by the interface lookup puts plain properties (null) before nested entity
            // properties.
            var props =
                typeof(T).GetProperties()
                    .OrderBy(o => o.PropertyType.GetInterface(IEntityInterface));

            if (pInner)
            {
                // For nested entities the runtime type of the first element decides the columns; a
                // null first element adds no columns.
                if (pExpArray[0] == null) return;
                props = pExpArray[0].GetType().GetProperties()
                    .OrderBy(o => o.PropertyType.GetInterface(IEntityInterface));
            }

            var problist = props.Where(p => p.PropertyType.GetInterface(IEntityInterface) == null).ToArray();

            if (!pInner)
            {
                for (var i = 0; i < problist.Length; i++)
                {
                    pSheet.Cells[1, i + 1].Value = problist[i].Name;
                    pSheet.Cells[1, i + 1].Style.Font.Bold = true;
                    pSheet.Cells[1, i + 1].AutoFitColumns();
                }
            }
            else
            {
                for (var i = 0; i < problist.Length; i++)
                {
                    // The next column is taken from the count of cells already present in the
                    // sheet, so nested headers follow whatever is written before.
                    var col = pSheet.Cells.Count();
                    pSheet.Cells[1, col + 1].Value = pEntityName + problist[i].Name;
                    pSheet.Cells[1, col + 1].Style.Font.Bold = true;
                    pSheet.Cells[1, col + 1].AutoFitColumns();
                }
            }

            var subprops =
                props.Where(p => p.PropertyType.GetInterface(IEntityInterface) != null);

            if (subprops.Count() > 0)
            {
                foreach (var subprop in subprops)
                {
                    var found = pExpArray[0];
                    foreach (var expObj in pExpArray)
                    {
                        if (subprop.GetValue(expObj) != null)
                        {
                            found = expObj;
                            break;
                        }
                    }
                    // Recursion uses the nested value of the first element that has one.
                    CreateHeaders<dynamic>(pSheet, new[] { subprop.GetValue(found) },
                        true, subprop.Name);
                }
            }
        }

        /// <summary>
        /// Crea un texto a agregar en los encabezados de los excel con los datos de filtro
        /// </summary>
        /// <param name="pCaption">Nombre del filtro</param>
        /// <param name="pContent">Data validada del filtro para mostrar</param>
        public static string CreateExcelFilterParam(string pCaption, string pContent)
        {
            // Each filter ends with the separator so several can be concatenated; e.g. "Year: 2020
            // |  ".
            return pCaption + ": " + pContent + separator;
        }

        /// <summary>
        /// Metodo que se encarga de transformar un archivo en un Datatable.
        /// </summary>
        /// <param name="pFilePath">Path del archivo</param>
        /// <param name="pSeparador">Condicion de separacion de lineas (por ejemplo ",")</param>
        /// <param name="pAnchos">Si es expresado con codigo ancho (solo para textfiles). Por lo tanto, anular el separador.</param>
        /// <param name="pLinasDescarte">Cantidad de lineas a descartar del archivo empezando desde el principio</param>
        /// <param name="pTieneEncabezado">Informa si tiene encabezado el archivo en la parte superior (nombres de columnas)</param>
        /// <returns>Datatable completo</returns>
        public static DataTable ParseToDataTable(string pFilePath, string pSeparador, List<int> pAnchos, int pLinasDescarte, bool pTieneEncabezado)
        {
            string line;
            var dataTable = new DataTable();
            var lineCounter = 1;
            var columnsCreated = false;

            // read file
            var sReader = new StreamReader(pFilePath, System.Text.Encoding.GetEncoding(ENCODING_KEY));
            try
            {
                while ((line = sReader.ReadLine()) != null)
                {
                    string[] columns = null;

                    // por codigo ancho separa de tal forma
                    if (pAnchos == null)
                    {
                        // por separador
                        columns = line.Split(new[] { pSeparador }, StringSplitOptions.None);
                    }
                    else
                    {
                        if (columns == null)
                            columns = new string[pAnchos.Count];

                        int anchos = 0;
                        for (int i = 0; i < pAnchos.Count; i++)
                        {
                            // Fixed-width slicing takes characters by position; a short line gives
                            // empty trailing values rather than an error.
                            var cols = line.Skip(anchos).Take(pAnchos[i]);
                            anchos += pAnchos[i];
                            columns[i] = string.Concat(cols.ToArray()).Trim();
                        }
                    }

                    // En caso de no contemplar encabezados, crea la cantidad de columnas
                    // hasta en la propia instruccion de creacion de columnas
                    if (!pTieneEncabezado && columnsCreated == false)
                    {
                        // crea columnas
                        for (int i = 0; i < columns.Count(); i++)
                        {
                            dataTable.Columns.Add();
                        }
                        columnsCreated = true;
                    }

                    // chequea descarte de filas
                    if (lineCounter > pLinasDescarte)
                    {
                        // chequea encabezados de columnas si es necesario
                        if (pTieneEncabezado && columnsCreated == false)
                        {
                            foreach (var val in columns)
                            {
                                dataTable.Columns.Add(val.ToString());
                            }
                            columnsCreated = true;
                        }
                        else if (columnsCreated)
                        {
                            // agrega datos
                            var newRow = dataTable.NewRow();
                            var concreteCellAdded = false;
                            // A data line with more values than there are columns throws on the extra
                            // index.
                            for (int i = 0; i <= columns.Length - 1; i++)
                            {
                                // Empty values stay DBNull; a line whose values are all empty is not
                                // added at all.
                                if (columns[i] != null && columns[i].ToString() != string.Empty)
                                {
                                    newRow[i] = columns[i];
                                    concreteCellAdded = true;
                                }
                            }

                            // si se agregó al menos una celda, agrega toda la fila
                            if (concreteCellAdded)
                            {
                                dataTable.Rows.Add(newRow);
                            }
                        }
                    }

                    lineCounter += 1;
                }
            }
            finally
            {
                sReader.Close();
            }

            return dataTable;
        }

        public static DataTable GetDataTableFromExcel(string filePath, bool hasHeader, int discardLinesCount)
        {
            try
            {
                var sh = GetFirstSheet(filePath);
                return GetDataTable(sh, hasHeader, discardLinesCount);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static DataTable GetDataTableFromExcel(string fileName, Stream stream, bool hasHeader, int discardLinesCount)
        {
            try
            {
                var sh = GetFirstSheet(fileName, stream);
                return GetDataTable(sh, hasHeader, discardLinesCount);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Convierte los archivos SLK a formato CSV. Requiere tener MS Excel instalado.
        /// </summary>
        /// <param name="pFilePath">Path del archivo</param>
        /// <returns>Path nuevo archivo</returns>
        public static string SLKToCsv(string pFilePath)
        {
            // Only the extension changes, whatever its case: "A.SLK" gives "A.csv".
            string newFilePath = Path.ChangeExtension(pFilePath, FileExtension.CSV);
            Type oExlAppTyp;
            object missing = Type.Missing;
            dynamic oExclApp;
            dynamic oBook;
            Sheets oSheets;
            oExlAppTyp = Type
                .GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
            oExclApp = Activator.CreateInstance(oExlAppTyp);

            oBook = oExclApp.Workbooks.Open(pFilePath, missing, missing, missing, missing, missing, missing,
                missing, missing, missing, missing, missing, missing, missing, missing);

            oSheets = oBook.Worksheets;
            // Get worksheet

            var oSheet = (Worksheet)oSheets[1];

            // Alerts are turned off so SaveAs over an existing CSV does not block waiting for a
            // dialog.
            oExclApp.DisplayAlerts = false;

            oBook.SaveAs(newFilePath, XlFileFormat.xlCSVWindows, missing, missing, missing, missing, XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);

            oBook.Close(false, pFilePath, false);
            oExclApp.Workbooks.Close();
            oExclApp.Quit();

            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(oExclApp);

            return newFilePath;

        }
        #endregion

        #region private methods
        /////////PRIVATE METHODS
        /// <summary>
        /// Obtiene un Datatable a partir de un sheet de excel.
        /// Para funcionar, el excel NO debe tener ni formulas ni imagenes, y los encabezados deben
        /// ubicarse en la primera fila; de lo contrario arroja valores erroneos.
        /// </summary>
        /// <param name="pSh"></param>
        /// <param name="hasHeader"></param>
        /// <param name="discardLinesCount">Cantidad de lineas a descartar en el excel, usualmente es 1 indicando q se descarta la primera fila.</param>
        /// <returns></returns>
        private static DataTable GetDataTable(ISheet pSh, bool hasHeader, int discardLinesCount)
        {
            var dt = new DataTable();
            dt.Rows.Clear();
            dt.Columns.Clear();

            var rowCount = 0;
            rowCount += discardLinesCount;//descarta filas dependiendo del arg q se paso

            //ENCABEZADOS
            var row = pSh.GetRow(rowCount); //get first row
            // LastCellNum is one past the last cell index, so it equals the column count.
            var cells = row.LastCellNum;

            for (int j = 0; j < cells; j++)
            {
                //agrega columnas al dt
                if (hasHeader)
                {
                    // A missing header cell gives GetCell null and the column a default name.
                    dt.Columns.Add(row.GetCell(j)?.ToString());
                }
                else
                {
                    dt.Columns.Add();
                }
            }
            if (hasHeader) rowCount++;//va por la siguiente fila; sin encabezado la primera fila es de datos


            //FILAS DE DATOS
            var curRow = pSh.GetRow(rowCount); //get first row
            while (curRow != null)
            {
                var dr = dt.NewRow();
                // LastCellNum runs to the last cell present, so gaps in sparse rows stay DBNull; an
                // index past the header count throws.
                for (var j = 0; j < curRow.LastCellNum ; j++)
                {
                    var cell = curRow.GetCell(j);

                    if (cell == null) continue;
                    // Formula, boolean and error cells are left as DBNull.
                    switch (cell.CellType)
                    {
                        case CellType.Numeric:
                            // Numbers and dates are written with the invariant culture so parsing
                            // them back does not depend on the machine's locale.
                            dr[j] = (DateUtil.IsCellDateFormatted(cell))
                                ? cell.DateCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                : cell.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        case CellType.String:
                            dr[j] = cell.StringCellValue;
                            break;
                        case CellType.Blank:
                            dr[j] = string.Empty;
                            break;
                    }
                }
                dt.Rows.Add(dr);
                rowCount++;
                curRow = pSh.GetRow(rowCount);
            }

            return dt;
        }


        #endregion

        public static class FileExtension
        {
            public const string XLSX = ".xlsx";
            public const string CSV = ".csv";
            public const string TXT = ".txt";
            public const string SLK = ".slk";
        }
    }
}
