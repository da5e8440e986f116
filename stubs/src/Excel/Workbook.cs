// Stand-in for an Excel workbook: an EPPlus package in memory, saved as .xlsx.
using System;
using System.IO;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private ExcelPackage package;
        private string path;

        internal Workbook(ExcelPackage package, string path)
        {
            this.package = package;
            this.path = path;
        }

        public Sheets Worksheets => new Sheets(package);

        public Sheets Sheets => Worksheets;

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            // Excel saves other formats, such as xlCSVWindows, as asked. This stub throws for any
            // format except xlOpenXMLWorkbook and ignores the password and the other options.
            if (FileFormat is XlFileFormat format && format != XlFileFormat.xlOpenXMLWorkbook)
                throw new NotSupportedException("El sustituto de Excel solo guarda libros .xlsx");
            path = (string)Filename;
            var bytes = package.GetAsByteArray();
            File.WriteAllBytes(path, bytes);
            // EPPlus closes a package once written: the saved workbook is read back so it stays open.
            package = new ExcelPackage(new MemoryStream(bytes));
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (package == null) return;
            if (SaveChanges is bool save && save)
                SaveAs(Filename as string ?? path);
            package.Dispose();
            package = null;
        }
    }
}
