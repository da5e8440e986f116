/*
 * Defines the error codes the web API reports, a contiguous run of negative integers from -200 to
 * -249 with one constant per value. WebApiEquivalencias maps internal InfinitoErrors codes onto
 * these values and falls back to ERROR_INESPERADO when a code has no mapping.
 */
namespace ObviNix.Core.Cross.Constantes
{
    public class InfinitoErrorsWebApi
    {
        /// <summary>
        /// -200 is what WebApiEquivalencias.Get returns for any code absent from its table, so it
        /// also stands for every internal code that was never mapped.
        /// </summary>
        public const int ERROR_INESPERADO = -200;
        /// <summary>
        /// This code and others with no entry in the initial WebApiEquivalencias table, such as
        /// -205 or -218 to -222, are not produced by that lookup and are reached by referencing the
        /// constant directly.
        /// </summary>
        public const int NO_HAY_COMPROBANTES = -201;
        public const int FALTA_SALDO = -202;
        public const int NO_PERMISOS_CLIENTE = -203;
        public const int NO_EXISTE_TERMINAL = -204;
        public const int CREDITO_ASIGNADO_IGUAL = -205;
        public const int TERMINAL_INHABILITADA = -206;
        public const int FALTAN_DATOS_OBLIGATORIOS = -207;
        public const int LOGIN_USER_0001 = -208; //USUARIO O CONTRASEÑA INVALIDO
        public const int LOGIN_USER_0002 = -209; //USUARIO BLOQUEADO
        public const int LOGIN_USER_0003 = -210; //INGRESE CONTRASEÑA
        public const int LOGIN_USER_0004 = -211; //INGRESE DNI
        public const int LOGIN_USER_0005 = -212; //INGRESE IMEI
        public const int LOGIN_USER_0006 = -213; //INGRESE N° DE LINEA
        public const int LOGIN_USER_0007 = -214; //INGRESE LA CLAVE DE PROTECCIÓN
        public const int LOGIN_USER_0008 = -215; //INGRESE LA CUENTA
        public const int LOGIN_USER_0009 = -216; //INGRESE LA CUENTA
        public const int LOGIN_USER_0010 = -217; //INGRESE LA CUENTA
        public const int INCOHERENCIAS_RETRIBUCIONES = -218;
        public const int PADRE_ENTRE_HIJOS = -219;
        public const int NO_HAY_RECIBOS = -220;
        public const int INGRESE_MOTIVO_COMPROBANTE = -221;
        public const int REIMPRESION_NO_APROBADA = -222;
        public const int FALTA_CUENTA = -223;
        public const int REINSTALAR_TERMINAL = -224;
        public const int USUARIO_EXISTENTE = -225;
        public const int FOMRATO_INCORRECTO_NOMBRE_TERMINAL = -226;
        public const int NOMBRE_TERMINAL_EXISTENTE = -227;
        public const int REQUEST_ID_REPETIDO = -228;
        public const int FALTA_PERFIL_ROL = -229;
        public const int RECIBO_SIMILAR_RECIENTE = -230;
        public const int SOLICITUDES_CAMBIOS_PENDIENTES = -231;
        public const int SOLICITUD_MIGRACION_PENDIENTE = -232;
        public const int CUENTA_YA_MIGRADA = -233;
        public const int TERMINAL_SIN_LINEA = -234;
        public const int RECARGA_INEXISTENTE = -235;
        public const int CUIT_INVALIDO = -236;
        public const int RETRIB_SUPERA_MAXIMO = -237;
        public const int RETRIB_HIJOS_MAYOR = -238;
        public const int RETRIB_INCONSISTENCIA = -239;
        public const int CUENTA_INEXISTENTE = -240;
        public const int MAS_UNA_CUENTA = -241;
        public const int IMPORTE_INVALIDO = -242;
        public const int NRO_TRANSC_DEP_INCORRECTO = -243;
        public const int LOGIN_TERMINAL_0001 = -244; //"TERMINAL INEXISTENTE",
        public const int LOGIN_TERMINAL_0002 = -245; //"INGRESE EL IMEI",
        public const int LOGIN_TERMINAL_0003 = -246; //"INGRESE LA LINEA",
        public const int LOGIN_TERMINAL_0004 = -247; //"INGRESE EL USUARIO",
        public const int LOGIN_TERMINAL_0005 = -248; //"INGRESE LA JAVA VERSION",
        /// <summary>
        /// The run ends at -249; continuing with -250 keeps the codes distinct from each other and
        /// clear of the 0 to -101 range used by ExternalServicesErros.
        /// </summary>
        public const int LOGIN_TERMINAL_0006 = -249; //"INGRESE EL APP VERSION"

    }
}
