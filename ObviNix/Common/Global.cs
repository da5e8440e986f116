/*
 * Central static constants for the application, grouped in nested classes: working folders under
 * the base directory, report file names, key names for settings, cookies, sessions, temp data,
 * routes and security lookups, and module type codes. Only the Directory group has behavior. Its
 * fields are computed by static initializers that call CreateDirectory, so first touching
 * Global.Directory creates folders on disk. Every other group is plain strings or ints with no
 * side effects, and all values are shared process-wide.
 */
using System.IO;

namespace ObviNix.Common
{
    /// <summary>
    /// Global itself has no members. Each nested class has its own type initializer, so reading a
    /// cookie or report name never triggers the folder creation in Directory.
    /// </summary>
    public static class Global
    {
        // File path saving
        public static class Directory
        {
            /// <summary>
            /// Each folder constant ends in a backslash because the fields below join paths by
            /// plain string concatenation rather than Path.Combine. The trailing separator is the
            /// only thing keeping one folder name apart from the next.
            /// </summary>
            private const string RootFilesName = @"Files\";
            private const string LogoProveedores = @"LogoProveedores\";
            private const string ReportesPath = @"Reportes\";
            private const string ImportacionesPath = @"Importaciones\";
            private const string LogPath = @"Logs\";
            private const string IconosRubrosPath = @"IconosRubros\";
            private const string ImportacionesPinesPath = @"Importaciones\";
            private const string ZipsPath = @"Zips\";

