/*
 * Exposes named configuration parameters as typed static properties, each fetched by name through
 * ConfigProviderCoreContainer.Instance.GetParamValueByText. Every getter follows the same path:
 * test its own backing static field, and only when that field counts as unloaded, fetch the raw
 * text, convert it with System.Convert, store it, and return it. Numeric and boolean caches are
 * nullable, so HasValue marks a loaded value and a stored 0 or false is never fetched again.
 * String caches use either a null check or an IsNullOrEmpty check, and that choice decides whether
 * an empty stored value is kept or fetched again on each read. No call order is required: each
 * property loads only its own parameter, so one failing parameter does not stop the others from
 * loading.
 */
using System;
using System.Globalization;
namespace ObviNix.Core.ConfigProvider
{
    /// <summary>
    /// Typed, lazily cached access to named parameters. Each value is read once, converted and kept
    /// in a static field for the life of the process, so later changes to the stored parameter are
    /// not seen until restart.
    /// </summary>
    public static class GlobalProvider
    {
        #region consts

        /// <summary>
        /// Parameter names looked up through GetParamValueByText; the match ignores case, so only
        /// the letters must agree with the stored name.
        /// </summary>
        static string ID_ADM_CENTRAL_PARAM_NAME = "IDADMCENT";
        static string ID_TERMINAL_WINDOWS_SERVICE_PARAM_NAME = "TERWINDSRV";
        static string ID_TERMINAL_TAREAS_PROGRAMADAS_PARAM_NAME = "TERMTARPRG";
        static string LONG_TARJETA_TORDELIA_PARAM_NAME = "TARJSUBLNG";
        static string ID_USR_ADMIN_SERVICIOS_PARAM_NAME = "USRADMSERV";
        static string ID_TIPO_PROD_RECARGA_PARAM_NAME = "TIPRRECCEL";
        /// <summary>
        /// These two names follow their own text rather than the _PARAM_NAME suffix used by the
        /// rest; VALOR_IVA and VALOR_TIEMPORCHZ read them.
        /// </summary>
        static string IVA = "IVA";
        static string TIEMPORCHZ = "TIEMPORCHZ";
        static string ID_TIPO_BANNER_LATERAL_PARAM_NAME = "TIPBANLATE";
        static string ID_TIPO_BANNER_INFERIOR_PARAM_NAME = "TIPBANINFE";
        static string ID_CODIGO_BANELCO_PARAM_NAME = "CODBANELCO";
        static string DIAS_BLOQUEO_TERMINAL_PARAM_NAME = "DIABLQTER";
        static string NOMBRE_EMPRESA_PARAM_NAME = "NOMBREMPRE";
        static string OPERADOR_INACTIVO_PARAM_NAME = "OPERINACT";
        static string DIAS_DURACION_TOKEN_PARAM_NAME = "DIASTOKVAL";
        static string TIMEOUT_LISTADO_PARAM_NAME = "TIMOUTLIST";
        static string ID_CUENTA_MOVHUERFANOS_PARAM_NAME = "IDCTAHUERF";
        static string TMPCIERRETURNO_PARAM_NAME = "TMPCIERTU";
        static string FILTRA_BOTONES_HOME_PARAM_NAME = "FILBOTHOME";
        static string ID_CUENTA_ING_MOV_BANC_PARAM_NAME = "CUEINGMOVB";
        static string ID_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS_PARAM_NAME = "RAADMIDEB";
        static string ANDROID_APP_ID_PARAM_NAME = "ADRAPPID";
        static string ANDROID_SENDER_ID_PARAM_NAME = "ADRSNDID";
        static string ENTORNO_ID_PARAM_NAME = "ENTORNOID";
        static string PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE_PARAM_NAME = "PORGASRBAN";
        static string PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP_PARAM_NAME = "POGARBANRP";
        static string PROCESO_CLAN_RECIBO_APROBADO_PARAM_NAME = "CLNRECAPR";
        /// <summary>
        /// CLNRECAPR002 is a parameter of its own, separate from CLNRECAPR, and each is cached by
        /// its own property.
        /// </summary>
        static string PROCESO_CLAN_RECIBO_APROBADO_N002_PARAM_NAME = "CLNRECAPR002";
        #endregion

