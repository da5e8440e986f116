/*
 * Calls the application service's update endpoints through the WCF client supplied by the base
 * wrapper, turning communication failures into error entries on the response rather than letting
 * them escape. The constructor takes the server address from the shared updater context, and the
 * two overrides choose a certificate and its password for the secure channel by domain and today's
 * local date. Both public calls go through ExecuteAction, which fills missing IDs, runs the call,
 * classifies any exception, and updates a consecutive-error counter held in
 * UpdaterApplicationContext.Instance, so the counter is shared by every call and every instance.
 * Timeouts are retried recursively after a fixed pause, and the caller gets the last attempt's
 * request, response and retry count in one container.
 */
using System;
using System.Linq;
using ObviNix.Common.Helpers;
using ObviNix.Exceptions;
using System.Security.Cryptography.X509Certificates;
using ObviNix.Core.WCF;
using System.Collections.Generic;
using ObviNix.Core.Presentation.WinForm.Updater.AppServWCF;
using ObviNix.Core.Presentation.WinForm.Updater.Context;
using ObviNix.Core.Presentation.WinForm.Updater.Helper;
using System.Threading;
using System.ServiceModel;
using System.Net;
using System.ServiceModel.Channels;
using ObviNix.Core.Presentation.WinForm.Updater.Server;

namespace ObviNix.Core.Presentation.WinForm.Updater.Server
{
    /// <summary>
    /// Wrapper para invocar a los endpoints del servicio de la aplicacion, el wrapper se encarga de control las excepciones, reintentos y armar los request para la aplicacion
    /// </summary>
    public class AppServiceClientWrapper : WCFClientWrapperBase<AppServWCF.SydenoAppServiceClient, AppServWCF.ISydenoAppService>
    {
        /// <summary>
        /// SSL_CERT_PASS is also what SSLCertificatePassword returns for any domain it does not
        /// list.
        /// </summary>
        private readonly string SSL_CERT_PASS = "<SSL_CERT_PASSWORD_1>";
        private readonly string NEW_ALNELIN_SSL_CERT_PASS = "<SSL_CERT_PASSWORD_2>";
        private readonly string ALNELIN_SSL_CERT_2021_PASS = "<SSL_CERT_PASSWORD_3>";
        private readonly string TELTANIA_SSL_CERT_2021_PASS = "<SSL_CERT_PASSWORD_4>";
        private readonly string ALNELIN_SSL_CERT_20211110_20221212_PASS = "<SSL_CERT_PASSWORD_5>";
        private readonly string REA_SSL_CERT_20220505_20230606_PASS = "<SSL_CERT_PASSWORD_6>";
        private readonly string TELTANIA_SSL_CERT_2022_PASS = "<SSL_CERT_PASSWORD_7>";
        private readonly string ALNELIN_SSL_CERT_20221205_20230305_PASS = "<SSL_CERT_PASSWORD_8>";
        private readonly string ALNELIN_SSL_CERT_20230126_20240227_PASS = "<SSL_CERT_PASSWORD_9>";
        private readonly string REA_SSL_CERT_20230605_20240505_PASS = "<SSL_CERT_PASSWORD_10>";
        private readonly string TELTANIA_SSL_CERT_2023_PASS = "<SSL_CERT_PASSWORD_11>";

        /// <summary>
        /// ExecuteAction compares the retry count against this field, so a retried call runs at
        /// most six times: the first try plus five retries.
        /// </summary>
        private readonly int MAX_RETRY_NUMBER = 5;
        /// <summary>
        /// Read once when the wrapper is constructed, so later changes to the context value do not
        /// affect an existing instance.
        /// </summary>
        private readonly int RETRY_WAIT_TIME_MS = UpdaterApplicationContext.Instance.RetryToServerMSWaitTime;

        public override string HttpBindingName => "WSHttpBinding_ISydenoAppService";

        public override string HttpsBindingName => "WSHttpsBinding_ISydenoAppService";

