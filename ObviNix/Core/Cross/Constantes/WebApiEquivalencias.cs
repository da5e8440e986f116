/*
 * Translates internal InfinitoErrors codes into web API codes from InfinitoErrorsWebApi. The table
 * is a public static dictionary built once, when the class is first used. Get looks a code up in
 * it and returns -200 (ERROR_INESPERADO) when the code has no entry. The initial table holds 26
 * pairs covering balance, permission, login, terminal, migration, amount and deposit-number
 * errors.
 */
using System.Collections.Generic;

namespace ObviNix.Core.Cross.Constantes
{
    /// <summary>
    /// The collection initializer calls Add for each pair, so two InfinitoErrors constants with the
    /// same value would throw during static initialization, and every later use of this class would
    /// then fail with TypeInitializationException.
    /// </summary>
    public static class WebApiEquivalencias
    {
        /// <summary>
        /// Dictionary de codigos de uso del QueueManager contra los codigos de error del webapi
        /// Ante cualquier cambio NO OLVIDARSE de actualizar la documentacion WIKI LANVENIX
        /// </summary>
        public static Dictionary<int, int> Errores = new Dictionary<int, int>
        {
            {InfinitoErrors.FALTA_SALDO, InfinitoErrorsWebApi.FALTA_SALDO },
            {InfinitoErrors.NO_PERMISOS_CLIENTE, InfinitoErrorsWebApi.NO_PERMISOS_CLIENTE},
            {InfinitoErrors.TERMINAL_INHABILITADO, InfinitoErrorsWebApi.TERMINAL_INHABILITADA},
            {InfinitoErrors.LOGIN_USER_0001, InfinitoErrorsWebApi.LOGIN_USER_0001},
            {InfinitoErrors.LOGIN_USER_0002, InfinitoErrorsWebApi.LOGIN_USER_0002},
            {InfinitoErrors.LOGIN_USER_0003, InfinitoErrorsWebApi.LOGIN_USER_0003},
            {InfinitoErrors.LOGIN_USER_0004, InfinitoErrorsWebApi.LOGIN_USER_0004},
            {InfinitoErrors.LOGIN_USER_0005, InfinitoErrorsWebApi.LOGIN_USER_0005},
            {InfinitoErrors.LOGIN_USER_0006, InfinitoErrorsWebApi.LOGIN_USER_0006},
            {InfinitoErrors.LOGIN_USER_0007, InfinitoErrorsWebApi.LOGIN_USER_0007},
            {InfinitoErrors.LOGIN_USER_0008, InfinitoErrorsWebApi.LOGIN_USER_0008},
            {InfinitoErrors.LOGIN_USER_0009, InfinitoErrorsWebApi.LOGIN_USER_0009},
            {InfinitoErrors.LOGIN_USER_0010, InfinitoErrorsWebApi.LOGIN_USER_0010},

            {InfinitoErrors.LOGIN_TERMINAL_0001, InfinitoErrorsWebApi.LOGIN_TERMINAL_0001},
            {InfinitoErrors.LOGIN_TERMINAL_0002, InfinitoErrorsWebApi.LOGIN_TERMINAL_0002},
            {InfinitoErrors.LOGIN_TERMINAL_0003, InfinitoErrorsWebApi.LOGIN_TERMINAL_0003},
            {InfinitoErrors.LOGIN_TERMINAL_0004, InfinitoErrorsWebApi.LOGIN_TERMINAL_0004},
            {InfinitoErrors.LOGIN_TERMINAL_0005, InfinitoErrorsWebApi.LOGIN_TERMINAL_0005},
            {InfinitoErrors.LOGIN_TERMINAL_0006, InfinitoErrorsWebApi.LOGIN_TERMINAL_0006},

            {InfinitoErrors.SOLICITUDES_CAMBIOS_PENDIENTES, InfinitoErrorsWebApi.SOLICITUDES_CAMBIOS_PENDIENTES},
            {InfinitoErrors.SOLICITUD_MIGRACION_PENDIENTE, InfinitoErrorsWebApi.SOLICITUD_MIGRACION_PENDIENTE},
            {InfinitoErrors.CUENTA_YA_MIGRADA, InfinitoErrorsWebApi.CUENTA_YA_MIGRADA},
            {InfinitoErrors.TERMINAL_SIN_LINEA, InfinitoErrorsWebApi.TERMINAL_SIN_LINEA},
            {InfinitoErrors.NO_EXISTE_TERMINAL, InfinitoErrorsWebApi.NO_EXISTE_TERMINAL},

            {InfinitoErrors.IMPORTE_INVALIDO, InfinitoErrorsWebApi.IMPORTE_INVALIDO},
            {InfinitoErrors.NRO_TRANSC_DEP_INCORRECTO, InfinitoErrorsWebApi.NRO_TRANSC_DEP_INCORRECTO}
        };

        /// <summary>
        /// Example: a key equal to InfinitoErrors.FALTA_SALDO yields -202, while any code with no
        /// entry yields -200.
        /// </summary>
        public static int Get(int externalServiceErrorID)
        {
            // Testing first sends an absent key to the default branch instead of letting the
            // indexer throw KeyNotFoundException.
            if (Errores.ContainsKey(externalServiceErrorID))
            {
                return Errores[externalServiceErrorID];
            }
            else
            {
                return InfinitoErrorsWebApi.ERROR_INESPERADO;
            }
        }
    }
}
