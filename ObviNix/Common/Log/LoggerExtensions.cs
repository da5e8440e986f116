/*
 * Extension methods that write a request or response body to an ILogger at Info level. The body is
 * serialized as XML through XmlManager or as JSON through JSONSerializerHelper. All four share one
 * call shape: the RequestType picks a fixed label, and AddLog receives the body, the terminal id,
 * the optional queue id, the type, a request flag, the label and the caller. The flag is true in
 * the request methods and false in the response methods. A RequestType outside the seven listed
 * cases writes nothing.
 */
using System;
using ObviNix.Common.Helpers;
using ObviNix.Common.Serializers;

namespace ObviNix.Common.Log
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Passed as the user name on every entry written by these methods.
        /// </summary>
        private static string USER_NAME = "Windows Services";

        /// <summary>
        /// Serializes any object with XmlManager.GetXMLFromEntity and logs it with the request flag
        /// set. queueID stays null unless the caller supplies one.
        /// </summary>
        public static void LogRequest(this ILogger logHelper, object request, string caller, Int64 windowServiceTerminalID, RequestType rType, Int64? queueID = null)
        {
            // Serialization happens inside each case, so a type with no case neither serializes
            // the request nor logs anything.
            switch (rType)
            {
                // Recarga is the only type whose label differs from its own name: it is logged as
                // "Vender".
                case RequestType.Recarga:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Vender (Request)", caller);
                    break;

                case RequestType.ConsultaTransaccion:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "ConsultaTransaccion (Request)", caller);
                    break;

                case RequestType.Reversa:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Reversa (Request)", caller);
                    break;

                case RequestType.ConsultarSaldo:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "ConsultarSaldo (Request)", caller);
                    break;

                case RequestType.CobroFactura:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "CobroFactura (Request)", caller);
                    break;

                case RequestType.Validacion:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Validacion (Request)", caller);
                    break;

                // Operativa is the last handled type; the switch has no default branch.
                case RequestType.Operativa:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Operativa (Request)", caller);
                    break;
            }
        }

        /// <summary>
        /// JSON counterpart of LogRequest. T must be a class because JSONSerializerHelper&lt;T&gt;
        /// is instantiated with it, and the labels match the XML version.
        /// </summary>
        public static void LogRequestJSON<T>(this ILogger logHelper, T request, string caller, Int64 windowServiceTerminalID, RequestType rType, Int64? queueID = null) where T : class
        {
            // As in LogRequest, a type with no case writes nothing and serializes nothing.
            switch (rType)
            {
                // Recarga is again labelled "Vender", so XML and JSON entries for the same type
                // carry the same label.
                case RequestType.Recarga:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Vender (Request)", caller);
                    break;

                case RequestType.ConsultaTransaccion:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "ConsultaTransaccion (Request)", caller);
                    break;

                case RequestType.Reversa:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Reversa (Request)", caller);
                    break;

                case RequestType.ConsultarSaldo:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "ConsultarSaldo (Request)", caller);
                    break;

                case RequestType.CobroFactura:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "CobroFactura (Request)", caller);
                    break;

                case RequestType.Validacion:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Validacion (Request)", caller);
                    break;

                case RequestType.Operativa:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(request), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, true, "Operativa (Request)", caller);
                    break;
            }
        }

        /// <summary>
        /// Same as LogRequest but recorded as a response, with a "(Response)" label, so a request
        /// and its response for one queue id can be paired by label suffix.
        /// </summary>
        public static void LogResponse(this ILogger logHelper, object response, string caller, Int64 windowServiceTerminalID, RequestType rType, Int64? queueID = null)
        {
            // Identical labels apart from the suffix, and the false flag marks each entry as a
            // response.
            switch (rType)
            {
                // Recarga logs as "Vender (Response)", matching the label of its request entry.
                case RequestType.Recarga:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Vender (Response)", caller);
                    break;

                case RequestType.ConsultaTransaccion:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "ConsultaTransaccion (Response)", caller);
                    break;

                case RequestType.Reversa:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Reversa (Response)", caller);
                    break;

                case RequestType.ConsultarSaldo:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "ConsultarSaldo (Response)", caller);
                    break;

                case RequestType.CobroFactura:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "CobroFactura (Response)", caller);
                    break;

                case RequestType.Validacion:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Validacion (Response)", caller);
                    break;

                case RequestType.Operativa:
                    logHelper.AddLog(XmlManager.GetXMLFromEntity(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Operativa (Response)", caller);
                    break;
            }
        }

        /// <summary>
        /// Combines LogResponse's false flag and "(Response)" labels with LogRequestJSON's
        /// serializer and class constraint.
        /// </summary>
        public static void LogResponseJSON<T>(this ILogger logHelper, T response, string caller, Int64 windowServiceTerminalID, RequestType rType, Int64? queueID = null) where T : class
        {
            // Unhandled types fall through with no entry, as in the other three methods.
            switch (rType)
            {
                // "Vender" once more stands for Recarga, so all four methods agree on this label.
                case RequestType.Recarga:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Vender (Response)", caller);
                    break;

                case RequestType.ConsultaTransaccion:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "ConsultaTransaccion (Response)", caller);
                    break;

                case RequestType.Reversa:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Reversa (Response)", caller);
                    break;

                case RequestType.ConsultarSaldo:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "ConsultarSaldo (Response)", caller);
                    break;

                case RequestType.CobroFactura:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "CobroFactura (Response)", caller);
                    break;

                case RequestType.Validacion:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Validacion (Response)", caller);
                    break;

                case RequestType.Operativa:
                    logHelper.AddLog(JSONSerializerHelper<T>.Serialize(response), LogType.Info, USER_NAME, windowServiceTerminalID, queueID, rType, false, "Operativa (Response)", caller);
                    break;
            }
        }
    }
}