        /// <summary>
        /// Evaluated on each access from the URL's domain without its subdomain and today's local
        /// date. Windows include the start date and exclude the end date, and after the last window
        /// the last password stays in use. For example, on 2022-12-05 tenant-a already gets
        /// ALNELIN_SSL_CERT_20221205_20230305_PASS. Unknown domains get SSL_CERT_PASS.
        /// </summary>
        protected override string SSLCertificatePassword => UrlHelper.GetWithoutSubDomain(UrlHelper.GetDomainFromUrl(URL)) switch
        {
            "tenant-a.example" => DateTime.Now.Date >= new DateTime(2017, 2, 6) && DateTime.Now.Date < new DateTime(2019, 2, 6)
                                ? SSL_CERT_PASS
                                : DateTime.Now.Date >= new DateTime(2019, 2, 6) && DateTime.Now.Date < new DateTime(2021, 1, 27)
                                    ? NEW_ALNELIN_SSL_CERT_PASS
                                    : DateTime.Now.Date >= new DateTime(2021, 1, 27) && DateTime.Now.Date < new DateTime(2022, 2, 3)
                                        ? ALNELIN_SSL_CERT_2021_PASS
                                        : DateTime.Now.Date >= new DateTime(2022, 2, 3) && DateTime.Now.Date < new DateTime(2022, 12, 5)
                                            ? ALNELIN_SSL_CERT_20211110_20221212_PASS
                                            : DateTime.Now.Date >= new DateTime(2022, 12, 5) && DateTime.Now.Date < new DateTime(2023, 1, 26)
                                                ? ALNELIN_SSL_CERT_20221205_20230305_PASS
                                                : ALNELIN_SSL_CERT_20221205_20230305_PASS,
            "tenant-b.example" => DateTime.Now.Date >= new DateTime(2021, 8, 20) && DateTime.Now.Date < new DateTime(2022, 9, 10)
                                ? TELTANIA_SSL_CERT_2021_PASS
                                : DateTime.Now.Date >= new DateTime(2022, 9, 10) && DateTime.Now.Date < new DateTime(2023, 8, 17)
                                    ? TELTANIA_SSL_CERT_2022_PASS
                                    : DateTime.Now.Date >= new DateTime(2023, 8, 17) && DateTime.Now.Date < new DateTime(2023, 11, 16)
                                        ? TELTANIA_SSL_CERT_2023_PASS
                                        : TELTANIA_SSL_CERT_2022_PASS,
            "tenant-c.example" => DateTime.Now.Date >= new DateTime(2022, 5, 5) && DateTime.Now.Date < new DateTime(2023, 6, 5)
                                ? REA_SSL_CERT_20220505_20230606_PASS
                                : DateTime.Now.Date >= new DateTime(2023, 6, 5) && DateTime.Now.Date < new DateTime(2024, 5, 5)
                                    ? REA_SSL_CERT_20230605_20240505_PASS
                                    : REA_SSL_CERT_20230605_20240505_PASS,
            _ => SSL_CERT_PASS,
        };

        // Constructor

        public AppServiceClientWrapper()
        {
            // SetURL throws when no environment URL is set, so construction itself fails in that
            // case.
            SetURL();
        }

        /// <summary>Obtiene los datos de actualizacion de la aplicacion</summary>
        public AppServiceEntityContainer<GetAppUpdateInfoRequestVM, GetAppUpdateInfoResponseVM> GetAppUpdateInfo(GetAppUpdateInfoRequestVM requestVM)
        {
            // Passing retry number 0 and shouldRetry true makes timeouts retry, and
            // needThrowExceptions keeps its default of true, so the consecutive-error limit
            // applies to this call.
            return ExecuteAction<GetAppUpdateInfoRequestVM, GetAppUpdateInfoResponseVM>(Client.GetAppUpdateInfo, requestVM, 0, true, actionName: "Obtener info actualizacion");
        }

        /// <summary>Setea la version de la aplicacion instalada para una terminal</summary>
        public AppServiceEntityContainer<SetAppVersionRequestVM, SetAppVersionResponseVM> SetAppVersion(SetAppVersionRequestVM requestVM)
        {
            // Uses the same retry and error-limit settings as GetAppUpdateInfo.
            return ExecuteAction<SetAppVersionRequestVM, SetAppVersionResponseVM>(Client.SetAppVersion, requestVM, 0, true, actionName: "Setea version de aplicacion/terminal");
        }

        // Private methods

