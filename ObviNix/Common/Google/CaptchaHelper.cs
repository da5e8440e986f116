using System.Configuration;
using System.Runtime.Serialization;

namespace ObviNix.Common.Google
{
    public static class CaptchaHelper
    {
        /// <summary>
        /// Valida un codigo de captcha del lado del servidor
        /// </summary>
        /// <param name="captcha"></param>
        /// <returns></returns>
        public static bool ValidateCaptcha(string captcha)
        {
            // The secret comes from the CaptchaSecret app setting; the Android variant reads
            // CaptchaSecretAndroid and is otherwise the same.
            string secret = ConfigurationManager.AppSettings["CaptchaSecret"];

            // Secret and token go as query string values to the reCAPTCHA siteverify endpoint.
            CaptchaResponse response = ObviNix.Common.Web.WebRequestHelper.MakeRequest<CaptchaResponse>(string.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", secret, captcha));

            // Only success is checked; hostname and challenge_ts are not compared.
            return response.success;
        }

        /// <summary>
        /// Valida un codigo de captcha del lado del servidor para app android
        /// </summary>
        /// <param name="captcha"></param>
        /// <returns></returns>
        public static bool ValidateCaptchaAndroid(string captcha)
        {
            string secret = ConfigurationManager.AppSettings["CaptchaSecretAndroid"];

            CaptchaResponse response = ObviNix.Common.Web.WebRequestHelper.MakeRequest<CaptchaResponse>(string.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", secret, captcha));

            return response.success;
        }
        #pragma warning disable
        /// <summary>
        /// Property names are lowercase so they match the fields of the siteverify JSON reply.
        /// </summary>
        [DataContract]
        private class CaptchaResponse
        {
            [DataMember]
            public bool success { get; set; }
            [DataMember]
            public string challenge_ts { get; set; }
            [DataMember]
            public string hostname { get; set; }
        }
    }
}
