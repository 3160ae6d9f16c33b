/*
 * Reads query-string values and cookies of the current request, and cleans text: tags are stripped
 * for storage and HTML-encoded for display. A missing value comes back as "", or as 0 for a
 * number.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace TT2011.WebBaseLib
{
    /// <summary>Request values and the cleaning of text for display and storage.</summary>
    public static class PubWebDP
    {
        public static string getQueryValue(string name)
        {
            return (HttpContext.Current.Request.QueryString[name] ?? "").Trim();
        }

        public static string getQueryValue(Page page, string name)
        {
            return (page.Request.QueryString[name] ?? "").Trim();
        }

        public static int getQueryValueInt(Page page, string name)
        {
            int i;
            return int.TryParse(getQueryValue(page, name), out i) ? i : 0;
        }

        public static string DelHtml(string s)
        {
            // Removes everything from a '<' to the next '>'. A '<' with no closing '>' stays, so
            // "a < b" is unchanged.
            return Regex.Replace(s ?? "", "<[^>]*>", "");
        }

        /// <summary>Input for storage or SQL: no markup, no single quotes.</summary>
        public static string FilterData(string s)
        {
            // Tags are removed before quotes, and the text is trimmed last.
            return DelHtml(s).Replace("'", "").Trim();
        }

        public static string ShowData(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }
    }

    public static class PubCookieFunc
    {
        public static string GetCookie(string name)
        {
            HttpCookie c = HttpContext.Current.Request.Cookies[name];
            // Decodes the value, the mirror of the URL-encoding done in WriteCookie.
            return c == null ? "" : HttpUtility.UrlDecode(c.Value ?? "");
        }

        public static void WriteCookie(string name, string value)
        {
            HttpCookie c = new HttpCookie(name, HttpUtility.UrlEncode(value));
            // With the path "/", the browser sends the cookie with every page of the site.
            c.Path = "/";
            HttpContext.Current.Response.Cookies.Set(c);
        }
    }
}