        private AppServiceEntityContainer<ReqVM, ResVM> ExecuteAction<ReqVM, ResVM>(
            Func<ReqVM, ResVM> action,
            ReqVM req,
            int retryNumber = 0,
            bool shouldRetry = false,
            int? maxRetryNumber = null,
            bool needThrowExceptions = true,
            bool addLogs = true,
            string actionName = "",
            int? maxErrorsCount = null)
            where ReqVM : AppServiceRequestVM
            where ResVM : AppServiceResponseVM, new()
        {
            if (!maxRetryNumber.HasValue) maxRetryNumber = MAX_RETRY_NUMBER;
            // A zero ID counts as unset and is filled from DataHelper; the request object itself
            // is changed, so the caller sees the filled IDs and retries reuse them.
            if (req.TerminalID == 0) req.TerminalID = DataHelper.GetTerminalID();
            if (req.AppID == 0) req.AppID = DataHelper.GetAppID();

            // If the call succeeds, this placeholder is replaced by the response the service
            // returned; it only survives when the call throws, giving the catch blocks an error
            // list to write into.
            var res = new ResVM();
            res.Errors = new List<ServiceErrorVM>();

            var retry = false;
            try
            {
                res = action(req);
            }
            catch (TimeoutException ex)
            {
                // Timeouts get a fixed code that the retry check further down also looks for, and
                // this is the only catch that sets retry directly.
                if (!res.Errors.Any(e => e.Code == "SYNC_SOCKET_CLIENT_TIMEOUT"))
                    AddErrorToResponse(ex, res, "SYNC_SOCKET_CLIENT_TIMEOUT", "Properties.Resources.msgServerDoesntRespond");

                retry = true;
            }
            catch (EndpointNotFoundException ex)
            {
                // Endpoint-not-found and protocol failures are both recorded as SERVICE_DOWN and
                // are not retried.
                AddErrorToResponse(ex, res, "SERVICE_DOWN", "Properties.Resources.msgCantConnectToServer");
            }
            catch (ProtocolException ex)
            {
                AddErrorToResponse(ex, res, "SERVICE_DOWN", "Properties.Resources.msgServerOffline");
            }
            catch (FaultException ex)
            {
                // An unauthorized fault is thrown as a GenericException instead of being recorded.
                // USER_UNAUTHORIZED keeps its code and appends the fault message, while a code of
                // "Unauthorized" (the enum name of HttpStatusCode.Unauthorized) becomes
                // UNAUTHORIZED. Any other fault falls through to an entry with an empty code.
                if (ex.Code.Name == HttpStatusCode.Unauthorized.ToString() || ex.Code.Name == "USER_UNAUTHORIZED")
                    if (ex.Code.Name == "USER_UNAUTHORIZED")
                        throw new GenericException(ex.Code.Name, "Properties.Resources.msgActionNotAllowedAuth " + ex.Message);
                    else
                        throw new GenericException("UNAUTHORIZED", "Properties.Resources.msgActionNotAllowedAuth");

                AddErrorToResponse(ex, res);
            }
            catch (Exception ex)
            {
                // Recorded with an empty code, so on its own it never increments the server error
                // counter below.
                AddErrorToResponse(ex, res);
            }

            // The container holds the same response object, so errors added to it later, such as
            // MAX_RETRY, also appear in the container.
            var container = new AppServiceEntityContainer<ReqVM, ResVM>();
            container.Request = req;
            container.Response = res;
            container.RetryNumber = retryNumber;

            if (res.Errors.Count > 0)
            {
                var logErrorMessage = string.Empty;
                // The action name is only used in the message of the error-limit exception.
                if (!string.IsNullOrEmpty(actionName))
                    logErrorMessage = string.Format("Properties.Resources.SWErrorAction", actionName);

                if (needThrowExceptions)
                {
                    var ignoredErrorList = new List<string>();

                    // With the ignore list built empty here, any error with a non-empty code makes
                    // this true.
                    var stringError = res.Errors.Any(e => !string.IsNullOrEmpty(e.Code) && !ignoredErrorList.Contains(e.Code));

                    long errorCodeNumber = 0;
                    // Any stops at the first code that parses, so errorCodeNumber ends up holding
                    // that first numeric code, or 0 if none parses. For codes "SERVICE_DOWN" then
                    // "503", it holds 503.
                    var isNumberError = res.Errors.Any(e => !string.IsNullOrEmpty(e.Code) && long.TryParse(e.Code, out errorCodeNumber));

                    // The counter only grows when a numeric code is present and the call is not
                    // being retried for a timeout. For example, with a limit of 3, three
                    // consecutive calls that each return a numeric code make the third one throw
                    // TECHNICAL_ERROR.
                    if (!retry && stringError && isNumberError)
                        UpdaterApplicationContext.Instance.ServerErrorCount++;

                    if (!maxErrorsCount.HasValue)
                        maxErrorsCount = UpdaterApplicationContext.Instance.MaxServerErrorCount;

                    // The limit is checked even when this call did not increment the counter, so a
                    // count already at or above the limit also throws.
                    if (UpdaterApplicationContext.Instance.ServerErrorCount >= maxErrorsCount)
                    {
                        var errorCodeNumberMsg = string.Empty;

                        // Only a positive code is appended; 0 means no numeric code was found.
                        if (errorCodeNumber > 0)
                            errorCodeNumberMsg = "Properties.Resources.msgSWErrorCode" + errorCodeNumber;

                        // Reset before throwing so that counting starts again from zero on the
                        // next call.
                        UpdaterApplicationContext.Instance.ServerErrorCount = 0;
                        throw new GenericException("TECHNICAL_ERROR", "Properties.Resources.msgMaxSWErrorConsecutivesReached" + errorCodeNumberMsg + logErrorMessage);
                    }
                }
            }
            else
            {
                // Any error-free response resets the count, which makes the limit count
                // consecutive failures. When needThrowExceptions is false, an erroring call
                // neither increments nor resets it.
                UpdaterApplicationContext.Instance.ServerErrorCount = 0;
            }

            if (shouldRetry)
            {
                // Besides a caught timeout, a response that carries the timeout code also triggers
                // a retry.
                retry |= res.Errors.Any(e => e.Code == "SYNC_SOCKET_CLIENT_TIMEOUT");

                if (retry)
                {
                    // Example: the attempt made with retry number 5 times out, the count becomes
                    // 6, which is over the limit, so no further attempt is made. Attempts were
                    // made with counts 0 through 5.
                    retryNumber++;
                    if (retryNumber > MAX_RETRY_NUMBER)
                    {
                        // The MAX_RETRY entry goes first, followed by the earlier errors; no
                        // exception is thrown, so the caller finds it in the response.
                        var newErrs = new List<ServiceErrorVM>();

                        var errMessage = string.Format("Properties.Resources.msgRetryMessagesToServerLimitReached", retryNumber);
                        newErrs.Add(new ServiceErrorVM { Code = "MAX_RETRY", Message = errMessage, UserMessage = errMessage });
                        newErrs.AddRange(res.Errors);
                        res.Errors = newErrs;
                    }
                    else
                    {
                        // Blocks the calling thread for the configured wait before trying again.
                        Thread.Sleep(RETRY_WAIT_TIME_MS);
                        // The nested result replaces the container, so the caller receives the
                        // final attempt's response and RetryNumber. The error-counter logic runs
                        // again on each attempt.
                        container = ExecuteAction(action, req, retryNumber, shouldRetry, maxRetryNumber, needThrowExceptions, addLogs, actionName, maxErrorsCount);
                    }
                }
            }

            return container;
        }

