using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de LogOn, con las propiedades de la entidad.
    /// </summary>
    public class LogOnVM : ViewModelBase
    {
        public bool ShouldPersistTerminal { get; set; }
        public long TerminalID { get; set; }
        public string TerminalName { get; set; }
        public string TerminalCode { get; set; }
        public long UserID { get; set; }
        public string UserName { get; set; }
        public long AccountID { get; set; }
        public string AccountName { get; set; }
    }
}
