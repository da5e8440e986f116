/*
 * Defines placeholder tokens for mail templates and returns all three as a read-only list, in the
 * order date, time, account number.
 */
using System.Collections.Generic;

namespace ObviNix.Core.Cross.Constantes
{
    public static class CamposTemplateCorreo
    {
        public const string Fecha = "@FECHA";
        public const string Hora = "@HORA";
        public const string NroCuenta = "@NROCUENTA";

        /// <summary>
        /// Each call builds and wraps a new list.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<string> GetCamposTemplateCorreo()
        {
            List<string> theList = new List<string>();

            theList.Add(Fecha);
            theList.Add(Hora);
            theList.Add(NroCuenta);

            return new System.Collections.ObjectModel.ReadOnlyCollection<string>(theList);
        }
    }
}
