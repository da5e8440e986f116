/*
 * Holds the Spanish messages shown for the results of external services, one field per outcome.
 * QueueErrorsEquivalencias pairs ExternalServicesErros codes with these texts, and a field's name
 * does not always match the name of the code it is paired with. Most fields are const, so their
 * values are copied into the calling code at compile time. The group from REVERSA_EXPIRADA to
 * ERROR_AL_COMPLETAR_LA_CARGA is static and can be reassigned.
 */
namespace ObviNix.Core.Cross
{
    public class QueueErrors
    {
        public const string ESTADO_ART_NOTIFICADO = "";
        public const string ESTADO_ART_INHABILITADO = "El articulo no se encuentra disponible";
        /// <summary>
        /// These static fields are read when the QueueErrorsEquivalencias table is first built, and
        /// the table keeps the string it received then, so reassigning a field later does not
        /// change what GetString returns.
        /// </summary>
        public static string REVERSA_EXPIRADA = "Expiró el tiempo para reversar, no se puede realizar la operación";
        public static string ATRIBUTOS_ANTINA_INVALIDOS = "No se encontro ningun cliente asociado al Codigo / Atributos Invalidos";
        /// <summary>
        /// The pack, token and ticket messages in this group have no entry in the initial
        /// equivalence table, so QueueErrorsEquivalencias.GetString does not return them; code must
        /// reference them directly.
        /// </summary>
        public static string PACK_ANTINA_DESCONOCIDO = "Pack Antina desconocido";
        public static string TOKEN_INVALIDO = "Codigo de seguridad invalido";
        public static string TARJETA_BLOQUEADA = "Tarjeta Inhabilitada";
        public static string TARJETA_INEXISTENTE = "Tarjeta no registrada";
        public static string TARJETA_INVALIDA = "No es posible cargar esta tarjeta, por favor intente con otra";
        public static string TICKET_NO_ENCONTRANDO = "Ticket no encontrado";
        /// <summary>
        /// Same text as CASH_USUARIO_INEXISTENTE, so the message alone cannot tell which service
        /// rejected the user; only the code can.
        /// </summary>
        public static string SOLUPARKING_USUARIO_INEXISTENTE = "Usuario inexistente";
        public static string SOLUPARKING_VARIOS_USUARIOS = "Se encontro mas de un usuario con ese dato. Ingrese otro";
        public static string ERROR_AL_REALIZAR_LA_CARGA = "No pudimos hacer la carga, por favor intente nuevamente";
        public static string ERROR_AL_COMPLETAR_LA_CARGA = "No es posible completar la carga. Error interno. Contactar al administrador";



        // En caso de agregar algun mensaje mas, ver Equivalencias

        public const string IMPORTE_INVALIDO_MINIMO = "El importe ingresado es inferior al mínimo permitido";
        public const string IMPORTE_INVALIDO_MAXIMO = "El importe ingresado es superior al máximo permitido";
        public const string NO_HAY_OPERADOR_ACTIVO = "En este momento no se puede realizar la operación.Por favor intente mas tarde";
        public const string SALDO_INSUFICIENTE = "El Saldo de su cuenta es insuficiente";
        public const string OPERACIONES_PENDIENTES = "Hay una operación reciente para esa linea, aguarde unos minutos";
        public const string IMPORTE_CERO = "No puede hacer cargas sin valor en ese Artículo";
        public const string PREFIJO_VACIO = "El prefijo es obligatorio";
        public const string NUMERO_VACIO = "El número de línea es obligatorio";
        public const string NUMERO_INVALIDO = "Verifique que el número con el prefijo sumen diez dígitos";
        public const string IMPORTE_INVALIDO = "El importe ingresado no es válido";
        public const string RECARGA_SATISFACTORIA = "La operación se realizó satisfactoriamente";
        public const string RECARGA_RECHAZADA = "La operación fue rechazada";
        public const string RECARGA_SINRESPUESTA = "No se obtuvo respuesta para la operación solicitada. Consulte el estado de la operación.";
        public const string NUMERO_TRANSACCION_EXTERNO_DUPLICADO = "El numero de transaccion externo ya existe.";
        /// <summary>
        /// Paired with code -17, while -31 gets the separate text defined further down under a
        /// similar name.
        /// </summary>
        public const string USUARIO_LANVENIX_INVALIDO = "Usuario de LanveNix Inválido";
        public const string LOGEO_INVALIDO = "Error al procesar el login. Error de usuario o clave o cuenta inactiva";
        public const string ERROR_SISTEMA = "Ha ocurrido un error interno de la plataforma. Consulte la operación";
        public const string PARAMETROS_REQUERIDOS = "Faltan parametros. Verifique";
        public const string ID_TRANSACCION_INVALIDO = "No existe una operación con el identificador de transacción indicado";
        public const string VENTA_PIN_INVALIDA = "El pin no pudo ser vendido. Usted no esta habilitado para vender el articulo o no existe stock";
        public const string ID_ARTICULO_DESCONOCIDO = "El Articulo indicado no existe o no esta operativo";
        public const string LINEA_INVALIDA = "Linea Invalida";
        public const string BOLETA_YA_COBRADA = "Factura ya cobrada. Verifique";
        public const string ATRIBUTOS_DIRECTV_INVALIDOS = "Atributos de recarga DirecTV Invalidos";
        /// <summary>
        /// This field and the next are paired with codes -29 and -30, whose names differ from these
        /// field names.
        /// </summary>
        public const string COBRANZA_RECHAZADA = "La cobranza fue rechazada";
        public const string ERROR_LONGITUD_CODIGO_BARRA_COBRO = "Error en longitud de codigo de barras";

