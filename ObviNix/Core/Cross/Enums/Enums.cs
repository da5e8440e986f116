/*
 * Groups the application's enumerations as nested types inside three static classes, so code
 * refers to them as Enums.X, EnumsCash.X or EnumsSPK.X. Several members carry Description or
 * Display attributes whose text holds accents and spaces that identifiers cannot; reflection reads
 * that text, which is why both attribute namespaces are imported. An enum with a member valued 0
 * gets that member as its default. The other enums default to an unnamed 0, which Enum.IsDefined
 * reports as undefined.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ObviNix.Core.Cross.Enums
{
    public static class Enums
    {
        /// <summary>
        /// No member is 0, so an uninitialised AccionesPin holds 0 and matches none of these five
        /// actions.
        /// </summary>
        public enum AccionesPin
        {
            Recupero = 1,
            Anulado = 2,
            Vendido = 3,
            Carga = 4,
            Reimpresion = 5
        }

        /// <summary>
        /// The labels live in DescriptionAttribute and are read through the member's FieldInfo.
        /// ToString() still yields the identifier, for example CodigoMovistar.
        /// </summary>
        public enum AtributosCuentaImportacion
        {
            [Description("Código de Movistar")]
            CodigoMovistar = 1,
            [Description("Código de Personal")]
            CodigoPersonal = 2,
            [Description("Número de Orden")]
            NumeroDeOrden = 3,
            [Description("Código Externo")]
            CodigoExterno = 4,
            [Description("Latitud")]
            Latitud = 5,
            [Description("Logitud")]
            Longitud = 6,
        }

        public enum ControlsMonitoreo
        {
            CargasProcesarInterior = 1,
            CargasAuditarInterior = 2,
            CargasProcesoInterior = 3,
            ReimpresionesNoAtenInterior = 4,
            RelacionAnulAprobInterior = 5,
            ActividadTerminalesInterior = 6,
            VentasUltimaHoraInterior = 7,
            ActividadTerminalesPorTipoInterior = 8,
            EvolucionSemanalInterior = 9,
            RelacionConDiaSemanaAnteriorInterior = 10
        }

        /// <summary>
        /// Numbered like System.DayOfWeek, with Sunday as 0 and Monday as 1, so a direct cast
        /// works. For example, a DateTime falling on a Wednesday has DayOfWeek value 3, which casts
        /// to Miercoles.
        /// </summary>
        public enum DiaDeLaSemana
        {
            Lunes = 1,
            Martes = 2,
            Miercoles = 3,
            Jueves = 4,
            Viernes = 5,
            Sabado = 6,
            Domingo = 0
        }

        public enum EstadoLotesFiltro
        {
            TODOS = 0,
            Pendiente = 1,
            Publicado = 2,
            Anulado = 3,
        }

        public enum FiltroBusquedaCliente
        {
            Todos = 0,
            Hijos = 1,
            Descendientes = 2,
            Ancestros = 3
        }

        /// <summary>
        /// The labels use Display with Name, so they are read through DisplayAttribute.GetName().
        /// </summary>
        public enum ModuleType
        {
            [Display(Name = "Acción e Item de  Menú")]
            Modulo = 1,

            [Display(Name = "Item de Menú sin Acción")]
            ItemDeMenu = 2,

            [Display(Name = "Acción fuera del Menú")]
            Acción = 3
        }

        /// <summary>
        /// Declared over int with gaps: 15, 16, 20, 29, 42 to 52 and 55 are missing. Iterate with
        /// Enum.GetValues rather than a numeric loop. Casting a missing number such as 15 yields an
        /// undefined value.
        /// </summary>
        public enum ParamCategoryEnum : int
        {
            Generals = 11,
            DepositStateTypes = 12,
            ReceiptTypes = 13,
            FileSavedPaths = 14,
            PinsStates = 17,
            BatchStates = 18,
            Roles = 19,
            PinActionTypes = 21,
            PinRequestTypes = 22,
            PinRequestStates = 23,
            BankMovementStates = 24,
            MessageReadingTypes = 25,
            MessageStates = 26,
            BankMovementTypes = 27,
            SaleReceiptTypes = 28,
            PaymentTypes = 30,
            PrinterTypes = 31,
            ProductTypes = 32,
            AccountStates = 33,
            BannerTargets = 34,
            BannerTypes = 35,
            MessageTypes = 36,
            ConnectionTypes = 37,
            TerminalTypes = 38,
            Profiles = 39,
            RetributionTypes = 40,
            ManualInputDataTypes = 41,
            ArticleStates = 53,
            AccountTypes = 54,
            ServerTypes = 56,
            SettlementTypes = 57,
            CompanyLogos = 58,
            TerminalAttributes = 59,
            ScheduledJobs = 60,
            ScheduledJobStates = 61,
            ScheduledJobExecutionResults = 62,
            ArticleIDs = 63,
            ChangeRequestStates = 64,
            TordeliaApp = 65
        }

        public enum Prestadora
        {
            Personal = 1,
            Movistar = 2,
            Claro = 3
        }

        public enum SiNoTodos
        {
            Si = 1,
            No = 2,
            Todos = 0
        }

        /// <summary>
        /// The values are +1 and -1, so a sign can be applied by multiplying. For example, 250 *
        /// (int)Signo.Negativo gives -250.
        /// </summary>
        public enum Signo
        {
            Positivo = 1,
            Negativo = -1
        }

        public enum TordeliaActionTypeEnum
        {
            OpenShift = 1,
            CloseShift = 2
        }

        /// <summary>
        /// Numbered 1 to 4 with no 0, so default(TordeliaQueueState) is not Created.
        /// </summary>
        public enum TordeliaQueueState
        {
            Created = 1,
            ToProcess = 2,
            Processing = 3,
            Processed = 4
        }

        public enum TordeliaQueueType
        {
            Charge = 1,
            AnnulCharge = 2
        }

        public enum TordeliaReaderRecorderStateEnum
        {
            Stock = 1,
            Assigned = 2,
            ToRepair = 3,
            InRepair = 4,
            TheftLoss = 5,
            ClaimSupport = 6,
            NSSABlocked = 7,
        }

        public enum TordeliaReaderRecorderZoneEnum
        {
            National = 1,
            Amba = 2,
            Mix = 3
        }

        /// <summary>
        /// The text is set through Display's Description property, not Name, so it is read with
        /// GetDescription(); GetName() returns null for these members.
        /// </summary>
        public enum TipoAccionControlMasivoRetribucion
        {
            [Display(Description = "Ajuste Masivo")]
            AjusteMasivo = 1,
            [Display(Description = "Copia")]
            Copia = 2,
            [Display(Description = "Mover")]
            Mover = 3,
            [Display(Description = "Asignación Masiva")]
            AsignacionMasiva = 4
        }

        /// <summary>
        /// Texto is 0, so an attribute type that is never set equals Texto.
        /// </summary>
        public enum TipoAtributo
        {
            Texto = 0,
            Numero = 1,
            Fecha = 2,
            Lista = 3,
            Booleano = 4
        }

        /// <summary>
        /// Seleccione is 0, so the default is Seleccione rather than either date type.
        /// </summary>
        public enum TipoFechaListadoDebitos
        {
            Seleccione = 0,
            Inicio = 1,
            Suspencion = 2
        }

        /// <summary>
        /// Shares values 1 to 3 with TipoFiltroListadoVentasPorLocalidad and adds
        /// ActividadComercial as 4. The two are separate types, so a value moves between them only
        /// by an explicit cast.
        /// </summary>
        public enum TipoFiltroListadoEvolucionVentas
        {
            Cliente = 1,
            Provincia = 2,
            Localidad = 3,
            [Display(Name="Actividad Comercial")]
            ActividadComercial = 4
        }

        public enum TipoFiltroListadoVentasPorLocalidad
        {
            Cliente = 1,
            Provincia = 2,
            Localidad = 3,
        }

        public enum TiposCuentas
        {
            Clientes = 1,
            Proveedores = 2,
            Operador = 3
        }

        /// <summary>
        /// The labels sit in Display's Description property, as in
        /// TipoAccionControlMasivoRetribucion.
        /// </summary>
        public enum TiposDocLanveNix
        {
            [Display(Description = "DNI")]
            DNI = 1,
            [Display(Description = "LC")]
            LC = 2,
            [Display(Description = "LE")]
            LE = 3
        }

        public enum TiposRetribuciones
        {
            PorcentajeRelativo = 1,
            ImporteFijo = 2
        }

        /// <summary>
        /// No member is 0, so default(TransactionState) is not a defined state; NO_CREDIT, at 10,
        /// is the highest value.
        /// </summary>
        public enum TransactionState
        {
            TO_PROCESS = 1,                                                // Pendiente de procesar
            PROCESSING = 2,                                                // En Proceso
            APPROVED = 3,                                                // Aprobada
            REJECTED = 4,                                                  // Rechazada No hubo cobro        
            CHECK = 5,                                                     // Consultada
            UNDEFINED = 6,                                                 // Indefinida al momento de reckear no encontró referencia sobre la misma - esto se puede considerar un Rechazado - suele ocurrir cuando EDESUR o Rapipago falla 
            REVERSE = 7,                                                   // Anulada por el Operador
            TIMED_OUT = 8,                                                 // Servicio No responde
            AUDIT = 9,                                                     // Estado cuando la transacción es auditada
            NO_CREDIT = 10
        }

        /// <summary>
        /// Numbered 1 to 7 from seconds up, with no 0 member, so an unset unit is undefined.
        /// </summary>
        public enum unidades_tiempo_tareas
        {
            Segundos = 1,
            Minutos = 2,
            Horas = 3,
            Dias = 4,
            Semanas = 5,
            Meses = 6,
            Años = 7
        }
    }

    /// <summary>
    /// Has the same member names and values as EnumsSPK.FiltroReclamosFecha but is a separate type,
    /// so converting between the two needs an explicit cast.
    /// </summary>
    public static class EnumsCash
    {
        public enum FiltroReclamosFecha
        {
            Inicio = 1,
            Resolucion = 2
        }
    }

    public static class EnumsSPK
    {
        /// <summary>
        /// Diario is 0, so it is the default filter.
        /// </summary>
        public enum TipoFiltro
        {
            Diario = 0,
            Mensual = 1
        }
        public enum FiltroReclamosFecha
        {
            Inicio = 1,
            Resolucion = 2
        }
    }
}
