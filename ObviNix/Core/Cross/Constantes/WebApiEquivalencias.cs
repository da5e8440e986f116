using System.Collections.Generic;

namespace ObviNix.Core.Cross.Constantes
{
    /// <summary>
    /// Keys are the negative codes listed in Errores, and values are InfinitoErrorsWebApi codes. A
    /// repeated key throws ArgumentException while the type initializes, which makes every use of
    /// this class fail.
    /// </summary>
    public static class WebApiEquivalencias
    {
        /// <summary>
        /// Dictionary de codigos de uso del QueueManager contra los codigos de error del webapi
        /// Ante cualquier cambio NO OLVIDARSE de actualizar la documentacion WIKI LANVENIX
        /// </summary>
        public static Dictionary<int, int> Errores = new Dictionary<int, int>
        {
            {-103, InfinitoErrorsWebApi.FALTA_SALDO },
            {-135, InfinitoErrorsWebApi.NO_PERMISOS_CLIENTE},
            {-114, InfinitoErrorsWebApi.TERMINAL_INHABILITADA},
            {-117, InfinitoErrorsWebApi.LOGIN_USER_0001},
            {-118, InfinitoErrorsWebApi.LOGIN_USER_0002},
            {-119, InfinitoErrorsWebApi.LOGIN_USER_0003},
            {-120, InfinitoErrorsWebApi.LOGIN_USER_0004},
            {-121, InfinitoErrorsWebApi.LOGIN_USER_0005},
            {-122, InfinitoErrorsWebApi.LOGIN_USER_0006},
            {-123, InfinitoErrorsWebApi.LOGIN_USER_0007},
            {-124, InfinitoErrorsWebApi.LOGIN_USER_0008},
            {-125, InfinitoErrorsWebApi.LOGIN_USER_0009},
            {-126, InfinitoErrorsWebApi.LOGIN_USER_0010},

            {-129, InfinitoErrorsWebApi.LOGIN_TERMINAL_0001},
            {-130, InfinitoErrorsWebApi.LOGIN_TERMINAL_0002},
            {-131, InfinitoErrorsWebApi.LOGIN_TERMINAL_0003},
            {-132, InfinitoErrorsWebApi.LOGIN_TERMINAL_0004},
            {-133, InfinitoErrorsWebApi.LOGIN_TERMINAL_0005},
            {-134, InfinitoErrorsWebApi.LOGIN_TERMINAL_0006},

            {-146, InfinitoErrorsWebApi.SOLICITUDES_CAMBIOS_PENDIENTES},
            {-148, InfinitoErrorsWebApi.SOLICITUD_MIGRACION_PENDIENTE},
            {-149, InfinitoErrorsWebApi.CUENTA_YA_MIGRADA},
            {-150, InfinitoErrorsWebApi.TERMINAL_SIN_LINEA},
            {-151, InfinitoErrorsWebApi.NO_EXISTE_TERMINAL},

            {-155, InfinitoErrorsWebApi.IMPORTE_INVALIDO},
            {-156, InfinitoErrorsWebApi.NRO_TRANSC_DEP_INCORRECTO}
        };

        /// <summary>
        /// Example: Get(-103) returns -202 (FALTA_SALDO) and Get(-151) returns -204. Any key not in
        /// Errores, such as -7, returns -200 (ERROR_INESPERADO).
        /// </summary>
        public static int Get(int externalServiceErrorID)
        {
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
