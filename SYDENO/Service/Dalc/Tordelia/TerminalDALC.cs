namespace SYDENO.Service.Dalc.Tordelia
{
    using ObviNix.Core.Common;
    using ObviNix.Core.Service.Dalc;
    using SYDENO.Entities.Tordelia;

    /// <summary>
    /// Provee la funcionalidad para manejar los terminales de una sucursal
    /// </summary>
    public class TerminalDALC : TordeliaBaseDALC<Terminal>
    {
    }
}
