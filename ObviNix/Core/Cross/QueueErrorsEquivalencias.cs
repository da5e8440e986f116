/*
 * Turns ExternalServicesErros result codes into the QueueErrors messages shown to users. A public
 * static dictionary, built once when the class is first used, holds 51 code-to-text pairs.
 * GetString looks a code up and returns an empty string when it is absent, and GetAsList copies
 * every pair into a list of QueueErrorClass objects. The dictionary is shared and writable, so
 * anything added to it or replaced in it is seen by both methods.
 */
using ObviNix.Core.Cross.Constantes;
using System;
using System.Collections.Generic;

namespace ObviNix.Core.Cross
{
    public static class QueueErrorsEquivalencias
    {

        /// <summary>
        /// Keys must be distinct: the initializer calls Add, so a duplicate code throws during
        /// static initialization and every later use of the class fails with
        /// TypeInitializationException. Some codes, such as -17 and -29, are paired with fields
        /// whose names differ from the code names.
        /// </summary>
        public static Dictionary<int, string> Errores = new Dictionary<int, string>
        {
            {ExternalServicesErros.RECARGA_SATISFACTORIA,QueueErrors.RECARGA_SATISFACTORIA},
            {ExternalServicesErros.LOGEO_INVALIDO, QueueErrors.LOGEO_INVALIDO },
            {ExternalServicesErros.IMPORTE_INVALIDO_MINIMO, QueueErrors.IMPORTE_INVALIDO_MINIMO },
            {ExternalServicesErros.IMPORTE_INVALIDO_MAXIMO,QueueErrors.IMPORTE_INVALIDO_MAXIMO },
            {ExternalServicesErros.SALDO_INSUFICIENTE,QueueErrors.SALDO_INSUFICIENTE },
            {ExternalServicesErros.OPERACIONES_PENDIENTES,QueueErrors.OPERACIONES_PENDIENTES },
            {ExternalServicesErros.IMPORTE_CERO,QueueErrors.IMPORTE_CERO },
            {ExternalServicesErros.PREFIJO_VACIO,QueueErrors.PREFIJO_VACIO },
            {ExternalServicesErros.NUMERO_VACIO ,QueueErrors.NUMERO_VACIO},
            {ExternalServicesErros.NUMERO_INVALIDO, QueueErrors.NUMERO_INVALIDO },
            {ExternalServicesErros.IMPORTE_INVALIDO,QueueErrors.IMPORTE_INVALIDO },
            {ExternalServicesErros.ERROR_SISTEMA,QueueErrors.ERROR_SISTEMA },
            {ExternalServicesErros.PARAMETROS_REQUERIDOS,QueueErrors.PARAMETROS_REQUERIDOS },
            {ExternalServicesErros.ID_TRANSACCION_INVALIDO,QueueErrors.ID_TRANSACCION_INVALIDO },
            {ExternalServicesErros.ERROR_NEGOCIO_VALIDAR_LANVENIX,QueueErrors.USUARIO_LANVENIX_INVALIDO },
            {ExternalServicesErros.VENTA_PIN_INVALIDA,QueueErrors.VENTA_PIN_INVALIDA },
            {ExternalServicesErros.ID_ARTICULO_DESCONOCIDO,QueueErrors.ID_ARTICULO_DESCONOCIDO },
            {ExternalServicesErros.NUMERO_TRANSACCION_EXTERNO_DUPLICADO,QueueErrors.NUMERO_TRANSACCION_EXTERNO_DUPLICADO },
            {ExternalServicesErros.RECARGA_RECHAZADA,QueueErrors.RECARGA_RECHAZADA },
            {ExternalServicesErros.RECARGA_SINRESPUESTA,QueueErrors.RECARGA_SINRESPUESTA },
            {ExternalServicesErros.ESTADO_ART_NOTIFICADO,QueueErrors.ESTADO_ART_NOTIFICADO },
            {ExternalServicesErros.ESTADO_ART_INHABILITADO,QueueErrors.ESTADO_ART_INHABILITADO },
            {ExternalServicesErros.NO_HAY_OPERADOR_ACTIVO,QueueErrors.NO_HAY_OPERADOR_ACTIVO },
            {ExternalServicesErros.LINEA_INVALIDA,QueueErrors.LINEA_INVALIDA },
            {ExternalServicesErros.BOLETA_YA_COBRADA,QueueErrors.BOLETA_YA_COBRADA },
            {ExternalServicesErros.ATRIBUTOS_DIRECTV_INVALIDOS,QueueErrors.ATRIBUTOS_DIRECTV_INVALIDOS },
            {ExternalServicesErros.LA_COBRANZA_FUE_RECHAZADA,QueueErrors.COBRANZA_RECHAZADA },
            {ExternalServicesErros.ERROR_LONGITUD_CODIGO_DE_BARRAS,QueueErrors.ERROR_LONGITUD_CODIGO_BARRA_COBRO },
            {ExternalServicesErros.ERROR_LANVENIX_USUARIO_INVALIDO,QueueErrors.ERROR_LANVENIX_USUARIO_INVALIDO },
            {ExternalServicesErros.ERROR_LANVENIX_USUARIO_SIN_EQUIPO,QueueErrors.ERROR_LANVENIX_USUARIO_SIN_EQUIPO },
            {ExternalServicesErros.CUENTA_INHABILITADA_PARA_ARTICULO,QueueErrors.CUENTA_INHABILITADA_PARA_ARTICULO },
            {ExternalServicesErros.COBRANZA_NO_ENCONTRADA,QueueErrors.COBRANZA_NO_ENCONTRADA },
            {ExternalServicesErros.FACTURA_VENCIDA,QueueErrors.FACTURA_VENCIDA },
            {ExternalServicesErros.FACTURA_NO_HABILITADA_PARA_LA_COBRANZA,QueueErrors.FACTURA_NO_HABILITADA_PARA_LA_COBRANZA },
            {ExternalServicesErros.NO_CORRESPONDE_BOLETA_CARGA_MANUAL,QueueErrors.NO_CORRESPONDE_BOLETA_CARGA_MANUAL },
            {ExternalServicesErros.EDENOR_NO_SE_ENCUENTRA_MEDIDOR, QueueErrors.EDENOR_NO_SE_ENCUENTRA_MEDIDOR },
            {ExternalServicesErros.REVERSA_SATISFACTORIA, QueueErrors.REVERSA_SATISFACTORIA },
            {ExternalServicesErros.CASH_USUARIO_INEXISTENTE, QueueErrors.CASH_USUARIO_INEXISTENTE },
            {ExternalServicesErros.LINEA_SUSPENDIDA, QueueErrors.LINEA_SUSPENDIDA },
            {ExternalServicesErros.REINTENTAR_REVERSA, QueueErrors.REINTENTAR_REVERSA },
            {ExternalServicesErros.ERROR_FORMATO_FECHA, QueueErrors.ERROR_FORMATO_FECHA },
            {ExternalServicesErros.REVERSA_EXPIRADA, QueueErrors.REVERSA_EXPIRADA },
            {ExternalServicesErros.ATRIBUTOS_ANTINA_INVALIDOS, QueueErrors.ATRIBUTOS_ANTINA_INVALIDOS },
            {ExternalServicesErros.TARJETA_BLOQUEADA, QueueErrors.TARJETA_BLOQUEADA },
            {ExternalServicesErros.TARJETA_INEXISTENTE, QueueErrors.TARJETA_INEXISTENTE },
            {ExternalServicesErros.TARJETA_INVALIDA, QueueErrors.TARJETA_INVALIDA },
            {ExternalServicesErros.SOLUPARKING_USUARIO_INEXISTENTE, QueueErrors.SOLUPARKING_USUARIO_INEXISTENTE },
            {ExternalServicesErros.SOLUPARKING_VARIOS_USUARIOS, QueueErrors.SOLUPARKING_VARIOS_USUARIOS },
            {ExternalServicesErros.ERROR_AL_REALIZAR_LA_CARGA, QueueErrors.ERROR_AL_REALIZAR_LA_CARGA },
            {ExternalServicesErros.ERROR_AL_COMPLETAR_LA_CARGA, QueueErrors.ERROR_AL_COMPLETAR_LA_CARGA },
            {ExternalServicesErros.ERROR_TARJETA_DTV_INVALIDA,QueueErrors.ERROR_TARJETA_DTV_INVALIDA }
        };

