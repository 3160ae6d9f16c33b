/*
 * Text helpers for pages: URL slugs, grouped numbers, a permanent redirect, MD5 hex digests,
 * cleaning of request values and two HTML pagers. Both pagers build their links through PageUrl,
 * which gives page 1 its own address and fills the $page$ placeholder for every other page.
 * go301Url works on HttpContext.Current, so it needs a request in progress.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace TT2011.WebBaseLib
{
    public class PubFormatter
    {
        /// <summary>URL slug: every run of characters other than letters and digits becomes one '-'.</summary>
        public string FormatUrl(string s)
        {
            // A null input becomes "", and dashes left at either end are trimmed, e.g. "Hello,
            // World!" becomes "Hello-World-" and then "Hello-World"; letters outside A-Z, such as
            // accented ones, count as separators.
            return Regex.Replace(s ?? "", "[^A-Za-z0-9]+", "-").Trim('-');
        }

        /// <summary>Lower-case slug.</summary>
        public string FormatUrl1(string s)
        {
            // Case is lowered after the slug is made, so "Red Shoes" gives "red-shoes".
            return FormatUrl(s).ToLower();
        }

        /// <summary>Lower-case slug.</summary>
        public string FormatUrl_1(string s)
        {
            return FormatUrl(s).ToLower();
        }

        /// <summary>
        /// "#,0" groups thousands with the current culture's separator, e.g. 1234567 gives
        /// "1,234,567" under an English culture.
        /// </summary>
        public string FormatNumber(int n)
        {
            return n.ToString("#,0");
        }

        public void go301Url(string url)
        {
            HttpResponse r = HttpContext.Current.Response;
            r.Clear();
            r.StatusCode = 301;
            r.RedirectLocation = url;
            // In classic ASP.NET, End stops the request by throwing ThreadAbortException, so code
            // after a call to go301Url does not run.
            r.End();
        }

        public string md5(string s)
        {
            using (MD5 m = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // Hashes the UTF-8 bytes of the text, with null treated as "", and writes each of
                // the 16 bytes as two lower-case hex digits, giving 32 characters.
                foreach (byte b in m.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>The number in a request value, 0 when it holds none.</summary>
        public int SafeRequestStringToInt(string s)
        {
            int i;
            // Surrounding blanks are ignored, so " 12 " gives 12; text, an empty value, or a
            // number beyond the int range gives 0.
            return int.TryParse((s ?? "").Trim(), out i) ? i : 0;
        }

        /// <summary>A request value without markup and quotes, "" when missing.</summary>
        public string SafeRequestStringToString(string s)
        {
            // Only <, >, ' and " are removed, so "<b>x</b>" gives "bx/b".
            return Regex.Replace(s ?? "", "[<>'\"]", "").Trim();
        }

        private static string PageUrl(int n, string urlPattern, string firstPageUrl)
        {
            // Page 1 does not use the pattern, so the first page has a single address, e.g.
            // "list-$page$.html" gives "list-3.html" for page 3.
            return n == 1 ? firstPageUrl : urlPattern.Replace("$page$", n.ToString());
        }

        /// <summary>Pager: Prev, the numbers of up to 10 pages around the current one, Next.</summary>
        public string TagsCurrentPage(int pageCount, int pageSize, int page, string urlPattern, string firstPageUrl)
        {
            if (pageCount <= 1) return "";
            StringBuilder sb = new StringBuilder("<div class=\"pages\">");
            if (page > 1)
                sb.Append("<a href=\"" + PageUrl(page - 1, urlPattern, firstPageUrl) + "\">Prev</a> ");
            // The window starts four pages before the current one and holds at most 10 numbers:
            // page 7 of 20 shows 3 to 12, and page 18 of 20 shows 14 to 20, because the start is
            // not moved back near the end.
            int first = Math.Max(1, page - 4);
            int last = Math.Min(pageCount, first + 9);
            for (int i = first; i <= last; i++)
                sb.Append(i == page ? "<span class=\"current\">" + i + "</span> " : "<a href=\"" + PageUrl(i, urlPattern, firstPageUrl) + "\">" + i + "</a> ");
            if (page < pageCount)
                sb.Append("<a href=\"" + PageUrl(page + 1, urlPattern, firstPageUrl) + "\">Next</a>");
            return sb.Append("</div>").ToString();
        }

        /// <summary>Short pager above a list: Prev, page of pages, Next.</summary>
        public string TagsTopCurrentPage_new(int pageSize, int pageCount, int page, string urlPattern, string firstPageUrl)
        {
            if (pageCount <= 1) return "";
            StringBuilder sb = new StringBuilder("<div class=\"toppages\">");
            if (page > 1)
                sb.Append("<a href=\"" + PageUrl(page - 1, urlPattern, firstPageUrl) + "\">Prev</a> ");
            // E.g. page 3 of 12 prints "3/12" between the links.
            sb.Append(page + "/" + pageCount);
            if (page < pageCount)
                sb.Append(" <a href=\"" + PageUrl(page + 1, urlPattern, firstPageUrl) + "\">Next</a>");
            return sb.Append("</div>").ToString();
        }
    }
}
