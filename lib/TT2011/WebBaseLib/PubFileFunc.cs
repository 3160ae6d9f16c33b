using System;
using System.IO;
using System.Net;
using System.Text;

namespace TT2011.WebBaseLib
{
    public static class PubFileFunc
    {
        /// <summary>The text of a URL (HTTP GET) or of a file, read in the given encoding; "" when it can't be read.</summary>
        public static string GetFileContent(string urlOrPath, string encoding)
        {
            Encoding enc;
            try { enc = Encoding.GetEncoding(encoding); }
            catch (Exception) { enc = Encoding.UTF8; }
            try
            {
                if (urlOrPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || urlOrPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using (WebClient wc = new WebClient())
                    {
                        wc.Encoding = enc;
                        return wc.DownloadString(urlOrPath);
                    }
                }
                return File.ReadAllText(urlOrPath, enc);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