        #region members
        /// <summary>
        /// Null in any of these means "not read yet". A conversion that throws leaves the field
        /// null, so the next access reads and converts the value again.
        /// </summary>
        static long? MEMBER_ID_ADMINISTRACION_CENTRAL;
        static long? MEMBER_ID_TERMINAL_WINDOWS_SERVICE;
        static long? MEMBER_ID_TERMINAL_TAREAS_PROGRAMADAS;
        static int? MEMBER_LONG_TARJETA_TORDELIA;
        static long? MEMBER_ID_USR_ADMIN_SERVICIOS;
        static long? MEMBER_ID_TIPO_PROD_RECARGA;
        /// <summary>
        /// Holds whatever integer the IVA parameter contains.
        /// </summary>
        static int? MEMBER_VALOR_IVA;
        /// <summary>
        /// Despite lacking the MEMBER_ prefix, this is the cache behind VALOR_TIEMPORCHZ, not the
        /// TIEMPORCHZ name constant.
        /// </summary>
        static int? TIEMPO_RCHZ;
        static long? MEMBER_ID_TIPO_BANNER_LATERAL;
        static long? MEMBER_ID_TIPO_BANNER_INFERIOR;
        static long? MEMBER_CODIGO_BANELCO;
        static long? MEMBER_DIAS_BLOQUEO_TERMINAL;
        static string MEMBER_NOMBRE_EMPRESA;
        /// <summary>
        /// This field, MEMBER_DIR_IMG_MSJ and MEMBER_URL_SERVICIO_APP_VERSION back the three
        /// properties whose parameter names are written inline in their getters.
        /// </summary>
        static string MEMBER_ESQUEMA_URL_SIGNALR;
        static long? MEMBER_OPERADOR_INACTIVO;
        /// <summary>
        /// Cached as int? even though its property returns long; the widening happens only on
        /// return.
        /// </summary>
        static int? MEMBER_DIAS_DURACION_TOKEN;
        static int? MEMBER_TIMEOUT_LISTADO;
        static int? MEMBER_ID_CUENTA_MOVHUERFANOS;
        static int? MEMBER_TMPCIERRETURNO;
        /// <summary>
        /// A nullable bool lets a stored false be cached: HasValue, not the flag itself, tells the
        /// getter whether the parameter was already read.
        /// </summary>
        static bool? MEMBER_FILTRA_BOTONES_HOME;
        static long? MEMBER_ID_CUENTA_ING_MOV_BANC;
        static bool? MEMBER_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS;
        /// <summary>
        /// The Android id caches and the two CLAN process caches are tested with IsNullOrEmpty in
        /// their getters, while the other string caches are tested only for null.
        /// </summary>
        static string MEMBER_ANDROID_APP_ID;
        static string MEMBER_ANDROID_SENDER_ID;
        static long? MEMBER_ENTORNO_ID;
        static decimal? MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE;
        static decimal? MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP;
        static string MEMBER_PROCESO_CLAN_RECIBO_APROBADO;
        static string MEMBER_PROCESO_CLAN_RECIBO_APROBADO_N002;
        static string MEMBER_DIR_IMG_MSJ;
        static string MEMBER_URL_SERVICIO_APP_VERSION;
        #endregion

