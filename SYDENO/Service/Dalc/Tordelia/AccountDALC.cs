namespace SYDENO.Service.Dalc.Tordelia
{
    using ObviNix.Core.Common;
    using ObviNix.Core.Service.Dalc;
    using SYDENO.Entities.Tordelia;

    /// <summary>
    /// Provee la funcionalidad para manejar las cuentas
    /// </summary>
    public class AccountDALC : TordeliaBaseDALC<Account>
    {

    }
}
