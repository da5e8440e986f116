// Stand-in for the Excel host program (Microsoft.Office.Interop.Excel), with the members ObviNix calls:
// cells are kept in memory in an EPPlus package, and workbooks are read and saved as .xlsx through EPPlus.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool DisplayAlerts { get; set; } = true;

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Close();
        }
    }
}