        #region props
        /// <summary>
        /// Once cached, the id is returned with no further lookup. Convert.ToInt64 allows
        /// surrounding spaces and a sign, so " 7 " gives 7, while "7a" or "1,000" throws a
        /// FormatException.
        /// </summary>
        public static long ID_ADMINISTRACION_CENTRAL
        {
            get
            {
                // A missing parameter makes GetParamValueByText throw, and the exception reaches
                // the caller of this property. Convert.ToInt64 throws on text that is not a whole
                // number, and returns 0 when the value is null.
                if (!MEMBER_ID_ADMINISTRACION_CENTRAL.HasValue)
                {
                    // The text is parsed with the current culture's number format; a value above
                    // the long range throws an OverflowException and nothing is stored.
                    MEMBER_ID_ADMINISTRACION_CENTRAL = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_ADM_CENTRAL_PARAM_NAME));
                }
                // Reading .Value is sound here because the branch above either stored a number or
                // let an exception leave the getter first.
                return MEMBER_ID_ADMINISTRACION_CENTRAL.Value;
            }
        }

        /// <summary>
        /// Same load-once path as ID_ADMINISTRACION_CENTRAL, keyed by the TERWINDSRV name.
        /// </summary>
        public static long ID_TERMINAL_WINDOWS_SERVICE
        {
            get
            {
                if (!MEMBER_ID_TERMINAL_WINDOWS_SERVICE.HasValue)
                {
                    MEMBER_ID_TERMINAL_WINDOWS_SERVICE = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_TERMINAL_WINDOWS_SERVICE_PARAM_NAME));
                }
                return MEMBER_ID_TERMINAL_WINDOWS_SERVICE.Value;
            }
        }

        /// <summary>
        /// Same load-once path, keyed by TERMTARPRG, with its own cache field.
        /// </summary>
        public static long ID_TERMINAL_TAREAS_PROGRAMADAS
        {
            get
            {
                if (!MEMBER_ID_TERMINAL_TAREAS_PROGRAMADAS.HasValue)
                {
                    MEMBER_ID_TERMINAL_TAREAS_PROGRAMADAS = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_TERMINAL_TAREAS_PROGRAMADAS_PARAM_NAME));
                }
                return MEMBER_ID_TERMINAL_TAREAS_PROGRAMADAS.Value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 rejects decimals: a stored value of "16" gives 16, but "16.0" throws a
        /// FormatException.
        /// </summary>
        public static int LONG_TARJETA_TORDELIA
        {
            get
            {
                if (!MEMBER_LONG_TARJETA_TORDELIA.HasValue)
                {
                    // Int32 range applies: a stored "3000000000" throws an OverflowException
                    // rather than wrapping around.
                    MEMBER_LONG_TARJETA_TORDELIA = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(LONG_TARJETA_TORDELIA_PARAM_NAME));
                }
                return MEMBER_LONG_TARJETA_TORDELIA.Value;
            }
        }

        /// <summary>
        /// Parsed as long with the same whole-number rules as the other id properties.
        /// </summary>
        public static long ID_USR_ADMIN_SERVICIOS
        {
            get
            {
                if (!MEMBER_ID_USR_ADMIN_SERVICIOS.HasValue)
                {
                    MEMBER_ID_USR_ADMIN_SERVICIOS = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_USR_ADMIN_SERVICIOS_PARAM_NAME));
                }
                return MEMBER_ID_USR_ADMIN_SERVICIOS.Value;
            }
        }

        /// <summary>
        /// Separate cache and parameter from the banner and account ids, parsed as long.
        /// </summary>
        public static long ID_TIPO_PROD_RECARGA
        {
            get
            {
                if (!MEMBER_ID_TIPO_PROD_RECARGA.HasValue)
                {
                    MEMBER_ID_TIPO_PROD_RECARGA = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_TIPO_PROD_RECARGA_PARAM_NAME));
                }
                return MEMBER_ID_TIPO_PROD_RECARGA.Value;
            }
        }

        /// <summary>
        /// Read as a whole number, so a rate of 10.5 cannot be stored here; "21" gives 21.
        /// </summary>
        public static int VALOR_IVA
        {
            get
            {
                if (!MEMBER_VALOR_IVA.HasValue)
                {
                    // The parameter name passed here is the IVA constant, whose text is "IVA".
                    MEMBER_VALOR_IVA = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(IVA));
                }
                return MEMBER_VALOR_IVA.Value;
            }
        }

        /// <summary>
        /// Backed by TIEMPO_RCHZ and read through the TIEMPORCHZ name; a stored "0" is cached as 0
        /// and not fetched again, since HasValue marks loading.
        /// </summary>
        public static int VALOR_TIEMPORCHZ
        {
            get
            {
                if (!TIEMPO_RCHZ.HasValue)
                {
                    TIEMPO_RCHZ = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(TIEMPORCHZ));
                }
                return TIEMPO_RCHZ.Value;
            }
        }

        /// <summary>
        /// The lateral and inferior banner type ids use separate parameters and caches, so one can
        /// load while the other still throws.
        /// </summary>
        public static long ID_TIPO_BANNER_LATERAL
        {
            get
            {
                if (!MEMBER_ID_TIPO_BANNER_LATERAL.HasValue)
                {
                    MEMBER_ID_TIPO_BANNER_LATERAL = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_TIPO_BANNER_LATERAL_PARAM_NAME));
                }
                return MEMBER_ID_TIPO_BANNER_LATERAL.Value;
            }
        }

        public static long ID_TIPO_BANNER_INFERIOR
        {
            get
            {
                if (!MEMBER_ID_TIPO_BANNER_INFERIOR.HasValue)
                {
                    MEMBER_ID_TIPO_BANNER_INFERIOR = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_TIPO_BANNER_INFERIOR_PARAM_NAME));
                }
                return MEMBER_ID_TIPO_BANNER_INFERIOR.Value;
            }
        }

        /// <summary>
        /// Backed by MEMBER_CODIGO_BANELCO and fetched through ID_CODIGO_BANELCO_PARAM_NAME; the
        /// property, field and constant differ only by their ID_ and MEMBER_ prefixes.
        /// </summary>
        public static long CODIGO_BANELCO
        {
            get
            {
                if (!MEMBER_CODIGO_BANELCO.HasValue)
                {
                    MEMBER_CODIGO_BANELCO = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_CODIGO_BANELCO_PARAM_NAME));
                }
                return MEMBER_CODIGO_BANELCO.Value;
            }
        }

        /// <summary>
        /// A day count held as long; Convert.ToInt64 accepts a leading minus, so "-3" is returned
        /// as -3 with no range check here.
        /// </summary>
        public static long DIAS_BLOQUEO_TERMINAL
        {
            get
            {
                if (!MEMBER_DIAS_BLOQUEO_TERMINAL.HasValue)
                {
                    MEMBER_DIAS_BLOQUEO_TERMINAL = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(DIAS_BLOQUEO_TERMINAL_PARAM_NAME));
                }
                return MEMBER_DIAS_BLOQUEO_TERMINAL.Value;
            }
        }

        public static string NOMBRE_EMPRESA
        {
            get
            {
                // A null check is used, so an empty stored value is cached and returned as an
                // empty string without another lookup.
                if (MEMBER_NOMBRE_EMPRESA == null)
                {
                    // No trimming is done, so surrounding spaces in the stored name are returned
                    // exactly as stored.
                    MEMBER_NOMBRE_EMPRESA = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText(NOMBRE_EMPRESA_PARAM_NAME));
                }
                return MEMBER_NOMBRE_EMPRESA;
            }
        }

        public static string ESQUEMA_URL_SIGNALR
        {
            get
            {
                // The parameter name is written inline here rather than in the constants region.
                if (MEMBER_ESQUEMA_URL_SIGNALR == null)
                    MEMBER_ESQUEMA_URL_SIGNALR = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText("SCHURLSIGN"));
                // The first non-null result, even an empty one, is returned on every later read;
                // no URL format check is made here.
                return MEMBER_ESQUEMA_URL_SIGNALR;
            }
        }

        /// <summary>
        /// Parsed as long: "0" and "1" give 0 and 1, while "true" throws a FormatException because
        /// only digits with an optional sign are accepted.
        /// </summary>
        public static long OPERADOR_INACTIVO
        {
            get
            {
                if (!MEMBER_OPERADOR_INACTIVO.HasValue)
                {
                    MEMBER_OPERADOR_INACTIVO = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(OPERADOR_INACTIVO_PARAM_NAME));
                }
                return MEMBER_OPERADOR_INACTIVO.Value;
            }
        }

        /// <summary>
        /// The value is parsed and cached as int but returned as long, so values beyond the int
        /// range throw even though the return type could hold them.
        /// </summary>
        public static long DIAS_DURACION_TOKEN
        {
            get
            {
                if (!MEMBER_DIAS_DURACION_TOKEN.HasValue)
                {
                    MEMBER_DIAS_DURACION_TOKEN = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(DIAS_DURACION_TOKEN_PARAM_NAME));
                }
                // The cached int is widened to long implicitly here, so a stored "30" comes back
                // as 30L.
                return MEMBER_DIAS_DURACION_TOKEN.Value;
            }
        }

        /// <summary>
        /// The raw number is returned with no unit or minimum applied, so "0" is returned as 0.
        /// </summary>
        public static int TIMEOUT_LISTADO
        {
            get
            {
                if (!MEMBER_TIMEOUT_LISTADO.HasValue)
                {
                    MEMBER_TIMEOUT_LISTADO = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(TIMEOUT_LISTADO_PARAM_NAME));
                }
                return MEMBER_TIMEOUT_LISTADO.Value;
            }
        }

        /// <summary>
        /// Parsed as int, unlike the other account id, which is parsed as long.
        /// </summary>
        public static int ID_CUENTA_MOVHUERFANOS
        {
            get
            {
                if (!MEMBER_ID_CUENTA_MOVHUERFANOS.HasValue)
                {
                    // A value above 2147483647 throws an OverflowException because of the Int32
                    // parse.
                    MEMBER_ID_CUENTA_MOVHUERFANOS = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_CUENTA_MOVHUERFANOS_PARAM_NAME));
                }
                return MEMBER_ID_CUENTA_MOVHUERFANOS.Value;
            }
        }

        /// <summary>
        /// Backed by MEMBER_TMPCIERRETURNO and the TMPCIERTU parameter; the property spells the
        /// name out while the field and constant use short forms.
        /// </summary>
        public static int TIEMPO_CIERRE_TURNO
        {
            get
            {
                if (!MEMBER_TMPCIERRETURNO.HasValue)
                {
                    MEMBER_TMPCIERRETURNO = Convert.ToInt32(ConfigProviderCoreContainer.Instance.GetParamValueByText(TMPCIERRETURNO_PARAM_NAME));
                }
                return MEMBER_TMPCIERRETURNO.Value;
            }
        }

        public static bool FILTRA_BOTONES_HOME
        {
            get
            {
                // Convert.ToBoolean accepts only "True" or "False", ignoring case and surrounding
                // spaces; "1" or "yes" throws a FormatException, and null gives false.
                if (!MEMBER_FILTRA_BOTONES_HOME.HasValue)
                {
                    MEMBER_FILTRA_BOTONES_HOME = Convert.ToBoolean(ConfigProviderCoreContainer.Instance.GetParamValueByText(FILTRA_BOTONES_HOME_PARAM_NAME));
                }
                // Because the cache is bool?, a stored "False" is cached as false and is not
                // fetched again on later reads.
                return MEMBER_FILTRA_BOTONES_HOME.Value;
            }
        }

        public static long ID_CUENTA_ING_MOV_BANC
        {
            get
            {
                if (!MEMBER_ID_CUENTA_ING_MOV_BANC.HasValue)
                {
                    MEMBER_ID_CUENTA_ING_MOV_BANC = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_CUENTA_ING_MOV_BANC_PARAM_NAME));
                }
                return MEMBER_ID_CUENTA_ING_MOV_BANC.Value;
            }
        }

        /// <summary>
        /// Same Convert.ToBoolean rules as FILTRA_BOTONES_HOME: "true" gives true, while "1" throws
        /// a FormatException.
        /// </summary>
        public static bool ADMITE_CLIENTE_REASIGNACION_ACCESORIOS
        {
            get
            {
                if (!MEMBER_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS.HasValue)
                {
                    MEMBER_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS = Convert.ToBoolean(ConfigProviderCoreContainer.Instance.GetParamValueByText(ID_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS_PARAM_NAME));
                }
                return MEMBER_ADMITE_CLIENTE_REASIGNACION_ACCESORIOS.Value;
            }
        }

        public static string ANDROID_APP_ID
        {
            get
            {
                // An empty value is not treated as cached, so while the stored value stays empty,
                // every access repeats the lookup.
                if (string.IsNullOrEmpty(MEMBER_ANDROID_APP_ID))
                {
                    MEMBER_ANDROID_APP_ID = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText(ANDROID_APP_ID_PARAM_NAME));
                }
                return MEMBER_ANDROID_APP_ID;
            }
        }
        /// <summary>
        /// Same empty-means-unloaded rule as ANDROID_APP_ID; the two ids load independently of each
        /// other.
        /// </summary>
        public static string ANDROID_SENDER_ID
        {
            get
            {
                if (string.IsNullOrEmpty(MEMBER_ANDROID_SENDER_ID))
                {
                    MEMBER_ANDROID_SENDER_ID = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText(ANDROID_SENDER_ID_PARAM_NAME));
                }
                return MEMBER_ANDROID_SENDER_ID;
            }
        }

        /// <summary>
        /// Parsed as long with the same whole-number rules as the id properties above.
        /// </summary>
        public static long ENTORNO_ID
        {
            get
            {
                if (!MEMBER_ENTORNO_ID.HasValue)
                {
                    MEMBER_ENTORNO_ID = Convert.ToInt64(ConfigProviderCoreContainer.Instance.GetParamValueByText(ENTORNO_ID_PARAM_NAME));
                }
                return MEMBER_ENTORNO_ID.Value;
            }
        }

        /// <summary>
        /// Parsed with en-US culture, so the decimal separator must be a dot: "2.5" gives 2.5
        /// whatever the server culture is. A comma is read as a group separator, so "2,5" gives 25.
        /// </summary>
        public static decimal PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE
        {
            get
            {
                if (!MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE.HasValue)
                {
                    // A new culture object is created each time the value is still uncached.
                    MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE = Convert.ToDecimal(ConfigProviderCoreContainer.Instance.GetParamValueByText(PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE_PARAM_NAME),
                        System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
                // A stored "1.5" is cached as 1.5m and returned as is; no division by 100 or
                // rounding happens here.
                return MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_CE.Value;
            }
        }

        /// <summary>
        /// Same en-US parsing as the CE rate, with its own parameter and cache: "2.5" in one and
        /// "3" in the other give 2.5 and 3.
        /// </summary>
        public static decimal PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP
        {
            get
            {
                if (!MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP.HasValue)
                {
                    // CultureInfo here and System.Globalization.CultureInfo above name the same
                    // type, resolved through the using directive at the top.
                    MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP = Convert.ToDecimal(ConfigProviderCoreContainer.Instance.GetParamValueByText(PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP_PARAM_NAME),
                        CultureInfo.CreateSpecificCulture("en-US"));
                }
                return MEMBER_PORCENTAJE_COBRO_SERVICIO_BANCARIO_RP.Value;
            }
        }

        public static string PROCESO_CLAN_RECIBO_APROBADO
        {
            get
            {
                // The raw string is cached without conversion; an empty value is looked up again
                // on every access.
                if (string.IsNullOrEmpty(MEMBER_PROCESO_CLAN_RECIBO_APROBADO))
                {
                    MEMBER_PROCESO_CLAN_RECIBO_APROBADO = ConfigProviderCoreContainer.Instance.GetParamValueByText(PROCESO_CLAN_RECIBO_APROBADO_PARAM_NAME);
                }
                // A null from the lookup is returned as null, since nothing converts it on the
                // way.
                return MEMBER_PROCESO_CLAN_RECIBO_APROBADO;
            }
        }

        public static string PROCESO_CLAN_RECIBO_APROBADO_N002
        {
            get
            {
                if (string.IsNullOrEmpty(MEMBER_PROCESO_CLAN_RECIBO_APROBADO_N002))
                {
                    // Kept in a cache separate from PROCESO_CLAN_RECIBO_APROBADO, so reading one
                    // never loads the other.
                    MEMBER_PROCESO_CLAN_RECIBO_APROBADO_N002 = ConfigProviderCoreContainer.Instance.GetParamValueByText(PROCESO_CLAN_RECIBO_APROBADO_N002_PARAM_NAME);
                }
                return MEMBER_PROCESO_CLAN_RECIBO_APROBADO_N002;
            }
        }

        /// <summary>
        /// Uses the inline name DIRIMGMSJ and a null check, so an empty stored value is cached,
        /// unlike the IsNullOrEmpty getters above.
        /// </summary>
        public static string DIR_IMG_MSJ
        {
            get
            {
                if (MEMBER_DIR_IMG_MSJ == null)
                    MEMBER_DIR_IMG_MSJ = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText("DIRIMGMSJ"));
                return MEMBER_DIR_IMG_MSJ;
            }
        }

        /// <summary>
        /// Uses the inline name WCFAPPVERSION; as with DIR_IMG_MSJ, any non-null result is returned
        /// on every later read without a new lookup.
        /// </summary>
        public static string URL_SERVICIO_APP_VERSION
        {
            get
            {
                if (MEMBER_URL_SERVICIO_APP_VERSION == null)
                    MEMBER_URL_SERVICIO_APP_VERSION = Convert.ToString(ConfigProviderCoreContainer.Instance.GetParamValueByText("WCFAPPVERSION"));
                return MEMBER_URL_SERVICIO_APP_VERSION;
            }
        }

        #endregion
    }
}
