using System.Collections.Generic;

namespace ObviNix.Core.Entities
{
    /// <summary>
    /// Tally of a batch run. The list starts empty, so callers can add errors without a null check.
    /// </summary>
    public class ExecuteSafeBlockDataResult<E>
        where E : class
    {
        public ExecuteSafeBlockDataResult()
        {
            this.Errors = new List<ExecuteSafeBlockErrorDataResult<E>>();
        }

        public int SuccessCount { get; set; }

        /// <summary>
        /// Indica la cantidad de fallas
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// Listado de errores
        /// </summary>
        public List<ExecuteSafeBlockErrorDataResult<E>> Errors { get; set; }

        /// <summary>
        /// Agrega un error a la lista de Errores
        /// </summary>
        /// <param name="failObject">Objeto que generó la exepcion</param>
        /// <param name="exMsg">Mensaje de la excepción generada</param>
        public void AddError(E failObject, string exMsg)
        {
            // The count and the list are both updated here, so ErrorCount matches Errors.Count
            // only when errors are added through this method.
            this.ErrorCount++;
            this.Errors.Add(new ExecuteSafeBlockErrorDataResult<E>() { errorMessage = exMsg, IterationItemError = failObject });
        }
    }
}
