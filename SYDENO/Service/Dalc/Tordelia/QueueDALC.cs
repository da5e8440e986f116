namespace SYDENO.Service.Dalc.Tordelia
{
    using System.Collections.Generic;
    using ObviNix.Core.Common;
    using ObviNix.Core.Service.Dalc;
    using SYDENO.Entities.Tordelia;

    /// <summary>
    /// Clase que tiene como objetivo implementar los metodos de Accesos de datos
    /// </summary>
    public class QueueDALC : TordeliaBaseDALC<Queue>
    {
    }
}
