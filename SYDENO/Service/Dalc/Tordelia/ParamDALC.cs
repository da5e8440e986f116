namespace SYDENO.Service.Dalc.Tordelia
{
    using ObviNix.Core.Common;
    using ObviNix.Core.Service.Dalc;
    using SYDENO.Entities.Tordelia;

    /// <summary>
    /// Provede operaciones sobre los parametros de configuración del aplicativo
    /// </summary>
    public class ParamDALC : TordeliaBaseDALC<Param>
    {

        /// <summary>
        /// Actualiza el repositorio, lo refresca
        /// </summary>
        public void UpdateRepositorySchema()
        {
            // The returned Param is never used. Only the effect of reading id 0 through the
            // accessor matters here.
            this.GetByID(0);
        }
    }
}
