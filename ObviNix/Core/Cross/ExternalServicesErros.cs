/*
 * Lists the result codes exchanged with external services: 0 is a successful charge and failures
 * are negative. QueueErrorsEquivalencias pairs most of these codes with user-facing QueueErrors
 * texts, and GetString returns an empty string for codes outside its table. The values are not
 * contiguous: -2, -3, -6 and -80 to -96 are unused, and the block from -97 to -101 stands apart.
 */
namespace ObviNix.Core.Cross
{
    public static class ExternalServicesErros
    {
        /// <summary>
        /// Zero is the only non-negative code here and the success value for charges; a successful
        /// reversal uses -99 instead.
        /// </summary>
        public const int RECARGA_SATISFACTORIA = 0;
        public const int LOGEO_INVALIDO = -1;
        public const int IMPORTE_INVALIDO_MINIMO = -4;
        public const int IMPORTE_INVALIDO_MAXIMO = -5;
        public const int SALDO_INSUFICIENTE = -7;
        public const int OPERACIONES_PENDIENTES = -8;
        public const int IMPORTE_CERO = -9;
        public const int PREFIJO_VACIO = -10;
        public const int NUMERO_VACIO = -11;
        public const int NUMERO_INVALIDO = -12;
        public const int IMPORTE_INVALIDO = -13;
        public const int ERROR_SISTEMA = -14;
        public const int PARAMETROS_REQUERIDOS = -15;
        public const int ID_TRANSACCION_INVALIDO = -16;
        public const int ERROR_NEGOCIO_VALIDAR_LANVENIX = -17;
        public const int VENTA_PIN_INVALIDA = -18;
        public const int ID_ARTICULO_DESCONOCIDO = -19;
        public const int NUMERO_TRANSACCION_EXTERNO_DUPLICADO = -20;
        public const int RECARGA_RECHAZADA = -21;
        public const int RECARGA_SINRESPUESTA = -22;
        public const int ESTADO_ART_NOTIFICADO = -23;
        public const int ESTADO_ART_INHABILITADO = -24;
        public const int NO_HAY_OPERADOR_ACTIVO = -25;
        public const int LINEA_INVALIDA = -26;
        public const int BOLETA_YA_COBRADA = -27;
        public const int ATRIBUTOS_DIRECTV_INVALIDOS = -28;
        public const int LA_COBRANZA_FUE_RECHAZADA = -29;
        /// <summary>
        /// Every code from 0 down to -30 that is defined here has a text in the
        /// QueueErrorsEquivalencias table.
        /// </summary>
        public const int ERROR_LONGITUD_CODIGO_DE_BARRAS = -30;

        /*-31 - Usuario Eliminado/Inexistente   -- CODIGOS ESPECIALES LANVENIX--*/
        public const int ERROR_LANVENIX_USUARIO_INVALIDO = -31;
        /*-32 - Usuario Sin Equipo              -- CODIGOS ESPECIALES LANVENIX--*/
        public const int ERROR_LANVENIX_USUARIO_SIN_EQUIPO = -32;


        public const int CUENTA_INHABILITADA_PARA_ARTICULO = -33;
        public const int COBRANZA_NO_ENCONTRADA = -34;
        public const int FACTURA_VENCIDA = -35;
        public const int FACTURA_NO_HABILITADA_PARA_LA_COBRANZA = -36;
        public const int NO_CORRESPONDE_BOLETA_CARGA_MANUAL = -37;
        /// <summary>
        /// -38, -39 and -41 to -43 have no entry in the QueueErrorsEquivalencias table, so
        /// GetString returns empty for them, even for -39, which has a matching QueueErrors text.
        /// </summary>
        public const int NO_SE_ENCONTRARON_FACTURAS = -38;
        public const int NO_SE_ENCONTRARON_VENTAS = -39;
        public const int EDENOR_NO_SE_ENCUENTRA_MEDIDOR = -40;
        public const int VENTA_PIN_ANTERIOR_EXISTENTE = -41;
        public const int EXISTE_CIERRE_RECIENTE = -42;
        public const int ERROR_AL_VALIDAR_COBRO_EXPRESS = -43;
        public const int CASH_USUARIO_INEXISTENTE = -44;