        /// <summary>Retorna el contenido del ceritificado dependiendo de la URL la aplicacion para el canal seguro https</summary>
        protected override byte[] GetSSLCertificateBytes(AppServWCF.SydenoAppServiceClient client)
        {
            // Keyed on UpdaterApplicationContext.Instance.Domain, whereas the password is keyed on
            // the domain taken from URL. Each date window includes its start date and excludes its
            // end date, and after the last window the last resource stays in use. Domains not
            // listed go through the default branch's date chain instead of getting one fixed
            // resource.
            return UpdaterApplicationContext.Instance.Domain switch
            {
                "tenant-c.example" => DateTime.Now.Date >= new DateTime(2018, 6, 6) && DateTime.Now.Date < new DateTime(2020, 6, 6)
                                    ? Properties.Resources.cert_galbelio_20180606_2020606
                                    : DateTime.Now.Date >= new DateTime(2020, 6, 6) && DateTime.Now.Date < new DateTime(2022, 5, 5)
                                        ? Properties.Resources.cert_galbelio_20200512_20220513
                                        : DateTime.Now.Date >= new DateTime(2022, 5, 5) && DateTime.Now.Date < new DateTime(2023, 6, 5)
                                            ? Properties.Resources.cert_galbelio_20220505_20230606
                                            : DateTime.Now.Date >= new DateTime(2023, 6, 5) && DateTime.Now.Date < new DateTime(2024, 5, 5)
                                                ? Properties.Resources.cert_galbelio_20230605_20240505
                                                : Properties.Resources.cert_galbelio_20230605_20240505,
                "tenant-d.example" => Properties.Resources.cert_veldevia_20180924_20190921,
                "tenant-b.example" => DateTime.Now.Date >= new DateTime(2019, 9, 19) && DateTime.Now.Date < new DateTime(2021, 8, 20)
                                    ? Properties.Resources.cert_teltania_20190919_20210918
                                    : DateTime.Now.Date >= new DateTime(2021, 8, 20) && DateTime.Now.Date < new DateTime(2022, 9, 10)
                                        ? Properties.Resources.cert_teltania_20210816_20220917
                                        : DateTime.Now.Date >= new DateTime(2022, 9, 10) && DateTime.Now.Date < new DateTime(2023, 8, 17)
                                            ? Properties.Resources.cert_teltania_20220910_20230817
                                            : DateTime.Now.Date >= new DateTime(2023, 8, 17) && DateTime.Now.Date < new DateTime(2023, 11, 16)
                                                ? Properties.Resources.cert_carga_20230818_20231116
                                                : Properties.Resources.cert_teltania_20220910_20230817,
                _ => DateTime.Now.Date >= new DateTime(2017, 2, 6) && DateTime.Now.Date < new DateTime(2019, 2, 6)
                                        ? Properties.Resources.cert_alnelin_20170206_20190206
                                        : DateTime.Now.Date >= new DateTime(2019, 2, 6) && DateTime.Now.Date < new DateTime(2021, 1, 27)
                                            ? Properties.Resources.cert_alnelin_20190107_20210206
                                            : DateTime.Now.Date >= new DateTime(2021, 1, 27) && DateTime.Now.Date < new DateTime(2022, 2, 3)
                                                ? Properties.Resources.cert_alnelin_20210206_20220226
                                                : DateTime.Now.Date >= new DateTime(2022, 2, 3) && DateTime.Now.Date < new DateTime(2022, 12, 5)
                                                    ? Properties.Resources.cert_alnelin_20211110_20221212
                                                    : DateTime.Now.Date >= new DateTime(2022, 12, 5) && DateTime.Now.Date < new DateTime(2023, 1, 26)
                                                        ? Properties.Resources.cert_alnelin_com_ar_20221205_20230305
                                                        : Properties.Resources.cert_alnelin_com_ar_20221205_20230305,
            };
        }

