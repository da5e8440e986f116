using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ObviNix.Common.Export
{
    public static partial class ExcelManager
    {
        /// <summary>
        /// Abre el archivo excel y devuelve su primera hoja.
        /// </summary>
        /// <param name="filePath">Path del archivo (.xls o .xlsx)</param>
        private static ISheet GetFirstSheet(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return GetFirstSheet(filePath, stream);
            }
        }

        /// <summary>
        /// Lee el excel del stream segun la extension del nombre: .xlsx con XSSF, si no (.xls) con HSSF.
        /// Devuelve la primera hoja.
        /// </summary>
        private static ISheet GetFirstSheet(string fileName, Stream stream)
        {
            IWorkbook workbook;
            if (Path.GetExtension(fileName).ToLower() == FileExtension.XLSX)
                workbook = new XSSFWorkbook(stream);
            else
                workbook = new HSSFWorkbook(stream);

            return workbook.GetSheetAt(0);
        }
    }
}
