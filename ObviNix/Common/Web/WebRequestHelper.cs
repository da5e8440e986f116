using System.IO;
using System.Net;
using ObviNix.Common.Serializers;

namespace ObviNix.Common.Web
{
    public static class WebRequestHelper
    {
        /// <summary>
        /// Realiza el request de la URL informada y retorna el contenido deserializado.
        /// </summary>
        /// <typeparam name="T">Tipo de Clase esperada realizar la deserialización.</typeparam>
        /// <param name="requestUri">Url del request a realizar</param>
        /// <returns>Respuesta deserializada del request</returns>
        public static T MakeRequest<T>(string requestUri) where T : class
        {
			// The |= adds TLS 1.2 and keeps any protocols already enabled. Both settings apply to
			// the whole process, not just this request.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
			ServicePointManager.Expect100Continue = false;

			var request = (HttpWebRequest)WebRequest.Create(requestUri);
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
			ServicePointManager.Expect100Continue = false;

			// A non-success status makes GetResponse throw WebException. The body is read as text
			// and then deserialized with the helper's default encoding.
			using (var response = request.GetResponse())
            {
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    var strResponse = streamReader.ReadToEnd();
                    return JSONSerializerHelper<T>.Deserialize(strResponse);
                }
            }
        }
    }
}
