/*
 * Request naming one record by ID; ID defaults to zero.
 */
using ObviNix.Core.ViewModels.Interfaces;






namespace ObviNix.Core.ViewModels
{
    public class SingleDataRequestVM : ISingleDataRequestVM
    {

        public long ID { get; set; }

    }
}
