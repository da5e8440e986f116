/*
 * Wraps one value-type input behind the request container interface.
 */
using ObviNix.Core.ViewModels.Interfaces;



namespace ObviNix.Core.ViewModels.Base
{
    public class GeneralRequestVM<RIn> : IGeneralRequestVM<RIn>
        where RIn : struct
    {

        public RIn Value { get; set; }

    }
}