        public const string ERROR_LANVENIX_USUARIO_INVALIDO = "Usuario Eliminado/Inexistente";
        public const string ERROR_LANVENIX_USUARIO_SIN_EQUIPO = "Usuario Sin Equipo";
        public const string CUENTA_INHABILITADA_PARA_ARTICULO = "El articulo no esta habilitado para su cuenta";

        public const string COBRANZA_NO_ENCONTRADA = "Cobranza no encontrada";
        public const string FACTURA_VENCIDA = "Factura Vencida";
        public const string FACTURA_NO_HABILITADA_PARA_LA_COBRANZA = "Factura no habilitada para la cobranza";
        public const string NO_CORRESPONDE_BOLETA_CARGA_MANUAL = "No corresponde boleta carga manual";
        /// <summary>
        /// No table entry uses this text, so code -39 maps to nothing and GetString returns empty
        /// for it.
        /// </summary>
        public const string NO_SE_ENCONTRARON_VENTAS = "No se encontraron ventas";
        public const string EDENOR_NO_SE_ENCUENTRA_MEDIDOR = "No se encuentra el medidor indicado";

        /// <summary>
        /// Identical to RECARGA_SATISFACTORIA, so a caller must look at the code, -99 against 0, to
        /// tell a reversal from a charge.
        /// </summary>
        public const string REVERSA_SATISFACTORIA = "La operación se realizó satisfactoriamente";

        /// <summary>
        /// Not paired with any ExternalServicesErros code in the equivalence table.
        /// </summary>
        public const string ERROR_LONGITUD_TARJETA_TORDELIA = "El numero de tarjeta es inválido";

        public const string CASH_USUARIO_INEXISTENTE = "Usuario inexistente";

        public const string LINEA_SUSPENDIDA = "Linea Suspendida";

        public const string REINTENTAR_REVERSA = "Ocurrió un error y no se obtuvo respuesta, por favor, intente la operación de Reversa";

        /// <summary>
        /// REVERSA_NO_DISPONIBLE and REVERSA_YA_REALIZADA correspond by name to -73 and -74, which
        /// have no table entry, so GetString returns empty for those codes.
        /// </summary>
        public const string REVERSA_NO_DISPONIBLE = "La reversa no se encuentra disponible para el tipo de operacion";

        public const string REVERSA_YA_REALIZADA = "La reversa ya fue realizada para la operacion indicada";

        public const string ERROR_FORMATO_FECHA = "Error en el formato de la fecha del Aux2 (yyyy-MM-dd HH:mm:ss)";

        /// <summary>
        /// This message and the next have no table entry, so codes -76 and -77 get an empty string
        /// from GetString and these texts are reached only by direct reference.
        /// </summary>
        public const string CASH_LIMITES_SUPERADOS = "Hola!! para continuar operando con Dalrolix debemos validar tu identidad; ingresa a configuración, validación de identidad y seguí los pasos; si ya te había validado, comunicate con nosotros desde la App: Mis mensajes";

        public const string CASH_ADVERTENCIA_LIMITES_ALCANZADOS = "Para tu seguridad necesitamos contactarte. Por favor comunícate con nosotros a través de: Mis mensajes o por WhatsApp al 11 5 555 0100 o mail a hola@dalrolix.example";

        /// <summary>
        /// Corresponds by name to -100, which has no table entry; the card message below is mapped,
        /// from -101.
        /// </summary>
        public const string ERROR_OPERADOR_SIN_PERMISOS_METODO = "Error. No tiene permisos para realizar la operación";

        public const string ERROR_TARJETA_DTV_INVALIDA = "Número de tarjeta inválida";

        /// <summary>
        /// The terminal accessory and attribute messages from here on have no ExternalServicesErros
        /// code of their own and no entry in the equivalence table.
        /// </summary>
        public const string ACCESORIO_TORDELIA_INEXISTENTE = "No esta dado de alta el accesorio Tordelia Dongle para la terminal";
        public const string TORDELIA_UBICACION_INEXISTENTE = "No esta dado de alta el atributo Ubicacion para esta terminal";
        public const string TORDELIA_POSID_INEXISTENTE = "No esta dado de alta el atributo POSID para esta terminal";

        public const string TORDELIA_UBICACION_VALOR_INVALIDO = "El valor del atributo Ubicacion no tiene un valor valido";
        public const string TORDELIA_POSID_VALOR_INVALIDO = "El valor del atributo POSID no tiene un valor valido";


    }
}
