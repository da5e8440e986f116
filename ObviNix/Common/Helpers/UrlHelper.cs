using System;
using System.Text.RegularExpressions;

namespace ObviNix.Common.Helpers
{
    /// <summary>
    /// Helper de manejo de URLs
    /// </summary>
    public static class UrlHelper
    {
        #region Constants

        private const string DOMAIN_GROUP_KEY = "domain";
        private const string SUBDOMAIN_GROUP_KEY = "subdomain";

        private const string DOMAIN_REGEX_FROM_URL_PATTERN = @"^(?:https?:\/\/(?<domain>(\w|-|\.)+))";

        /// <summary>
        /// The lazy subdomain ends at the first dot and domain takes the rest, which must hold a dot:
        /// "app.example.com" splits into "app" and "example.com", while "example.com" has no
        /// subdomain and is the domain itself.
        /// </summary>
        private const string SUBDOMAIN_DOMAIN_REGEX_PATTERN = @"^(?:((?<subdomain>((\w|-)+?))\.)?(?<domain>(\w|-)+\.((\w|-)+\.?)+))";

        private const string HTTPS_SCHEMA = "https";

        #endregion

        #region Public Methods

        /// <summary>
        /// Obtengo el dominio padre de una url pasada como parámetro
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetDomainFromUrl(string url)
        {
            var regex = new Regex(DOMAIN_REGEX_FROM_URL_PATTERN);

            var match = regex.Match(url);

            if (match.Success)
            {
                var domainGroup = match.Groups[DOMAIN_GROUP_KEY];

                if (domainGroup.Success)
                {
                    return domainGroup.Value;
                }
            }

            // Text without an http or https scheme returns null.
            return null;
        }

        /// <summary>
        /// Obtengo el dominio sin el subdominio
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string GetWithoutSubDomain(string domain)
        {
            var regex = new Regex(SUBDOMAIN_DOMAIN_REGEX_PATTERN);

            var match = regex.Match(domain);

            if (match.Success)
            {
                var domainGroup = match.Groups[DOMAIN_GROUP_KEY];

                if (domainGroup.Success)
                {
                    return domainGroup.Value;
                }
            }

            // A name without a dot does not match and returns null, here and in GetSubDomain.
            return null;
        }

        /// <summary>
        /// Obtengo el subdominio de un dominio sin la URL
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string GetSubDomain(string domain)
        {
            var regex = new Regex(SUBDOMAIN_DOMAIN_REGEX_PATTERN);

            var match = regex.Match(domain);

            if (match.Success)
            {
                var domainGroup = match.Groups[SUBDOMAIN_GROUP_KEY];

                if (domainGroup.Success)
                {
                    return domainGroup.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Verifico si la URL es https
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsHttps(string url)
        {
            if (!String.IsNullOrEmpty(url))
            {
                var uri = new Uri(url);

                return (uri.Scheme == HTTPS_SCHEMA);
            }

            return false;
        }

        #endregion
    }
}