        /// <summary>Agrega un nuevo error al response, excepcion general que es es la que detecta todos los los mensajes de excepciones controlados y no controlados</summary>
        private void AddErrorToResponse<ResVM>(Exception ex, ResVM res, string customErrorCode = "", string userMessage = "")
            where ResVM : AppServiceResponseVM
        {
            // Copies the existing errors into a new list and then reassigns it, so a null Errors
            // list is treated as empty rather than failing.
            var errs = new List<ServiceErrorVM>();
            if (res.Errors != null)
                errs.AddRange(res.Errors);

            // Callers that pass no user message get the exception message; every entry added here
            // is marked ThrowException.
            if (userMessage == string.Empty) userMessage = ex.Message;
            errs.Add(new ServiceErrorVM { Code = customErrorCode, Message = ex.Message, UserMessage = userMessage, ThrowException = true });
            res.Errors = errs;
        }

        private void SetURL()
        {
            // A null or empty URL in the context stops construction with a TECHNICAL_ERROR.
            if (string.IsNullOrEmpty(UpdaterApplicationContext.Instance.EnvironmentServerURL))
                throw new GenericException("TECHNICAL_ERROR", "Properties.Resources.msgNoEnvironmentSelected");

            URL = UpdaterApplicationContext.Instance.EnvironmentServerURL;
        }
    }
}
