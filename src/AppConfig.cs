/*
 * Reads the site's address settings from appSettings once, when the class is first used, and keeps
 * them for the application's life. A key missing from the file gives null.
 */
using System.Configuration;

namespace EvmeTro
{
    /// <summary>The site's addresses, from the appSettings of web.config.</summary>
    public static class AppConfig
    {
        public static readonly string HttpWebSite = ConfigurationManager.AppSettings["HttpWebSite"];
        public static readonly string ImageWebSite = ConfigurationManager.AppSettings["ImageWebSite"];
        public static readonly string HttpSearchSite = ConfigurationManager.AppSettings["HttpSearchSite"];
        /// <summary>
        /// SignIn reads this same key directly and uses it as the domain of the "ticket" cookie.
        /// </summary>
        public static readonly string DomainConfig = ConfigurationManager.AppSettings["DomainConfig"];
        public static readonly string Domain_TT = ConfigurationManager.AppSettings["Domain_TT"];
        public static readonly string ErrorTypeDate = ConfigurationManager.AppSettings["ErrorTypeDate"];
    }
}
