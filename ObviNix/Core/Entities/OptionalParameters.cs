using System;
using System.Collections.Generic;

namespace ObviNix.Core.Entities
{
    /// <summary>
    /// Optional hooks for a batch run. Each hook may be left null, and the timeout starts at 300.
    /// </summary>
    public class OptionalParameters<E>
         where E : class
    {
        /// <summary>
        /// Default in seconds for MainFuncGetTimeOut, applied when the caller sets no other value.
        /// </summary>
        private const int DEF_MAIN_FUNC_TOUT = 300;

        /// <summary>
        /// Accion a realizar con la lista de items traida por la función 'GetItemsFunc'
        /// </summary>
        public Action<List<E>> PostGetItemsFunc { get; set; }

        /// <summary>
        /// Accion a realizar antes de ejecutar la función de cada items
        /// </summary>
        public Action<E> PreExecuteIteratorMainFunc { get; set; }

        /// <summary>
        /// Accion a realizar despues de ejecutar la función de cada items
        /// </summary>
        public Action<E> PostExecuteIteratorMainFunc { get; set; }

        /// <summary>
        /// Accion a realizar antes de finalizar la iteración
        /// </summary>
        public Action<List<E>> AfterIterationFunc { get; set; }

        /// <summary>
        /// Tiempo Máximo que tarda la función principal en obtener la lista de items
        /// </summary>
        public int MainFuncGetTimeOut { get; set; } = DEF_MAIN_FUNC_TOUT;
    }
}
