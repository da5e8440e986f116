using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de User, con las propiedades de la entidad.
    /// </summary>
    public class UserVM : ViewModelBase
    {
        public string UserName { get; set; }
    }
}