            /// <summary>
            /// Static field initializers run in textual order, so Root must stay first, because
            /// every field below reads it while being built. System.IO.Directory is fully qualified
            /// because this enclosing class is itself named Directory and would otherwise shadow
            /// it. CreateDirectory creates any missing folders on the path and returns the
            /// DirectoryInfo without error when the folder already exists. If it throws, for
            /// example on denied access, the exception surfaces as a TypeInitializationException
            /// and the whole class stays unusable for the process.
            /// </summary>
            public static string Root = File.Exists(Root) ? $"{System.AppDomain.CurrentDomain.BaseDirectory}{RootFilesName}" : $"{System.IO.Directory.CreateDirectory($"{System.AppDomain.CurrentDomain.BaseDirectory}{RootFilesName}").FullName}";
            /// <summary>
            /// The subfolder fields share one pattern: Root plus a folder constant, where the
            /// CreateDirectory branch yields the folder's FullName as the stored value.
            /// </summary>
            public static string LogosProveedores = File.Exists($"{Root}{LogoProveedores}") ? $"{Root}{LogoProveedores}" : $"{System.IO.Directory.CreateDirectory($"{Root}{LogoProveedores}").FullName}";
            public static string Reportes = File.Exists($"{Root}{ReportesPath}") ? $"{ System.AppDomain.CurrentDomain.BaseDirectory}{Root}{ReportesPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{ReportesPath}").FullName}";
            public static string Importaciones = File.Exists($"{Root}{ImportacionesPath}") ? $"{Root}{ImportacionesPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{ImportacionesPath}").FullName}";
            public static string LogsPath = File.Exists($"{Root}{LogPath}") ? $"{Root}{LogPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{LogPath}").FullName}";
            public static string IconosRubros = File.Exists($"{Root}{IconosRubrosPath}") ? $"{Root}{IconosRubrosPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{IconosRubrosPath}").FullName}";
            /// <summary>
            /// ImportacionesPinesPath holds the same text as ImportacionesPath, and both branches
            /// here concatenate ImportacionesPath, so this field and Importaciones point at the
            /// same folder.
            /// </summary>
            public static string ImportacionesPines = File.Exists($"{Root}{ImportacionesPinesPath}") ? $"{Root}{ImportacionesPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{ImportacionesPath}").FullName}";
            public static string Zips = File.Exists($"{Root}{ZipsPath}") ? $"{Root}{ZipsPath}" : $"{System.IO.Directory.CreateDirectory($"{Root}{ZipsPath}").FullName}";
        }

        /// <summary>
        /// These are public static fields, not const or readonly, so any code may reassign one at
        /// run time and every later reader sees the new name. Unlike const values, they are read at
        /// run time rather than copied into callers.
        /// </summary>
        public static class ReportsRDLC
        {
            /// <summary>
            /// A dotted name, not a folder path; the report entries below are bare file names with
            /// no directory part.
            /// </summary>
            public static string RDLCExternalAssemblyPath = "SYDENO.Presentation.Common.Reportes.RDLC";

            public static string CtaCteReport = "CtaCteReport.rdlc";
            public static string CtaCteCVUReport = "CtaCteCVUReport.rdlc";
            /// <summary>
            /// File names don't always follow field names. ClientesReport is
            /// 'ConsultaClientesReport.rdlc' and ListadoPinResumidoReport is
            /// 'ReporteListadoPinResumido.rdlc', so always reference the field instead of building
            /// a name from it.
            /// </summary>
            public static string ClientesReport = "ConsultaClientesReport.rdlc";
            public static string TerminalesReport = "ConsultaTerminalesReport.rdlc";
            public static string ConsultaLoteReport = "ConsultaLote.rdlc";
            public static string ListadoPinResumidoReport = "ReporteListadoPinResumido.rdlc";
            public static string ReporteListadoCargaPinDetalladoReport = "ReporteListadoCargaPinDetallado.rdlc";
            public static string InformePinesTotalesReport = "InformePinesTotales.rdlc";
            public static string InformePinesDetalladosReport = "InformePinesDetallados.rdlc";
            /// <summary>
            /// From here to the end of the class, each field is named exactly as its file without
            /// the '.rdlc' extension, for example ListadoSaldos and 'ListadoSaldos.rdlc'.
            /// </summary>
            public static string ListadoDepositos = "ListadoDepositos.rdlc";
            public static string ListadoSaldos = "ListadoSaldos.rdlc";
            public static string ListadoSaldosHistoricos = "ListadoSaldosHistoricos.rdlc";
            public static string ListadoSaldosExtendido = "ListadoSaldosExtendido.rdlc";
            public static string ListadoSaldosHistoricosExtendido = "ListadoSaldosHistoricosExtendido.rdlc";
            public static string EvolucionVentas = "EvolucionVentas.rdlc";
            public static string ListadoVentas = "ListadoVentas.rdlc";
            public static string ListadoVentasRed = "ListadoVentasRed.rdlc";
            public static string ListadoVentasTotalizadasClienteTerminal = "ListadoVentasTotalizadasClienteTerminal.rdlc";
            public static string ListadoVentasTotalizadasClienteTerminalAgrupadoCliente = "ListadoVentasTotalizadasClienteTerminalAgrupadoCliente.rdlc";
            public static string ListadoVentasArticulosClienteTerminalTotalizado = "ListadoVentasArticulosClienteTerminalTotalizado.rdlc";
            public static string ListadoVentasArticulosClienteTerminalDetallado = "ListadoVentasArticulosClienteTerminalDetallado.rdlc";
            public static string ListadoPinesRecuperados = "ListadoPinesRecuperados.rdlc";
            public static string ListadoAsignacionDescubierto = "ListadoAsignacionDescubierto.rdlc";
            public static string ListadoVentasPorDistribuidorTotalizado = "ListadoVentasPorDistribuidorTotalizado.rdlc";
            public static string ListadoVentasPorDistribuidorDetalladoArticulo = "ListadoVentasPorDistribuidorDetalladoArticulo.rdlc";
            public static string ListadoVentasPorDistribuidorDetalladoTipoArticulo = "ListadoVentasPorDistribuidorDetalladoTipoArticulo.rdlc";
            public static string ListadoVentasPorLocalidad = "ListadoVentasPorLocalidad.rdlc";
            public static string ListadoRetribucionesPorVentas = "ListadoRetribucionesPorVentas.rdlc";
            public static string ConsultaRetribucionesHijos = "ConsultaRetribucionesHijos.rdlc";
            public static string ListadoNotasCreditoDebito = "ListadoNotasCreditoDebito.rdlc";
            public static string ListadoDebitosClientes = "ListadoDebitosClientes.rdlc";
            public static string ListadoRetribucionesDetalladasCliente = "ListadoRetribucionesDetalladasCliente.rdlc";
            public static string ListadoRetribucionesGeneradas = "ListadoRetribucionesGeneradas.rdlc";
            public static string ListadoRetribucionesDetalladasArticulo = "ListadoRetribucionesDetalladasArticulo.rdlc";
            public static string ListadoRetribucionesDetalladasConTipoArticulo = "ListadoRetribucionesDetalladasConTipoArticulo.rdlc";
            public static string ListadoRetribucionesPorRol = "ListadoRetribucionesPorRol.rdlc";
            public static string ListadoSaldoOperadores = "ListadoSaldoOperadores.rdlc";
            public static string ListadoVentasPorHora = "ListadoVentasPorHora.rdlc";
            public static string OperacionesProcesadasDetalladas = "OperacionesProcesadasDetalladas.rdlc";
            public static string OperacionesProcesadasResumidas = "OperacionesProcesadasResumidas.rdlc";
            public static string ListadoDescubiertosAFecha = "ListadoDescubiertosAFecha.rdlc";
            public static string ListadoDescubiertoDeposito = "ListadoDescubiertoDeposito.rdlc";
            public static string ListadoMotivosAnulacionResumido = "ListadoMotivosAnulacionResumido.rdlc";
            public static string ListadoMotivosAnulacionDetallado = "ListadoMotivosAnulacionDetallado.rdlc";
            public static string ListadoRetribuciones = "ListadoRetribuciones.rdlc";
            public static string ListadoAccionesPines = "ListadoAccionesPines.rdlc";
            public static string ListadoAsignacionCredito = "ListadoAsignacionCredito.rdlc";
            public static string CuentaContableBalance = "CuentaContableBalance.rdlc";
            public static string ListadoVentasTipoProducto = "ListadoVentasTipoProducto.rdlc";
            public static string ListadoVentasArticulo = "ListadoVentasArticulo.rdlc";
            public static string ListadoVentasAgrupadas = "ListadoVentasAgrupadas.rdlc";
            public static string ListadoVentasDetalladas = "ListadoVentasDetalladas.rdlc";
            public static string ListadoPagosAcreditados = "ListadoPagosAcreditados.rdlc";
            public static string ListadoRetribucionesObtenidasPorHijos = "ListadoRetribucionesObtenidasPorHijos.rdlc";
            public static string ListadoRetribucionesObtenidasPorHijosProveedor = "ListadoRetribucionesObtenidasPorHijosProveedor.rdlc";
            public static string ListadoMovimientosBanco = "ListadoMovimientosBanco.rdlc";
            public static string ListadoMovimientosCuentaBancaria = "ListadoMovimientosCuentaBancaria.rdlc";
            public static string ListadoSaldosCuentasBancarias = "ListadoSaldosCuentasBancarias.rdlc";
            public static string ListadoTarjetaRecaudacion = "ListadoTarjetaRecaudacion.rdlc";
            public static string ListadoTarjetasAsignadas = "ListadoTarjetasAsignadas.rdlc";
            public static string ListadoMovimientosDepositosConciliados = "ListadoMovimientosDepositosConciliados.rdlc";
            public static string VentasDescendientes = "VentasDescendientes.rdlc";
            public static string ListadoTalonesCreditosResumen = "ListadoTalonesCreditosResumen.rdlc";
            public static string ListadoTalonesCreditosTalon = "ListadoTalonesCreditosTalon.rdlc";
            public static string HistorialReasignacionAccesorio = "HistorialReasignacionAccesorio.rdlc";
            public static string PlanillaSolicitudAccesorio = "PlanillaSolicitudAccesorio.rdlc";
            public static string PlanillaSolicitudesAccesorios = "PlanillaSolicitudesAccesorios.rdlc";
            public static string ListadoAccesorios = "ListadoAccesorios.rdlc";
            public static string ListadoVentasPorRol = "ListadoVentasPorRol.rdlc";
            public static string ListadoVentasPorRolTipoProducto = "ListadoVentasPorRolTipoProducto.rdlc";
            public static string ListadoSolicitudesAccesorios = "ListadoSolicitudesAccesorios.rdlc";
            public static string ListadoRetribucionesJerarquicas = "ListadoRetribucionesJerarquicas.rdlc";
            public static string ListadoServiciosCliente = "ListadoServiciosCliente.rdlc";
            public static string SolicitudesAccesorios = "SolicitudesAccesorios.rdlc";
            public static string ConsultaDetalladaOperacion = "ConsultaDetalladaOperacion.rdlc";
            public static string ConsolaDepositos = "ConsolaDepositos.rdlc";
            public static string ListadoRecibosCobrados = "ListadoRecibosCobrados.rdlc";
            public static string ListadoDebitosAccesorios = "ListadoDebitosAccesorios.rdlc";
            /// <summary>
            /// These ten comparativas entries combine five groupings (none, PorCuenta, PorArticulo,
            /// PorTipoArticulo, PorCuentaTipoArticulo) with or without the MesesSeleccionados
            /// suffix, giving one file per combination.
            /// </summary>
            public static string ListadoVentasComparativasTotalizado = "ListadoVentasComparativasTotalizado.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorCuenta = "ListadoVentasComparativasTotalizadoPorCuenta.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorArticulo = "ListadoVentasComparativasTotalizadoPorArticulo.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorTipoArticulo = "ListadoVentasComparativasTotalizadoPorTipoArticulo.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorCuentaTipoArticulo = "ListadoVentasComparativasTotalizadoPorCuentaTipoArticulo.rdlc";
            public static string ListadoVentasComparativasTotalizadoMesesSeleccionados = "ListadoVentasComparativasTotalizadoMesesSeleccionados.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorCuentaMesesSeleccionados = "ListadoVentasComparativasTotalizadoPorCuentaMesesSeleccionados.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorArticuloMesesSeleccionados = "ListadoVentasComparativasTotalizadoPorArticuloMesesSeleccionados.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorTipoArticuloMesesSeleccionados = "ListadoVentasComparativasTotalizadoPorTipoArticuloMesesSeleccionados.rdlc";
            public static string ListadoVentasComparativasTotalizadoPorCuentaTipoArticuloMesesSeleccionados = "ListadoVentasComparativasTotalizadoPorCuentaTipoArticuloMesesSeleccionados.rdlc";
            public static string ListadoServiceChargeDetallado = "ListadoServiceChargeDetallado.rdlc";
            public static string ListadoServiceChargeEvolucion = "ListadoServiceChargeEvolucion.rdlc";
            public static string ListadoServiceChargeEvolucionRed = "ListadoServiceChargeEvolucionRed.rdlc";
            public static string ListadoServiceChargePorCuenta = "ListadoServiceChargePorCuenta.rdlc";
            public static string ListadoOperacionesPim = "ListadoOperacionesPim.rdlc";
            public static string ListadoSaldoImportado = "ListadoSaldoImportado.rdlc";
            public static string ListadoGastosDepositosBancarios = "ListadoGastosDepositosBancarios.rdlc";
            public static string CierreTurnoRed = "CierreTurnoRed.rdlc";
            public static string ListadoCashoutResimple = "ListadoCashoutResimple.rdlc";
        }

        /// <summary>
        /// Setting names for error mail, SMTP and the environment. The constant names don't match
        /// their text in every case: MAIL_FROM is 'mailErrorFrom' and ENTORNO is 'NombreEntorno',
        /// so a lookup uses the text, not the identifier.
        /// </summary>
        public static class AppStartErrorKeys
        {
            /// <summary>
            /// Being const, these strings are copied at compile time into every assembly that uses
            /// them, so an edited value takes effect there only after those assemblies are rebuilt.
            /// </summary>
            public const string MAIL_FROM = "mailErrorFrom";
            public const string MAIL_TO = "mailErrorTo";
            public const string SMTPPORT = "SMTPPORT";
            public const string SMTPHOST = "SMTPHOST";
            public const string SMTPFROM = "SMTPFROM";
            public const string SMTPENASSL = "SMTPENASSL";
            /// <summary>
            /// Only the name of the password setting is held here, not the password.
            /// </summary>
            public const string SMTPPASS = "SMTPPASS";
            public const string SMTPUSRNAM = "SMTPUSRNAM";
            public const string ENTORNO = "NombreEntorno";
        }

        /// <summary>
        /// TERMINAL_COOKIE has the same text, 'Terminal', as SessionsKeys.TERMINAL_SESSION, so a
        /// search for that string finds both the cookie key and the session key.
        /// </summary>
        public static class CookiesKey
        {
            public const string TERMINAL_COOKIE = "Terminal";
            public const string TERMINAL_CODIGO_COOKIE = "CodTerminal";
            public const string TERMINAL_NOMBRE_COOKIE = "Nombre";
            public const string TERMINAL_ID_COOKIE = "TerminalID";
            public const string PERFIL_ACTUAL_COOKIE_ADM = "PerfilActualAdm";
            public const string PERFIL_ACTUAL_COOKIE_RED = "PerfilActualRed";
            /// <summary>
            /// The ID variants are composite format strings:
            /// string.Format(PERFIL_ACTUAL_ID_COOKIE_ADM, 7) yields 'PerfilActualAdm7', giving one
            /// key per id. The plain PERFIL_ACTUAL_COOKIE_ADM has no placeholder.
            /// </summary>
            public const string PERFIL_ACTUAL_ID_COOKIE_ADM = "PerfilActualAdm{0}";
            public const string PERFIL_ACTUAL_ID_COOKIE_RED = "PerfilActualRed{0}";
            public const string ACCESO_DOCUMENTACION = "DocumentacionApi";
        }

        /// <summary>
        /// These are integer codes rather than an enum, so any int is accepted where they are
        /// expected. The values 1, 2 and 3 must stay distinct for the three kinds to be told apart.
        /// </summary>
        public static class ModulesType
        {
            public const int MENU_ACTION = 1;
            public const int MENU_ITEM = 2;
            public const int ACTION = 3;
        }

        public static class RouteParam
        {
            /// <summary>
            /// The string is the route parameter name itself. Renaming the field changes nothing at
            /// run time, but editing the text changes which route value is addressed.
            /// </summary>
            public const string Controller = "controller";
            public const string Action = "action";
        }

        /// <summary>
        /// Setting names rather than key material: SECRET_KEY is the text 'SecretKey', the name a
        /// value is found under.
        /// </summary>
        public static class SecurityKeys
        {
            public const string SECRET_KEY = "SecretKey";
            public const string SECRET_MULTIPLICATOR = "SecretMultiplicatorChar";
        }

        /// <summary>
        /// Llaves que se usan para obtener los datos de sesiones y cookies.
        /// </summary>
        public static class SessionsKeys
        {
            /// <summary>
            /// Sessión que guarda los datos del usuario logueado
            /// </summary>
            public const string USER_SESSION = "Usuario";

            /// <summary>
            /// Sessión que guarda los datos de la terminal seleccionado por el usuario
            /// </summary>
            public const string TERMINAL_SESSION = "Terminal";

            /// <summary>
            /// These three keys lack summaries but follow the same rule as the two above. A session
            /// entry is found only by this exact text, so two keys with equal text would share one
            /// entry.
            /// </summary>
            public const string ANCESTROS_IDS_SESSION = "AncestrosIDs";
            public const string TOKEN = "Token";
            public const string ACCOUNT = "Account";
        }

        public static class TempDataKey
        {
            /// <summary>
            /// The single TempData key. Its text equals the Alerts property name of
            /// IApplicationContextGeneric, but nothing in this class ties the two together.
            /// </summary>
            public const string ALERT_KEY = "Alerts";
        }
    }
}