        /*-45 - Suspension Temporal o bajas dentro de los últimos 90 días - servicios tordelia desde el HUB */
        public const int INVALID_TORDELIA_CHARGE_ANULL_BECAUSE_DONT_EXISTS = -45;

        /// <summary>
        /// Among the codes that follow, -51, -52, -56 and -61 to -79 are also absent from that
        /// table, so GetString yields an empty string for them.
        /// </summary>
        public const int LINEA_SUSPENDIDA = -46;
        public const int REINTENTAR_REVERSA = -47;
        public const int ERROR_FORMATO_FECHA = -48;
        public const int REVERSA_EXPIRADA = -49;
        public const int ATRIBUTOS_ANTINA_INVALIDOS = -50;
        public const int TOKEN_INVALIDO = -51;
        public const int PACK_ANTINA_DESCONOCIDO = -52;
        public const int TARJETA_BLOQUEADA = -53;
        public const int TARJETA_INEXISTENTE = -54;
        public const int TARJETA_INVALIDA = -55;
        public const int TICKET_NO_ENCONTRANDO = -56;
        public const int SOLUPARKING_USUARIO_INEXISTENTE = -57;
        public const int ERROR_AL_REALIZAR_LA_CARGA = -58;
        public const int ERROR_AL_COMPLETAR_LA_CARGA = -59;
        public const int SOLUPARKING_VARIOS_USUARIOS = -60;
        public const int SOLUPARKING_FALTA_PATENTE = -61;
        public const int SOLUPARKING_FALTA_TIEMPO = -62;
        public const int SOLUPARKING_FALTA_CALLE = -63;
        public const int SOLUPARKING_FALTA_ALTURA = -64;
        public const int SOLUPARKING_PARKING_DIFERIDO_ACTIVO = -65;
        public const int SOLUPARKING_PARKING_SIN_SERVICIO = -66;
        public const int SOLUPARKING_PARKING_PATENTE_INVALIDA = -67;
        public const int SOLUPARKING_PARKING_ACTIVOS_PATENTE = -68;
        public const int SOLUPARKING_PARKING_SIN_SERVICIO_HORA = -69;
        public const int SOLUPARKING_PARKING_EXTENSION_FUERA_TIEMPO = -70;
        public const int SOLUPARKING_PARKING_TIEMPO_MINIMO = -71;
        public const int SOLUPARKING_PARKING_TIEMPO_MAXIMO = -72;
        public const int REVERSA_NO_DISPONIBLE = -73;
        public const int REVERSA_YA_REALIZADA = -74;
        public const int SOLUPARKING_ESTACIONAMIENTO_CERRADO = -75;
        public const int CASH_LIMITES_SUPERADOS = -76;
        public const int CASH_ADVERTENCIA_LIMITES_ALCANZADOS = -77;
        public const int SEM_ERROR_VALIDACION = -78;
        public const int SEM_TRANSACCION_EN_PROCESO = -79;

        /// <summary>
        /// -97 and -98 have no entry in the message table either.
        /// </summary>
        public const int CANTIDAD_MAXIMA_REINTENTOS_REVERSA = -97;
        public const int NO_SE_PUEDE_OPERAR_TORDELIA = -98;

        /// <summary>
        /// Although negative, -99 marks a successful reversal and maps to the same text as 0, so
        /// callers cannot read every negative value as a failure.
        /// </summary>
        public const int REVERSA_SATISFACTORIA = -99;

        /// <summary>
        /// -100 has a QueueErrors text but no table entry, so GetString returns empty for it; -101
        /// below does have an entry.
        /// </summary>
        public const int ERROR_OPERADOR_SIN_PERMISOS_METODO = -100;
        public const int ERROR_TARJETA_DTV_INVALIDA = -101;
    }
}
