/*
 * Reads path and service settings from appSettings once, at the class's first use. A missing key
 * gives null.
 */
using System.Configuration;

namespace EvmeTro
{
    /// <summary>Paths and services of the site, from the appSettings of web.config.</summary>
    public static class PublicClass
    {
        public static readonly string EvmeTroLogin = ConfigurationManager.AppSettings["EvmeTroLogin"];
        public static readonly string EvmeTroStylePath = ConfigurationManager.AppSettings["EvmeTroStylePath"];
        public static readonly string httpHallTemplateUrl = ConfigurationManager.AppSettings["httpHallTemplateUrl"];
        public static readonly string TemplateName = ConfigurationManager.AppSettings["TemplateName"];
        /// <summary>
        /// This is the root of the search indexes: Indexer and the search models add \products or
        /// \OfferSubject\ to it, and '\' separators are mapped under the site's root.
        /// </summary>
        public static readonly string LucenePath = ConfigurationManager.AppSettings["LucenePath"];
        /// <summary>
        /// RelatedKeywords answers at this address with comma-separated keywords.
        /// </summary>
        public static readonly string Relevance = ConfigurationManager.AppSettings["Relevance"];
    }
}
