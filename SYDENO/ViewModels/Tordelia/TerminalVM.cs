using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de Terminal, con las propiedades de la entidad.
    /// </summary>
    public class TerminalVM : ViewModelBase
    {
        public string TerminalCode { get; set; }
        public string TerminalName { get; set; }
        public bool IsDefault { get; set; }
    }
}
