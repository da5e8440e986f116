/*
 * Collects shared constants: an installer location, numeric limits, a query-string parameter name,
 * a marker string, four ticket templates and coordinate bounds. The templates hold tokens starting
 * with @ that a caller replaces with live values, and each template line ends in "\n\r", which is
 * a line feed followed by a carriage return. Every member is const, so its value is copied into
 * each calling assembly at compile time, and a change needs those assemblies rebuilt too.
 */
namespace ObviNix.Core.Cross.Constantes
{
    public static class Constantes
    {
        public const string FolderAplicacionGestionImpresion = "http://printapp.example/downloads/InfinitPlatformApp/InfinitPlatform.msi";

        public const int NOTIFICARATODOS = 0;

        /// <summary>
        /// The limit is counted in characters, not bytes.
        /// </summary>
        public const int LimiteCaracteresMensajesTipoTerminal = 2000;

        public const int LimiteSelectTop = 50;

        public const int LimiteSelectTopTerminales = 100;

        public const string ServiciosExternosKey = "YOUR_EXTERNAL_SERVICES_KEY";

        public const string QueryStringParametroNoReprocesa = "reloginSessionExpired";

        public const string TicketCobroExpress = "@NOMBRETERMINAL\n\r" +
                                                  "@NROCLIENTE\n\r" +
                                                  "@NOMBRECLIENTE\n\r" +
                                                  "@NOMBRESISTEMA\n\r\n\r" +
                                                  "  Cobro por cuenta y orden de\n\r" +
                                                  "  Tinsa S.A.@CUENTAYORDEN\n\r\n\r" +
                                                  "@NOMBREARTICULO\n\r" +
                                                  "Sucursal: @IDCUENTA  Puesto: @IDTERMINAL\n\r" +
                                                  "Fecha: @FECHA  Hora: @HORA\n\r" +
                                                  "Cajero: @IDUSUARIO  Trans:@IDCOLA\n\r" +
                                                  "Transacción online: @NROOPERACION\n\r" +
                                                  "@TARJETA@TERMINAL@ID@FACTURA@NROCONTROL@NROREF\n\r" +
                                                  "Importe: @IMPORTE\n\r\n\r" +
                                                  "Forma pago: EFECTIVO\n\r" +
                                                  "Clave seg: @CODVALIDACION\n\r" +
                                                  "  TICKET VALIDO SIN INTERVENCION\n\r" +
                                                  "@LINEAPUNTEADASUPERIOR @COMPROBANTEVALIDO @TEXTOGUARDARCOBRANZA \n\r" +
                                                  "----------------------------------------\n\r" +
                                                  "CB: @CODIGOBARRA@GASTOPORSERVICIO";

        public const string TicketRapiPago = "Terminal: @NOMBRETERMINAL\n\r" +
                                              "Cuenta: @NROCLIENTE @NOMBRECLIENTE\n\r\n\r" +
                                              "@TICKETORIGINAL\n\r\n\r" +
                                              "Agente oficial Rapipago\n\r\n\r" +
                                              "@GASTOPORSERVICIO";

        /// <summary>
        /// The double @ on each side sets this marker apart, and it contains none of the ticket
        /// tokens.
        /// </summary>
        public const string VALIDAR_APP_IMPRESION_KEY = "@@PRINTAPPVALIDATOR@@";

        public const string TicketCierreTurno = "Cierre de Turno\n\r\n\r" +
                                                "Fecha desde: @FECHADESDE\n\r" +
                                                "Fecha Hasta: @FECHAHASTA\n\r\n\r" +
                                                "Terminal: @TERMINAL\n\r" +
                                                "Usuario: @USUARIO\n\r\n\r" +
                                                "@DETALLESaldo Al Cierre: @SALDOCIERRE \n\r" +
                                                "@FECHAACTUAL";

        public const string TicketCierreTurnoCuenta = "Cierre de Turno\n\r\n\r" +
                                                "Fecha desde: @FECHADESDE\n\r" +
                                                "Fecha Hasta: @FECHAHASTA\n\r\n\r" +
                                                "Cuenta: @CUENTA\n\r" +
                                                "@DETALLESaldo Al Cierre: @SALDOCIERRE \n\r" +
                                                "@FECHAACTUAL";


        //GEO
        public const double LONG_MAX = 180;
        /// <summary>
        /// These are bounds in degrees: a longitude must lie within -180 to 180 and a latitude
        /// within -90 to 90, so a latitude of -91 is out of range.
        /// </summary>
        public const double LONG_MIN = -180;
        public const double LAT_MIN = -90;
        public const double LAT_MAX = 90;

    }
}
