/*
 * Sends HTTP requests to the locally started site and runs SQL directly on its database. Every
 * Send overwrites Status, Location, Headers and Bytes with the latest response, so tests read them
 * straight after a call. The shared CookieContainer carries cookies from request to request on the
 * same Site.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using TT2011.WebBaseLib;

namespace EvmeTro.Tests
{
    /// <summary>Requests to the started site, and SQL on its database.</summary>
    public class Site
    {
        public const string Url = "http://127.0.0.1:8080";
        public CookieContainer Cookies = new CookieContainer();
        public int Status;
        public string Location;
        public WebHeaderCollection Headers;
        public byte[] Bytes;

        public string Get(string path)
        {
            return Send("GET", path, null, null);
        }

        public string Post(string path, string body, string contentType)
        {
            return Send("POST", path, body, contentType);
        }

        /// <summary>Calls a page method: POSTs {"name":value,...} and returns the "d" of the answer.</summary>
        public string PageMethod(string path, string json)
        {
            string answer = Post(path, json, "application/json; charset=utf-8");
            int i = answer.IndexOf("\"d\":");
            // The answer is expected as {"d":value}: the text after "d": has the closing brace,
            // spaces and quotes trimmed and is then HTML-decoded, so {"d":"Delivered!"} becomes
            // Delivered! and {"d":false} becomes false. JSON escapes inside the value are left as
            // they are, and an answer without "d" comes back unchanged.
            return i < 0 ? answer : System.Web.HttpUtility.HtmlDecode(answer.Substring(i + 4).TrimEnd('}').Trim().Trim('"'));
        }

        private string Send(string method, string path, string body, string contentType)
        {
            // Absolute URLs pass through unchanged, and plain paths are prefixed with Url.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : Url + path);
            req.Method = method;
            // Redirects are not followed, so tests can read the 301 or 302 status and its
            // Location.
            req.AllowAutoRedirect = false;
            req.CookieContainer = Cookies;
            req.Timeout = 120000;
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                req.ContentType = contentType;
                using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { resp = (HttpWebResponse)ex.Response; }
            using (resp)
            using (MemoryStream ms = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(ms);
                Status = (int)resp.StatusCode;
                Location = resp.Headers["Location"];
                Headers = resp.Headers;
                Bytes = ms.ToArray();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                return Encoding.UTF8.GetString(Bytes);
            }
        }

        public static int Sql(string sql)
        {
            return DbHelperServer.Execute(sql);
        }

        public static object Scalar(string sql)
        {
            return DbHelperServer.Scalar(sql);
        }
    }
}
