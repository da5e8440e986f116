using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de Account, con las propiedades de la entidad.
    /// </summary>
    public class AccountVM : ViewModelBase
    {
        public string AccountName { get; set; }
        public string CityName { get; set; }
        public string StateName { get; set; }
        public string AddressStreetName { get; set; }
        public string AddressNumber { get; set; }
    }
}
