// Stand-in for the related-keywords service that PublicClass.Relevance points at:
// /relevance/default.aspx?key=K&count=N (mapped in web.config) answers, comma-separated, up to N
// keywords of the indexed products that match any word of K, best match first, K itself left out.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using KaShang.Net.Models;

namespace KaShang.Net
{
    public class RelatedKeywords : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string key = (context.Request.QueryString["key"] ?? "").Trim();
            int count;
            int.TryParse(context.Request.QueryString["count"], out count);
            FacetsProductSearch search = new FacetsProductSearch();
            search.IndexDir = ConfigurationManager.AppSettings["LucenePath"] + "\\products";
            List<string> words = new List<string>();
            foreach (DataRowView hit in search.Search(key, "", 2, ""))
                foreach (string w in hit["cKeywords"].ToString().Replace(";", ",").Split(','))
                    if (words.Count < count && w.Trim().Length > 0 && !string.Equals(w.Trim(), key, StringComparison.OrdinalIgnoreCase)
                        && !words.Exists(x => string.Equals(x, w.Trim(), StringComparison.OrdinalIgnoreCase)))
                        words.Add(w.Trim());
            context.Response.ContentType = "text/plain";
            context.Response.Write(string.Join(",", words));
        }
    }
}
