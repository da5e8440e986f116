/*
 * Maps named error conditions to negative integer codes, so code can return or compare a plain int
 * and refer to the condition by name. Every value lies between -100 and -166, so each code differs
 * from any zero or positive result. The codes run downward in declaration order. The LOGIN_USER,
 * LOGIN_TERMINAL, LOGIN_WAP and FORGOT_MY_PASS groups number their members with a four-digit
 * suffix.
 */
namespace ObviNix.Core.Cross.Constantes
{
    public static class InfinitoErrors
    {
        /// <summary>
        /// The first code is -100, and later codes continue below it, down to -166.
        /// </summary>
        public const int DEBE_SELECCIONAR_CSV = -100;
        public const int MONTO_CON_COMAS = -101;
        public const int CODIGO_VALIDACION_INCORRECTO = -102;
        public const int FALTA_SALDO = -103;
        public const int DESCUBIERTO_INFERIOR_CERO = -104;

        public const int CANTIDAD_PINES_INFERIOR_CARGADOS = -105;
        public const int PINES_EXISTENTES = -106;
        public const int FALTA_VERIFICAR_PINES = -107;

        public const int NO_PUEDE_REALIZAR_OPERACION_REINTENTE = -108;
        public const int USUARIO_INEXISTENTE_ELIMINADO = -109;
        public const int CAMBIO_ESTADO_OPERACION = -110;
        public const int CAMBIO_ESTADO_INVALIDO_OPERACION = -111;
        public const int OPERACION_INVALIDA_FECHA_OPERACION = -112;
        public const int TERMINAL_TIENE_EXCEPCION = -113;
        public const int TERMINAL_INHABILITADO = -114;
        public const int RESETEAR_TERMINAL_INHABILITADO = -115;
        public const int CUENTA_NO_CREDITO_PENDIENTE = -116;

        /// <summary>
        /// Suffix n maps to -116 - n, so LOGIN_USER_0001 is -117 and LOGIN_USER_0010 is -126.
        /// </summary>
        public const int LOGIN_USER_0001 = -117;
        public const int LOGIN_USER_0002 = -118;
        public const int LOGIN_USER_0003 = -119;
        public const int LOGIN_USER_0004 = -120;
        public const int LOGIN_USER_0005 = -121;
        public const int LOGIN_USER_0006 = -122;
        public const int LOGIN_USER_0007 = -123;
        public const int LOGIN_USER_0008 = -124;
        public const int LOGIN_USER_0009 = -125;
        public const int LOGIN_USER_0010 = -126;

        public const int FORGOT_MY_PASS_0001 = -127;
        public const int FORGOT_MY_PASS_0002 = -128;

        /// <summary>
        /// Suffix n maps to -128 - n, so LOGIN_TERMINAL_0001 is -129 and LOGIN_TERMINAL_0006 is
        /// -134.
        /// </summary>
        public const int LOGIN_TERMINAL_0001 = -129;
        public const int LOGIN_TERMINAL_0002 = -130;
        public const int LOGIN_TERMINAL_0003 = -131;
        public const int LOGIN_TERMINAL_0004 = -132;
        public const int LOGIN_TERMINAL_0005 = -133;
        public const int LOGIN_TERMINAL_0006 = -134;

        public const int NO_PERMISOS_CLIENTE = -135;

        public const int NRO_CUENTA_YA_ASIGNADO = -136;

        public const int SUMA_IMPORTES_0 = -137;

        public const int PAIS_CON_PROVINCIAS = -138;

        public const int EXISTE_LECTOGRABADOR_ID = -139;

        public const int TERMINAL_EXISTE_NOMBRE = -140;

        public const int CREDITO_ASIGNADO_IGUAL = -141;

        /// <summary>
        /// Suffix n maps to -141 - n, so LOGIN_WAP_0004 is -145.
        /// </summary>
        public const int LOGIN_WAP_0001 = -142;
        public const int LOGIN_WAP_0002 = -143;
        public const int LOGIN_WAP_0003 = -144;
        public const int LOGIN_WAP_0004 = -145;

        public const int SOLICITUDES_CAMBIOS_PENDIENTES = -146;

        /// <summary>
        /// This code sits outside its group's run. The other LOGIN_USER codes end at -126, and -127
        /// already belongs to FORGOT_MY_PASS_0001, so the suffix formula of that group gives a
        /// different value here.
        /// </summary>
        public const int LOGIN_USER_0011 = -147;

        public const int SOLICITUD_MIGRACION_PENDIENTE = -148;
        public const int CUENTA_YA_MIGRADA = -149;

        public const int TERMINAL_SIN_LINEA = -150;
        public const int NO_EXISTE_TERMINAL = -151;

        public const int RECIBO_SIN_CREDITO = -152;

        public const int DTE_SOLO_UNA_CUENTA = -153;

        public const int DTE_SOLO_PVP = -154;

        public const int IMPORTE_INVALIDO = -155;

        public const int NRO_TRANSC_DEP_INCORRECTO = -156;
        public const int DESCUBIERTO_UTILIZADO = -157;

        public const int LECTOGRABADOR_TERMINAL_REPETIDA_ID = -158;

        public const int CREDITO_ASIGNADO_DEBE_MAYOR_0 = -159;

        public const int LECTOGRABADOR_PIN_INVALIDO = -160;

        public const int SALDO_FIJO_INFERIOR_CERO = -161;


        public const int LECTOGRABADOR_OBSERVACION_MAX_CHARS = -162;
        public const int MOVIMIENTO_NO_PENDIENTE = -163;
        public const int LECTOGRABADOR_LGID_YA_EXISTE = -164;
        public const int LECTOGRABADOR_CUENTA_NO_EXISTE = -164;

        public const int RECIBO_EXISTENTE = -165;

        /// <summary>
        /// At -166, this is the lowest code in the set.
        /// </summary>
        public const int ASIGNACION_CREDITO_EXISTENTE = -166;
    }
}
