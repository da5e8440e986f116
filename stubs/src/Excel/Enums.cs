// Stand-in for the Excel enum members that ObviNix names (values as Excel numbers them).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlCSVWindows = 23,
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