        /// <summary>
        /// Example: GetString(-7) returns the insufficient-balance text, while GetString(-51)
        /// returns an empty string because -51 has no entry, even though QueueErrors defines a
        /// TOKEN_INVALIDO text.
        /// </summary>
        public static string GetString(int externalServiceErrorID)
        {
            // Testing first keeps an unknown code from reaching the indexer, which would throw
            // KeyNotFoundException.
            if (Errores.ContainsKey(externalServiceErrorID))
            {
                return Errores[externalServiceErrorID];
            }
            else
            {
                // The fallback is empty rather than null, so callers can display or concatenate it
                // without a null check; to test whether a code is present, use
                // Errores.ContainsKey.
                return String.Empty;
            }
        }

        /// <summary>
        /// Builds a new list on every call, so changing the returned list or its items leaves
        /// Errores untouched; the item order follows dictionary enumeration, which the framework
        /// does not promise will match the initializer's order.
        /// </summary>
        public static List<QueueErrorClass> GetAsList()
        {
            List<QueueErrorClass> list = new List<QueueErrorClass>();
            // Adding to or removing from Errores while this loop runs makes the enumerator throw
            // InvalidOperationException.
            foreach (var pair in QueueErrorsEquivalencias.Errores)
            {
                list.Add(new QueueErrorClass()
                {
                    Codigo = pair.Key,
                    Descripcion = pair.Value
                });
            }
            return list;
        }

        /// <summary>
        /// Code-and-text pair produced by GetAsList: Codigo takes the dictionary key and
        /// Descripcion its value.
        /// </summary>
        public class QueueErrorClass
        {
            public int Codigo { get; set; }
            public String Descripcion { get; set; }

        }
    }
}
