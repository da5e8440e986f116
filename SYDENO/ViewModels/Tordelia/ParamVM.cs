using System;
using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de Param, con las propiedades de la entidad.
    /// </summary>
    public class ParamVM : ViewModelBase
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
