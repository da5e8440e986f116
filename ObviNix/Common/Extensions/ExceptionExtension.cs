using System;

namespace ObviNix.Common.Extensions
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// Retorna la inner exception mas profunda de una excepcion.
        /// </summary>
        /// <returns></returns>
        public static Exception GetInnerException(this Exception ex)
        {
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            return ex;
        }
    }
}
